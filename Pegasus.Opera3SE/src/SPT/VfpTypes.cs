/*
 * Holds the type codes as char constants, so callers compare them directly against single
 * characters.
 */
namespace Pegasus.Opera3SE.SPT
{
    /// <summary>
    /// Marshaled Visual Fox Pro types
    /// </summary>
    public struct VfpTypes
    {
        public const char Character = 'C';
        public const char Integer = 'I';
        public const char Logical = 'L';
        public const char Memo = 'M';
        public const char Numeric = 'N';
        public const char Timestamp = 'T';
    }

}
