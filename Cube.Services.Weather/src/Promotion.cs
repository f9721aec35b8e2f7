/*
 * Carries promotion data as two settable sequences, skins to apply and articles to show, each item
 * a small nested record. Skin and Article carry data contract attributes, so a data contract
 * serializer can read and write them. Promotion itself has none and only groups the two sequences.
 */
namespace Cube.Services.Weather {
    using System;
    using System.Collections.Generic;

    /* --------------------------------------------------------------------- */
    ///
    /// Promotion
    /// 
    /// <summary>
    /// プロモーション情報を表すクラスです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class Promotion {
        #region Subclasses

        /* ----------------------------------------------------------------- */
        ///
        /// Skin
        /// 
        /// <summary>
        /// プロモーション時に適用されるスキンの情報を
        /// 保持するクラスです。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [System.Runtime.Serialization.DataContract]
        public class Skin {
            /// <summary>
            /// Every Skin property is marked DataMember, so a data contract serializer includes
            /// Name, Uri and Hash; a property added without the attribute would be left out of
            /// serialized data.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Name { get; set; }
            [System.Runtime.Serialization.DataMember]
            public System.Uri Uri { get; set; }
            /// <summary>
            /// Hash is carried as an opaque string; nothing in this class computes or checks it.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Hash { get; set; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Article
        /// 
        /// <summary>
        /// プロモーション時に表示する記事の情報を
        /// 保持するクラスです。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        [System.Runtime.Serialization.DataContract]
        public class Article {
            /// <summary>
            /// Both Article properties are marked DataMember; without the attribute, Title or Uri
            /// would not round-trip through a data contract serializer.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Title { get; set; }
            [System.Runtime.Serialization.DataMember]
            public System.Uri Uri { get; set; }
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Skins
        /// 
        /// <summary>
        /// プロモーション時に適用されるスキン情報を表す
        /// IEnumerable オブジェクトを取得または設定します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */        
        public IEnumerable<Skin> Skins { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Articles
        /// 
        /// <summary>
        /// プロモーション時に表示する記事情報を表す
        /// IEnumerable オブジェクトを取得または設定します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public IEnumerable<Article> Articles { get; set; } 

        #endregion
    }
}
