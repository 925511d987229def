/*
 * Describes one minor release inside a major release, with its size, notes, support text, package
 * identity and metadata. The release date is serialized as text and exposed as a DateTime the same
 * way as the major release's last-updated time.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    [DataContract]
    public class StoreItemMinorRelease
    {
        [DataMember(Name = "minorVersion")]
        public string MinorVersion { get; set; }

        [DataMember(Name = "installedSize")]
        public ulong InstalledSize { get; set; }

        [DataMember(Name = "releaseNotes")]
        public string ReleaseNotes { get; set; }

        /// <summary>
        /// Serialized form of ReleaseDate, written to the contract even though it is private.
        /// </summary>
        [DataMember(Name = "releaseDate")]
        private string ReleaseDateString { get; set; }

        [IgnoreDataMember]
        public System.DateTime ReleaseDate
        {
            get
            {
                System.DateTime result;
                // A missing or malformed date string leaves result as DateTime.MinValue rather
                // than throwing, so readers get that value instead of an error.
                System.DateTime.TryParseExact(ReleaseDateString, StoreItem.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out result);
                return result;
            }
            set
            {
                // Uses the same format and invariant culture as the getter so the stored text can
                // be parsed back.
                ReleaseDateString = value.ToString(StoreItem.DateTimeFormat, CultureInfo.InvariantCulture);
            }
        }

        [DataMember(Name = "hardwareSupport")]
        public string HardwareSupport { get; set; }

        [DataMember(Name = "softwareSupport")]
        public string SoftwareSupport { get; set; }

        [DataMember(Name = "packageName")]
        public string PackageName { get; set; }

        [DataMember(Name = "packageVersion", IsRequired = false)]
        public string PackageVersion { get; set; }

        [DataMember(Name = "architecture", IsRequired = false)]
        public string Architecture { get; set; }

        [DataMember(Name = "metadata")]
        public List<StoreMetadata> Metadata { get; set; }
    }
}
