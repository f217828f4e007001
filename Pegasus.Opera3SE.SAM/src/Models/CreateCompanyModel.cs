namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// What Opera.CreateCompany is sent to create a company.
    /// </summary>
    public class CreateCompanyModel
    {
        public string SystemNumber { get; set; }
        public string CompanyCode { get; set; }
        public string ServerName { get; set; }
        public string Seed { get; set; }
        public string CustomDirectory { get; set; }
        public string CustomCommonDirectory { get; set; }
    }
}
