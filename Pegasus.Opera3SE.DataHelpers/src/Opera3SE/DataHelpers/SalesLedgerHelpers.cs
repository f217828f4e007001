/*
 * Splits a nominal transfer comment at a fixed 30-character boundary. The first 30 characters are
 * read as the account name and anything after them as the reference, so the two methods together
 * cover the whole string. A null comment gives empty text.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.DataHelpers.Attributes;

namespace Pegasus.Opera3SE.DataHelpers
{
    public static class SalesLedgerHelpers
    {
        [Computed, DataHelperMethod]
        public static string GetAccountNameFromNominalTransferComment(string comment)
        {
            if (comment == null)
            {
                return string.Empty;
            }

            return comment.Length < 30
                ? comment
                : comment.Substring(0, 30);
        }

        [Computed, DataHelperMethod]
        public static string GetReferenceFromNominalTransferComment(string comment)
        {
            if (comment == null)
            {
                return string.Empty;
            }

            // A comment of exactly 30 characters is not shorter than 30, so Substring(30) returns
            // an empty reference.
            return comment.Length < 30
                ? string.Empty
                : comment.Substring(30);
        }
    }
}
