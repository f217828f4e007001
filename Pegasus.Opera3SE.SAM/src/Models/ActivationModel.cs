/*
 * Holds one set of activation details as plain strings, counts and date included, so any parsing
 * or number check is left to the code that reads or saves them.
 */
namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Activation details as read by Config.GetActivations and saved by Config.SaveActivations.
    /// </summary>
    public class ActivationModel
    {
        public string CompanyName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string AddressLine5 { get; set; }
        public string PostCode { get; set; }
        public string LicenceNumber { get; set; }
        public string VersionNumber { get; set; }
        /// <summary>
        /// The user, company and employee counts are text, so an empty or non-numeric value passes
        /// through this model unchanged.
        /// </summary>
        public string NoOfUsers { get; set; }
        public string NoOfCompanies { get; set; }
        public string NoOfEmployees { get; set; }
        public string ActivationDate { get; set; }
        public string ActiveModules { get; set; }
        public string ActivationKey { get; set; }
        public string SerialNumber { get; set; }
    }
}
