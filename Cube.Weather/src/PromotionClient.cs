using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// PromotionClient class
    ///
    /// <summary>
    /// Represents the client of the API to get the advertisement data.
    /// </summary>
    ///
    /* ---------------------------------------------------------------------- */
    public class PromotionClient : ClientBase
    {
        #region Properties

        /* ------------------------------------------------------------------ */
        ///
        /// EndPoint
        /// 
        /// <summary>
        /// Gets the endpoint URI.
        /// </summary>
        /// 
        /// <value>
        /// The end point URI.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public static System.Uri EndPoint => new System.Uri(string.Format(
            "http://{0}/pr.php", Resources.ServerDomain
        ));

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// GetAsync
        /// 
        /// <summary>
        /// Gets the Promotion data asynchronously.
        /// </summary>
        ///
        /// <returns>
        /// The promotion object.
        /// </return>
        /// 
        /* ------------------------------------------------------------------ */
        public async System.Threading.Tasks.Task<Promotion> GetAsync()
        {
            // The area is sent as the city, not as the numeric code that the other clients use.
            // The version is added before the partner tag, as in the other clients.
            var url   = EndPoint.With("area", Area.City).With(Version).With("p", Partner);
            var jo    = await Http.GetJsonAsync<Details.JsonPromotion>(url);
            // A null JSON response yields a null Promotion, and callers must check for it.
            if (jo == null) return null;

            // The skins and articles are assigned from the parsed object as they are, with no
            // filtering or conversion.
            return new Promotion
            {
                Skins    = jo.Skins,
                Articles = jo.Articles,
            };
        }

        #endregion
    }
}
