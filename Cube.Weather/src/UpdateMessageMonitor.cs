/*
 * Builds requests for the update-message service. It points the inherited monitor at update.php on
 * the server named in the resources. On each request it appends the version, the launch count and
 * the partner code as query values, and a count of zero adds an install flag.
 */
using System.Collections.Generic;
using System.Net.Http;
using Cube.Conversions;
using Cube.Net.Http;

namespace Cube.Weather
{
    /* ------------------------------------------------------------------ */
    /// <summary>
    /// UpdateMessageMonitor
    /// </summary>
    ///
    /* ------------------------------------------------------------------ */
    public class UpdateMessageMonitor : Cube.Services.UpdateMessageMonitor
    {
        #region Properties

        /* ------------------------------------------------------------------ */
        /// <summary>
        /// Partner
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        public string Partner { get; set; } = "www2";

        #endregion

        #region Constructors and Destructors

        /* ------------------------------------------------------------------ */
        /// <summary>
        /// UpdateMessageMonitor
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        public UpdateMessageMonitor(SoftwareVersion version) :
            base("", version)
        {
            // The address comes from the ServerDomain resource, so it follows whatever that
            // resource holds.
            Uri = new System.Uri($"http://{Properties.Resources.ServerDomain}/update.php");
        }

        #endregion

        #region Properties

        /* ------------------------------------------------------------------ */
        /// <summary>
        /// 起動回数を取得または設定します。
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        public int Count { get; set; }

        #endregion

        #region Implementations

        /* ------------------------------------------------------------------ */
        /// <summary>
        /// GetRequestUri
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        protected override System.Uri GetRequestUri()
        {
            var query = new Dictionary<string, string> {
                { "count", Count.ToString() },
                { "p",     Partner }
            };

            // A count of zero marks a first run. With Partner at its default, the query then holds
            // count=0, p=www2 and flag=install, while Count 3 sends only count=3 and p=www2.
            if (Count == 0) query.Add("flag", "install");
            return base.Uri.With(Version).With(query);
        }

        #endregion
    }
}
