/*
 * Describes one table to a data dictionary: fixed module, caption and table name, a field list
 * built on first read, and the joins handed to it. All joins sit in one list, and ParentJoins and
 * ChildJoins filter it by which side of the join this table is on. Six of the text fields are
 * flags with shortlists that map stored codes to Yes or No text, built by small helper methods
 * that InitialiseFieldList calls in column order.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NmrepTableModel : IDataDictionaryTable
    {
        #region Variables

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and handed back unchanged through Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin; it starts empty, so Joins, ParentJoins and
        /// ChildJoins are empty collections until a join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// Only code in the same assembly can create the table; the field list is not built here
        /// but on first use of Fields.
        /// </summary>
        internal NmrepTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// No duplicate check: adding the same join twice makes it appear twice in Joins and in the
        /// filtered views. A join that names this table on neither side still shows in Joins but in
        /// neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the list itself typed as a read-only collection, so joins added later
            // through AddJoin show up in a collection a caller already holds.
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are constant strings, the same for every
        /// instance.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Management Reports"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nmrep"; }
        }

        /// <summary>
        /// Both availability flags are hard-coded false, whatever the database.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Public, unlike the other members, which are explicit interface implementations, so it
        /// can be read through the class type as well as through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // Each read returns a new read-only wrapper over the same cached list, not a copy.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Joins where this table is the child, compared by reference with ==; ToList takes a
            // snapshot, so later AddJoin calls do not change a collection already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Same as ParentJoins, but keeps joins where this table is the parent.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Builds the 26 fields in alphabetical order of column name; moving a line changes the
        /// order that Fields reports.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Timestamp));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Timestamp));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("nm_blank", "Blank", "Blank", FieldDataTypes.Text));
            // Fields that need a Yes/No shortlist come from helper methods; all the others are
            // plain fields built inline with no shortlist.
            _fields.Add(Field_nm_budget());
            _fields.Add(Field_nm_calvar());
            _fields.Add(new DataDictionaryAssistantField("nm_code", "Code", "Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_details", "Details", "Details", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_fcntr", "F.Control", "F.Control", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_font", "Report Font", "Report Font", FieldDataTypes.Text));
            _fields.Add(Field_nm_per_yr());
            _fields.Add(Field_nm_prev());
            // The only Blob column; id is the only AutoIncrement and state the only Binary field.
            _fields.Add(new DataDictionaryAssistantField("nm_report", "Report", "Report", FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("nm_rounded", "Rounded", "Rounded", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_scntr", "S.Control", "S.Control", FieldDataTypes.Text));
            _fields.Add(Field_nm_var());
            _fields.Add(Field_nm_varpct());
            // The wild card fields run from 3 to 9, with no 1 or 2.
            _fields.Add(new DataDictionaryAssistantField("nm_wild3", "Wild Card 3", "Wild Card 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild4", "Wild Card 4", "Wild Card 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild5", "Wild Card 5", "Wild Card 5", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild6", "Wild Card 6", "Wild Card 6", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild7", "Wild Card 7", "Wild Card 7", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild8", "Wild Card 8", "Wild Card 8", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nm_wild9", "Wild Card 9", "Wild Card 9", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        /// <summary>
        /// Each flag helper builds a Text field with three shortlist entries: an empty code and "N"
        /// both show as No, "Y" shows as Yes. So a blank stored value reads as No, as does "N".
        /// </summary>
        private DataDictionaryAssistantField Field_nm_budget()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_budget", "Show Budget", "Show Budget", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            // The second No entry covers "N", so both the blank and the explicit code show the
            // same text.
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            // Handed back to InitialiseFieldList, which adds it at this field's place in the
            // column order.
            return newField;
        }

        /// <summary>
        /// Same three-entry shortlist as nm_budget, for the variance calculation flag.
        /// </summary>
        private DataDictionaryAssistantField Field_nm_calvar()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_calvar", "Calculate Variances", "Calculate Variances", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return newField;
        }

        /// <summary>
        /// Same pattern; the caption holds a literal ampersand, which goes into the field
        /// unchanged.
        /// </summary>
        private DataDictionaryAssistantField Field_nm_per_yr()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_per_yr", "Show Period & YTD", "Show Period & YTD", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return newField;
        }

        /// <summary>
        /// Same Yes/No shortlist pattern as the other flag helpers.
        /// </summary>
        private DataDictionaryAssistantField Field_nm_prev()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_prev", "Show Previous", "Show Previous", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return newField;
        }

        /// <summary>
        /// Same pattern; the captions are taken as written, abbreviation included.
        /// </summary>
        private DataDictionaryAssistantField Field_nm_var()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_var", "Show Budg. Variance", "Show Budg. Variance", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return newField;
        }

        /// <summary>
        /// Last flag helper; its caption is spelled differently from nm_var's and stays exactly as
        /// written.
        /// </summary>
        private DataDictionaryAssistantField Field_nm_varpct()
        {
            // Add field
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("nm_varpct", "Show Budg. Varnce %", "Show Budg. Varnce %", FieldDataTypes.Text);

            // Add shortlist
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

            return newField;
        }

    }
}
