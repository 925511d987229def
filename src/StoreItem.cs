using System.Runtime.Serialization;

namespace NationalInstruments.PackageManagement.Store.Models
{
    [DataContract]
    public class StoreItem
    {
        /// <summary>
        /// Fixed, offset-free text format of the dates on the wire; read as UTC.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
    }
}
