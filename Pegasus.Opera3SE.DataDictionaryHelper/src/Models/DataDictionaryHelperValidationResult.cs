/*
 * Collects validation error messages. Adding any error sets IsValid to false for good, and Errors
 * gives a read-only view of the list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DataDictionaryHelperValidationResult
    {
        public bool IsValid { get; private set; } = true;
        private List<string> AllErrors { get; set; } = new List<string>();

        public ReadOnlyCollection<string> Errors { get { return AllErrors.AsReadOnly(); } }

        internal void AddError(string errorMessage)
        {
            this.IsValid = false;
            this.AllErrors.Add(errorMessage);
        }
    }
}
