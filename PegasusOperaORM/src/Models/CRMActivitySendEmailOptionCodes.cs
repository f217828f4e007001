namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// <para>Defines the fixed value codes for the CRM activity contact selection (option).</para>
    /// </summary>
    public static class CRMActivitySendEmailOptionCodes
    {
        /// <summary>
        /// <para>Fixed Value Code - 1.</para>
        /// </summary>
        public const decimal AllContacts = 1;

        /// <summary>
        /// <para>Fixed Value Code - 2.</para>
        /// </summary>
        public const decimal InternalContacts = 2;
    }
}
