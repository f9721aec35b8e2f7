/*
 * Holds an install directory and version string, marked for DataContract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Cube
{
    [DataContract]
    public class ApplicationSettingsValue
    {
        /// <summary>
        /// Both properties start as empty strings, not null, when created with new.
        /// </summary>
        [DataMember]
        public String InstallDirectory { get; set; } = string.Empty;

        [DataMember]
        public String Version { get; set; } = string.Empty;
    }
}
