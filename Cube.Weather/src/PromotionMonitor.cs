/*
 * Polls a promotion endpoint and, before passing on each Promotion it receives, makes sure every
 * skin file the promotion lists exists in a local directory with matching content. Each skin file
 * is named by its hash: the path is Directory joined with the lower-cased hash. Compute's MD5 of
 * any existing file decides whether the file is fetched again. Publish awaits this download pass
 * and then hands the value to the base Publish. A failure on one skin is logged and does not stop
 * the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Log;
using Cube.Net.Http;

namespace Cube.Weather
{
    /* ----------------------------------------------------------------- */
    /// <summary>
    /// PromotionMonitor
    /// </summary>
    ///
    /* ----------------------------------------------------------------- */
    public class PromotionMonitor : MonitorBase<Promotion>
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Directory
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Directory { get; }

        #endregion

        #region Constructors

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// PromotionMonitor
        /// </summary>
        ///
        /// <remarks>
        /// 更新間隔はデフォルトで 5 分です。
        /// </remarks>
        ///
        /* ----------------------------------------------------------------- */
        public PromotionMonitor(string directory) :
            base(new PromotionConverter())
        {
            // Skin files are written into this directory, so it must exist before downloads run;
            // otherwise File.Create throws and the failure is logged for each skin.
            Directory     = directory;
            // Checks run every five minutes by default; callers can change Interval afterwards.
            Interval      = TimeSpan.FromMinutes(5.0);
            Uri           = new Uri($"http://{Properties.Resources.ServerDomain}/pr.php");
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// GetRequestUri
        /// </summary>
        ///
        /// <remarks>override</remarks>
        ///
        /* ----------------------------------------------------------------- */
        protected override Uri GetRequestUri() => base.Uri
            .With(Version)
            .With(new Dictionary<string, string> {
                { "area", Area.City },
                { "p",    Partner }
            });

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Publish
        /// </summary>
        ///
        /// <remarks>override</remarks>
        ///
        /* ----------------------------------------------------------------- */
        protected override async void Publish(Promotion value)
        {
            // Downloads finish before the base Publish runs, so subscribers see the value only
            // after the skin files are checked. A null value skips downloading but is still
            // published.
            if (value != null) await DownloadAsync(value);
            base.Publish(value);
        }

        #endregion

        #region Others

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// DownloadAsync
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private async Task DownloadAsync(Promotion src)
        {
            // A promotion with no skin list leaves the directory untouched.
            if (src?.Skins == null) return;

            foreach (var e in src.Skins)
            {
                try
                {
                    // Lower-casing matches the form Compute returns, so a hash sent as "ABCD"
                    // compares equal to a file whose hash is "abcd".
                    var hash = e.Hash?.ToLower();

                    if (string.IsNullOrEmpty(hash))
                    {
                        this.LogWarn($"Hash:Empty\tUrl:{e.Url}");
                        continue;
                    }

                    // A hash containing a directory part, or equal to "." or "..", would make the
                    // combined path point outside Directory, so such entries are skipped with a
                    // warning.
                    if (Path.GetFileName(hash) != hash || hash == "." || hash == "..")
                    {
                        this.LogWarn($"Hash:Invalid\tUrl:{e.Url}");
                        continue;
                    }

                    var file = Path.Combine(Directory, hash);
                    // Compute returns an empty string for a missing or unreadable file, which
                    // never equals the non-empty hash, so both cases fall through to a download.
                    if (hash == Compute(file)) continue;

                    await DownloadAsync(e.Url, file);
                }
                catch (Exception err) { this.LogWarn(err.Message, err); }
            }
        }

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// DownloadAsync
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private async Task DownloadAsync(string url, string dest)
        {
            // The client from ClientFactory is disposed when this download ends.
            using (var http = ClientFactory.Create())
            {
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed to disk instead of being buffered first.
                var res = await http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                // A non-success status throws here, before File.Create runs, so any existing file
                // is left as it was; the calling loop logs the exception.
                res.EnsureSuccessStatusCode();
                // File.Create overwrites any existing file at dest.
                using (var dc = File.Create(dest))
                using (var cs = await res.Content.ReadAsStreamAsync())
                {
                    cs.CopyTo(dc);
                    dc.Flush();
                }
            }
        }

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Compute
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        private string Compute(string path)
        {
            try
            {
                if (!File.Exists(path)) return string.Empty;
                using (var fs = File.OpenRead(path))
                using (var md5 = MD5.Create())
                {
                    // BitConverter yields upper-case byte pairs joined by dashes, such as "AB-CD".
                    // The next line turns that into "abcd", the lower-case hex form that is
                    // compared against the hash.
                    var raw = BitConverter.ToString(md5.ComputeHash(fs));
                    return raw.ToLower().Replace("-", ""); // remove separator
                }
            }
            catch (Exception err) { this.LogWarn(err.Message, err); }
            return string.Empty;
        }

        #endregion
    }
}
