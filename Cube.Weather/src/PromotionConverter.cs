using System.Net.Http;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Details;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// PromotionConverter
    ///
    /// <summary>
    /// Provides functionality to convert HttpContent to the Promotion instance.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class PromotionConverter : IContentConverter<Promotion>
    {
        /* ----------------------------------------------------------------- */
        ///
        /// ConvertAsync
        ///
        /// <summary>
        /// Converts the HttpContent to the Promotion instance.
        /// </summary>
        ///
        /// <param name="src">Source content.</param>
        ///
        /* ----------------------------------------------------------------- */
        public async Task<Promotion> ConvertAsync(HttpContent src)
        {
            // The JSON fields are bound through the DataMember names on the nested types. A null
            // result is passed on as null. The Skins and Articles lists are the same instances as
            // on the parsed object, because assignment copies only the references.
            var obj = await new JsonContentConverter<JsonPromotion>().ConvertAsync(src);
            if (obj == null) return null;
            else return new Promotion
            {
                Skins    = obj.Skins,
                Articles = obj.Articles,
            };
        }
    }
}
