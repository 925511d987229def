/*
 * Describes one major release of a store item as a data contract, binding each property to a named
 * contract member. The last-updated time is serialized as text and exposed as a DateTime through a
 * wrapper that parses and formats it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    [DataContract]
    public class StoreItemMajorRelease
    {
        [DataMember(Name = "guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Holds the serialized form of LastUpdated; the serializer still reads and writes this
        /// member even though it is private.
        /// </summary>
        [DataMember(Name = "lastUpdated")]
        private string LastUpdatedString { get; set; }

        [IgnoreDataMember]
        public System.DateTime LastUpdated
        {
            get
            {
                System.DateTime result;
                // Parses with the shared StoreItem format in the invariant culture; a null or
                // mismatched string leaves result at DateTime.MinValue instead of throwing, and
                // AssumeUniversal reads an offset-less string as UTC.
                System.DateTime.TryParseExact(LastUpdatedString, StoreItem.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out result);
                return result;
            }
            set
            {
                LastUpdatedString = value.ToString(StoreItem.DateTimeFormat, CultureInfo.InvariantCulture);
            }
        }

        [DataMember(Name = "majorVersion")]
        public string MajorVersion { get; set; }

        [DataMember(Name = "repositories")]
        public List<StoreItemRepository> Repositories { get; set; }

        [DataMember(Name = "minorReleases")]
        public List<StoreItemMinorRelease> MinorReleases { get; set; }

        [DataMember(Name = "visible")]
        public bool IsVisible { get; set; }

        [DataMember(Name = "suiteContents")]
        public List<StoreItemSuiteContent> SuiteContents { get; set; }
    }
}
