using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core
{
    /// <summary>
    /// Immutable once built except for its shortlist, which can still grow through
    /// AddShortlistValue from inside this assembly.
    /// </summary>
    internal class DataDictionaryAssistantField : IDataDictionaryField
    {
        /// <summary>
        /// Read-only: Gets the index (short) name for this field
        /// </summary>
        public string FieldName { get; private set; } = string.Empty;

        /// <summary>
        /// Read-only: Gets the display caption for this field
        /// </summary>
        public string Caption { get; private set; } = string.Empty;

        /// <summary>
        /// Read-only: Gets the shorter version of the caption (for use in Report Generator, where horizontal space is short)
        /// </summary>
        public string ShortCaption { get; private set; } = string.Empty;
        
        private List<IDataDictionaryFieldShortlistValue> _valueShortlist = new List<IDataDictionaryFieldShortlistValue>();

        /// <summary>
        /// Arguments are stored as given with no checks, so null or empty names replace the
        /// empty-string defaults.
        /// </summary>
        internal DataDictionaryAssistantField(string fieldName, string caption, string shortCaption, FieldDataTypes dataType)
        {
            FieldName = fieldName;
            Caption = caption;
            ShortCaption = shortCaption;
            DataType = dataType;
        }

        /// <summary>
        /// The other argument names the table models pass (and the three-argument form, which names no
        /// data type and so leaves the first one, Text): each name fills the member its meaning fits.
        /// </summary>
        internal DataDictionaryAssistantField(string fieldName = null, string caption = null, string shortCaption = null, FieldDataTypes? dataType = null,
            string helpText = null, string description = null, string longCaption = null, FieldDataTypes? fieldDataType = null,
            string shortDescription = null, string longDescription = null, FieldDataTypes? fieldType = null, string tableCode = null,
            string name = null, string captionShort = null, string captionLong = null, FieldDataTypes? type = null,
            string dictionaryTag = null, string strName = null, string strTitle = null, string strDesc = null, FieldDataTypes? eFieldDataType = null)
            : this(fieldName ?? tableCode ?? name ?? dictionaryTag ?? strName,
                   caption ?? longCaption ?? longDescription ?? captionLong ?? strTitle,
                   shortCaption ?? helpText ?? description ?? shortDescription ?? captionShort ?? strDesc ?? longCaption,
                   dataType ?? fieldDataType ?? fieldType ?? type ?? eFieldDataType ?? default(FieldDataTypes))
        {
        }

        internal void AddShortlistValue(IDataDictionaryFieldShortlistValue value)
        {
            // No check for duplicates or null; values appear in ValueShortlist in the order they
            // were added.
            _valueShortlist.Add(value);
        }
        
        public ReadOnlyCollection<IDataDictionaryFieldShortlistValue> ValueShortlist
        {
            // Each read wraps the live list, so values added later show up through a wrapper taken
            // earlier.
            get { return _valueShortlist.AsReadOnly(); }
        }

        public FieldDataTypes DataType { get; private set; }
    }

    /// <summary>
    /// Only code in this assembly can create instances because the constructor is internal; outside
    /// code only reads them.
    /// </summary>
    public class DataDictionaryAssistentFieldShortlistValue : IDataDictionaryFieldShortlistValue
    {
        internal DataDictionaryAssistentFieldShortlistValue(
            string fieldValue,
            string shortlistValue,
            string displayText,
            string shortDisplayText)
        {
            // All four strings are stored as given; nothing checks that FieldValue is unique among
            // a field's shortlist values.
            FieldValue = fieldValue;
            ShortlistValue = shortlistValue;
            DisplayText = displayText;
            ShortDisplayText = shortDisplayText;
        }

        /// <summary>
        /// The other argument names some table models pass, in the same order as the constructor above.
        /// </summary>
        internal DataDictionaryAssistentFieldShortlistValue(string value = null, string valueCaption = null, string descriptionValue = null, string systemValue = null,
            string shortDesc = null, string longDesc = null, string displayValue = null)
            : this(value, valueCaption ?? shortDesc, descriptionValue ?? longDesc, systemValue ?? displayValue)
        {
        }

        /// <summary>
        /// Gets the unique value of the shortlist item, which would be written to the database record.
        /// </summary>
        public string FieldValue { get; private set; }

        /// <summary>
        /// Gets the value in Shortlists module that relates to the shortlist value.
        /// </summary>
        public string ShortlistValue { get; private set; }

        /// <summary>
        /// Gets the long version of the text to display (for use in Report Generator, for example).
        /// </summary>
        public string DisplayText { get; private set; }

        /// <summary>
        /// Gets the short version of the text to display (for use in scenarios where space is scarce in Report Generator).
        /// </summary>
        public string ShortDisplayText { get; private set; }
    }
}
