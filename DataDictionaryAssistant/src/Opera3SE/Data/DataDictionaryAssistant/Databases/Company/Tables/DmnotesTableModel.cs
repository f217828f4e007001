/*
 * Describes one database table as an IDataDictionaryTable: its name, its module and module short
 * code, a caption, two availability flags, a fixed list of thirty-two fields and the joins that
 * connect it to other tables. The parent database comes in through the internal constructor and is
 * only handed back by Database. Joins arrive one at a time through AddJoin into a single list.
 * ParentJoins and ChildJoins then filter that list by whether this instance is the child or the
 * parent end of each join. The fields are built on the first read of Fields and kept from then on.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmnotesTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; after that it holds the one list built by
        /// InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once by the constructor and never reassigned.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and only grows; nothing here removes a join or checks for a repeat, so
        /// adding the same join twice lists it twice.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmnotesTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the backing list itself rather than a copy, so joins added later show up through
        /// a reference a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Sales Pipeline Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "X"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Notes"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmnotes"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the field list only when it is still null, so the 32 field objects are
                // created once per instance, on the first read.
                if (_fields == null) InitialiseFieldList();
                // The read-only wrapper shares the backing list, so callers see every field but
                // cannot change the list through it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get {
                // == compares references here, so a join counts only when its ChildTable is this
                // very object; ToList takes a snapshot, so a join added later is missing from a
                // collection fetched earlier.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get {
                // Same filter as ParentJoins, but it keeps the joins where this instance is the
                // ParentTable; a join whose two ends are both this instance would appear in both
                // collections.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion IDataDictionaryTable implementation

        private void InitialiseFieldList()
        {
            // Entries are added in alphabetical order of column name, and Fields returns them in
            // this order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("activid", "Activity ID", "Activity ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("activtype", "Activity Type", "Activity Type", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("centryid", "Outlook Entry ID", "Outlook Entry ID", FieldDataTypes.Text));
            // changedon and createdon use DateTimeThree, while datecreated and datemodified
            // further down use plain Date.
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("changedon", "Changed On", "Changed On", FieldDataTypes.DateTimeThree));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("contid", "Contact ID", "Contact ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("cost", "Cost [Not Used]", "Cost [Not Used]", FieldDataTypes.Decimal));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("createdid", "Created ID", "Created ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("createdon", "Created  On", "Created  On", FieldDataTypes.DateTimeThree));
            // cstoreid is typed Memo even though the similar centryid above it is Text.
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("cstoreid", "Outlook Store ID", "Outlook Store ID", FieldDataTypes.Memo));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("docpath", "Attachment", "Attachment", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("duration", "Duration", "Duration", FieldDataTypes.Decimal));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("eregid", "Equipment ID", "Equipment ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("groupid", "Contact Group ID", "Contact Group ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("helpid", "Helpdesk ID", "Helpdesk ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("histtext", "History Text", "History Text", FieldDataTypes.Memo));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("mmtemplate", "Mail Merge Template", "Mail Merge Template", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("notedate", "Note Date", "Note Date", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("noteid", "Note ID", "Note ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("notetext", "Note Text", "Note Text", FieldDataTypes.Memo));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("notetime", "Note Time", "Note Time", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("notetype", "Note/History Type", "Note/History Type", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("ownerid", "Owner ID", "Owner ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("result", "Result", "Result", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("servid", "Service Contract ID", "Service Contract ID", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("servperiod", "Contract Period", "Contract Period", FieldDataTypes.Decimal));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("sprojid", "Sales Project ID", "Sales Project ID", FieldDataTypes.Integer));
            // state is stored as Integer in this table, not as Boolean.
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("stockref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("subject", "Subject", "Subject", FieldDataTypes.Text));
        }
    }
}
