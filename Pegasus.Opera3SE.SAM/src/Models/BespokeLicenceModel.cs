using System;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Bespoke licence: the three parts of the licence text (licence-date-checksum) and its expiry date.
    /// </summary>
    public class BespokeLicenceModel
    {
        public string PartLicence { get; set; }
        public string PartDate { get; set; }
        public string PartChecksum { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
