using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    /// <summary>
    /// One entry of a major release's suite contents.
    /// </summary>
    [DataContract]
    public class StoreItemSuiteContent
    {
    }
}
