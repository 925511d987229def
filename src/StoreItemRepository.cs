using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    /// <summary>
    /// Wire contract for one package entry in a feed; each property maps to the camel-case JSON
    /// name in its DataMember, so renaming a property is safe but changing a Name breaks existing
    /// catalogue data.
    /// </summary>
    [DataContract]
    public class StoreItemRepository
    {
        /// <summary>
        /// The name of the package in the repository
        /// </summary>
        [DataMember(Name = "packageName")]
        public string PackageName { get; set; }

        /// <summary>
        /// The path to the package relative to the repository
        /// </summary>
        [DataMember(Name = "file")]
        public string File { get; set; }

        /// <summary>
        /// The md5 checksum of the package
        /// </summary>
        [DataMember(Name = "md5Checksum")]
        public string Md5 { get; set; }

        /// <summary>
        /// The relative path to the repository
        /// </summary>
        [DataMember(Name = "repositoryPath")]
        public string RepositoryPath { get; set; }

        /// <summary>
        /// The feed of this repository
        /// </summary>
        [DataMember(Name = "feedType")]
        public string FeedType { get; set; }
    }
}
