/*
 * Collects the warnings and errors from a save. A new result starts out successful; any AddError
 * sets SaveSuccessful to false, while warnings leave it unchanged.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class SaveToFileResult
    {
        public SaveToFileResult()
        {
            this.SaveSuccessful = true;
        }
        /// <summary>
        /// Each getter returns a read-only wrapper over the live list, so messages added later also
        /// appear through a wrapper obtained earlier.
        /// </summary>
        public IReadOnlyCollection<string> Warnings { get { return this._warnings.AsReadOnly(); } }
        public IReadOnlyCollection<string> Errors { get { return this._errors.AsReadOnly(); } }
        internal void AddWarning(string message)
        {
            this._warnings.Add(message);
        }
        internal void AddError(string message)
        {
            this.SaveSuccessful = false;
            this._errors.Add(message);
        }
        public bool SaveSuccessful { get; internal set; }
        private List<string> _warnings = new List<string>();
        private List<string> _errors = new List<string>();
    }
}
