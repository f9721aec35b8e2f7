using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// Promotion
    ///
    /// <summary>
    /// Represents the information of the promotions.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class Promotion
    {
        /* ----------------------------------------------------------------- */
        ///
        /// Skin
        ///
        /// <summary>
        /// Represents the skin information.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataContract]
        public class Skin
        {
            /* ------------------------------------------------------------- */
            ///
            /// Name
            ///
            /// <summary>
            /// Gets or sets the name of the skin.
            /// </summary>
            ///
            /* ------------------------------------------------------------- */
            [DataMember(Name = "type")]
            public string Name { get; set; }

            /* ------------------------------------------------------------- */
            ///
            /// Url
            ///
            /// <summary>
            /// Gets or sets the URL of the content.
            /// </summary>
            ///
            /* ------------------------------------------------------------- */
            [DataMember(Name = "url")]
            public string Url { get; set; }

            /* ------------------------------------------------------------- */
            ///
            /// Hash
            ///
            /// <summary>
            /// Gets or sets the hash code of the content.
            /// </summary>
            ///
            /* ------------------------------------------------------------- */
            [DataMember(Name = "hash")]
            public string Hash { get; set; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Article
        ///
        /// <summary>
        /// Represents the informatiom of the article.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataContract]
        public class Article
        {
            /* ------------------------------------------------------------- */
            ///
            /// Title
            ///
            /// <summary>
            /// Gets or sets the title.
            /// </summary>
            ///
            /* ------------------------------------------------------------- */
            [DataMember(Name = "title")]
            public string Title { get; set; }

            /* ------------------------------------------------------------- */
            ///
            /// Url
            ///
            /// <summary>
            /// Gets or sets the URL of the article.
            /// </summary>
            ///
            /* ------------------------------------------------------------- */
            [DataMember(Name = "url")]
            public string Url { get; set; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Skins
        ///
        /// <summary>
        /// Gets or sets the skin information.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public IList<Skin> Skins { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Articles
        ///
        /// <summary>
        /// Gets or sets the article information.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public IList<Article> Articles { get; set; }
    }
}
