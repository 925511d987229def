using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    /// <summary>
    /// One metadata entry of a minor release.
    /// </summary>
    [DataContract]
    public class StoreMetadata
    {
    }
}
