using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cube.Weather.Details
{
    /* ----------------------------------------------------------------- */
    /// <summary>
    /// JsonPromotion
    /// </summary>
    ///
    /* ----------------------------------------------------------------- */
    [DataContract]
    class JsonPromotion
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Articles
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "items")]
        public List<Promotion.Article> Articles { get; set; } = null;

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Skins
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [DataMember(Name = "skin")]
        public List<Promotion.Skin> Skins { get; set; } = null;

        #endregion
    }
}
