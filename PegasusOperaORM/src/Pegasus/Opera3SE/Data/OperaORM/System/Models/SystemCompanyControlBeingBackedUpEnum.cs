using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemCompanyControlBeingBackedUpCodes
    {
        /// <summary>
        /// Available is the empty code, so an empty field reads as Available.
        /// </summary>
        public const string Available = "";
        public const string Backup = "B";
        public const string LinkedCompanyBackup = "L";
        public const string PotentialBackup = "P";
        public const string PWXSubscription = "W";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemCompanyControlBeingBackedUpEnums : ulong
    {
        /// <summary>
        /// Both Available and Unknown map to the empty code but have different numbers.
        /// </summary>
        [EnumMember(Value = SystemCompanyControlBeingBackedUpCodes.Available)]
        Available = 10380245044121408632, // ""
        [EnumMember(Value = SystemCompanyControlBeingBackedUpCodes.Backup)]
        Backup = 10917380599680991285, // B
        [EnumMember(Value = SystemCompanyControlBeingBackedUpCodes.LinkedCompanyBackup)]
        LinkedCompanyBackup = 16393287994559689968, // L
        [EnumMember(Value = SystemCompanyControlBeingBackedUpCodes.PotentialBackup)]
        PotentialBackup = 18149866355200989878, // P
        [EnumMember(Value = SystemCompanyControlBeingBackedUpCodes.PWXSubscription)]
        PWXSubscription = 8115341623065748642, // W

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
