using DelegateDecompiler;

using Pegasus.Opera2016.DataHelpers.Attributes;



namespace Pegasus.Opera2016.DataHelpers
{
    /// <summary>
    /// This class holds methods for use with the Sales Ledger functions of Opera.
    /// It is important to note that each method must have the DataHelperMethod attribute.
    /// Failure to add that attribute means the method will not work with the generic
    /// search function.
    /// </summary>
    public static class SalesLedgerHelpers
    {
        /// <summary>
        /// Takes the comment from a nominal transfer and returns just the account details
        /// </summary>
        [Computed]
        [DataHelperMethod]
        public static string GetAccountNameFromNominalTransferComment(string comment)
        {
            if (comment == null)
            {
                return string.Empty;
            }

            // A comment shorter than 30 characters is taken to be all account name, so it is
            // returned whole.
            if (comment.Length < 30)
                return comment;

            // The first 30 characters hold the account part;
            // GetReferenceFromNominalTransferComment returns the rest from index 30.
            return comment.Substring(0, 30);
        }


        /// <summary>
        /// Takes the comment from a nominal transfer and returns just the reference details
        /// </summary>
        [Computed]
        [DataHelperMethod]
        public static string GetReferenceFromNominalTransferComment(string comment)
        {
            if (comment == null)
            {
                return string.Empty;
            }

            // A comment shorter than 30 characters has no reference part, so this returns empty
            // rather than letting Substring throw.
            if (comment.Length < 30)
            {
                return string.Empty;
            }

            // Exactly 30 characters gives an empty string; anything longer gives the text after
            // the account part.
            return comment.Substring(30);
        }
    }
}
