using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Cube.Log;
using Cube.Net.Update;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// UpdateMonitor class
    ///
    /// <summary>
    /// Provides functionality to search for updated program list.
    /// </summary>
    ///
    /* ---------------------------------------------------------------------- */
    public class UpdateMonitor : MonitorBase<Message>
    {
        /// <summary>
        /// Initializes a new instance of the UpdateMonitor class. OnExecute makes the requests,
        /// so no converter is handed on.
        /// </summary>
        public UpdateMonitor() : base(null) { }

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
        public static Uri EndPoint => new Uri(string.Format(
            "http://{0}/update.php", Resources.ServerDomain
        ));

        /* ------------------------------------------------------------------ */
        ///
        /// Count
        /// 
        /// <summary>
        /// Gets or sets the execute count.
        /// </summary>
        /// 
        /// <value>
        /// The execute count.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public int Count { get; set; }

        #endregion

        #region Implementations

        /* ------------------------------------------------------------------ */
        ///
        /// OnExecute
        ///
        /// <summary>
        /// Invokes the OnExecute() method.
        /// </summary>
        ///
        /// <param name="e">Event arguments.</parar>
        ///
        /* ------------------------------------------------------------------ */
        protected override async void OnExecute(EventArgs e)
        {
            base.OnExecute(e);
            // The base call runs first. If the scheduler is no longer running after it, no request
            // is made.
            if (State != SchedulerState.Running) return;

            // This is an async void override, so callers cannot await it. Exceptions from the
            // request are caught and logged inside GetAsync.
            await GetAsync();
        }

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// GetAsync
        ///
        /// <summary>
        /// Gets the result via the API.
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        private async Task GetAsync()
        {
            // The loop makes at most RetryCount attempts. If RetryCount is zero, nothing is
            // requested and Result stays unchanged.
            for (int i = 0; i < RetryCount; ++i)
            {
                try
                {
                    // A new client is created for each attempt, using the configured Timeout, and
                    // disposed when the attempt ends.
                    using (var http = Cube.Net.Http.ClientFactory.Create(Timeout))
                    {
                        Result = await Cube.Net.Update.Http.GetUpdateMessageAsync(
                            http, EndPoint, Version, CreateQuery()
                        );
                        // Count is increased only after a successful attempt, and the loop stops
                        // there. Failed attempts leave both Result and Count unchanged.
                        ++Count;
                        break;
                    }
                }
                catch (Exception err) { this.LogError(err.Message, err); }
                // This line runs only after a failure, because success leaves the loop first. The
                // delay also follows the last failed attempt before the loop ends.
                ++FailedCount;
                await Task.Delay(RetryInterval);
            }
        }

        /* ------------------------------------------------------------------ */
        ///
        /// CreateQuery
        ///
        /// <summary>
        /// Creates a query.
        /// </summary>
        ///
        /// <returns>
        /// The query collection.
        /// </returns>
        ///
        /* ------------------------------------------------------------------ */
        private IDictionary<string, string> CreateQuery()
        {
            var dest = new Dictionary<string, string>
            {
                { "count", Count.ToString() },
                { "p",     Partner          },
            };

            // The install flag is sent only while Count is zero, which means only until the first
            // successful request.
            if (Count == 0) dest.Add("flag", "install");

            return dest;
        }

        #endregion
    }
}
