using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemContactContactOptionEnums : ulong
    {
        /// <summary>
        /// These codes are full text labels, not single letters, so the EnumMember value must match
        /// the stored label exactly, including spaces and case.
        /// </summary>
        [EnumMember(Value = "Accounts Contact")]
        AccountsContact = 16895108729622465814, // Accounts Contact
        [EnumMember(Value = "Order Contact")]
        OrderContact = 16853781312314481132, // Order Contact

        [EnumMember(Value = "Other Contact")]
        OtherContact = 3373114190621697307, // Other Contact

        /// <summary>
        /// Unknown is the fallback with the empty code.
        /// </summary>
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
