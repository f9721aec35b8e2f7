namespace Cube.Weather.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cube.Weather.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   東 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string East {
            get {
                return ResourceManager.GetString("East", resourceCulture);
            }
        }
        
        /// <summary>
        ///   やや強 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        internal static string NationalDescription {
            get {
                return ResourceManager.GetString("NationalDescription", resourceCulture);
            }
        }
        
        internal static string NationalName {
            get {
                return ResourceManager.GetString("NationalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   静穏 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   北 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string North {
            get {
                return ResourceManager.GetString("North", resourceCulture);
            }
        }
        
        /// <summary>
        ///   北東 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NorthEast {
            get {
                return ResourceManager.GetString("NorthEast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   北西 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NorthWest {
            get {
                return ResourceManager.GetString("NorthWest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポップアップ天気予報エリア に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NowCastArea {
            get {
                return ResourceManager.GetString("NowCastArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   都道府県 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Prefecture {
            get {
                return ResourceManager.GetString("Prefecture", resourceCulture);
            }
        }
        
        internal static string ServerDomain {
            get {
                return ResourceManager.GetString("ServerDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   南 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string South {
            get {
                return ResourceManager.GetString("South", resourceCulture);
            }
        }
        
        /// <summary>
        ///   南東 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SouthEast {
            get {
                return ResourceManager.GetString("SouthEast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   南西 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SouthWest {
            get {
                return ResourceManager.GetString("SouthWest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   強 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Strong {
            get {
                return ResourceManager.GetString("Strong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   非常に強 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ultimate {
            get {
                return ResourceManager.GetString("Ultimate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   弱 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Weak {
            get {
                return ResourceManager.GetString("Weak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   お天気エリア に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WeatherArea {
            get {
                return ResourceManager.GetString("WeatherArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   西 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string West {
            get {
                return ResourceManager.GetString("West", resourceCulture);
            }
        }
    }
}
