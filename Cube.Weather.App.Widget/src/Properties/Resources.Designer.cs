namespace Cube.Weather.App.Widget.Properties {
    /// <summary>
    ///   検索などに使用する、ローカライズされた文字列などを含む厳密に型指定されたリソース クラス。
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
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cube.Weather.App.Widget.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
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
        ///   (Aqua) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisplayAqua {
            get {
                return ResourceManager.GetString("DisplayAqua", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (Pictogram) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisplayPictogram {
            get {
                return ResourceManager.GetString("DisplayPictogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (Sketch) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisplaySketch {
            get {
                return ResourceManager.GetString("DisplaySketch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (戻る) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuBack {
            get {
                return ResourceManager.GetString("MenuBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (閉じる) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuClose {
            get {
                return ResourceManager.GetString("MenuClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (次へ) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuForward {
            get {
                return ResourceManager.GetString("MenuForward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ヘルプ) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuHelp {
            get {
                return ResourceManager.GetString("MenuHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ナウキャスト) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuNowcast {
            get {
                return ResourceManager.GetString("MenuNowcast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (設定) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuSettings {
            get {
                return ResourceManager.GetString("MenuSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (天気) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuWeather {
            get {
                return ResourceManager.GetString("MenuWeather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (週間) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuWeekly {
            get {
                return ResourceManager.GetString("MenuWeekly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (天気ウィジェット) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageMinimize {
            get {
                return ResourceManager.GetString("MessageMinimize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ナウキャスト) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNowcast {
            get {
                return ResourceManager.GetString("MessageNowcast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ナウキャストのエリアが未設定です) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNowcastArea {
            get {
                return ResourceManager.GetString("MessageNowcastArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (通信中) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageProgress {
            get {
                return ResourceManager.GetString("MessageProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (通知) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleInformation {
            get {
                return ResourceManager.GetString("TitleInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Web サーバーの URL を表すローカライズされた文字列を検索します。
        /// </summary>
        internal static string WebServer {
            get {
                return ResourceManager.GetString("WebServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ({0}の風 {1}) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WindFormat {
            get {
                return ResourceManager.GetString("WindFormat", resourceCulture);
            }
        }
    }
}
