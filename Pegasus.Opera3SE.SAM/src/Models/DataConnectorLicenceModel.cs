using System;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Data connector licence: the three parts of the licence text (licence-date-checksum) and its expiry date.
    /// </summary>
    public class DataConnectorLicenceModel
    {
        public string PartLicence { get; set; }
        public string PartDate { get; set; }
        public string PartChecksum { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
