/*
 * Describes the sprfls table (captioned "Customer Profiles", Sales Ledger module) as an
 * IDataDictionaryTable for the data dictionary assistant. Code in the same assembly creates it
 * with its owning database and then attaches joins through AddJoin. Callers read its fixed
 * metadata, its join lists and its field list through the interface. The field list is built on
 * the first read of Fields and kept for later reads.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using System.Collections.Generic;
    using System.Linq;

    public class SprflsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the same list for the life of the
        /// object.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join involving this table in either direction; ParentJoins and ChildJoins
        /// split it by which end refers to this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Joins are not passed here; the object starts with none until AddJoin is called.
        /// </summary>
        internal SprflsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Nothing checks for duplicates, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered list it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        /// <summary>
        /// Returns the backing list itself, so joins added later through AddJoin also show up in a
        /// collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Ledger";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Customer Profiles";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "sprfls";
            }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Unlike the other members, which are explicit interface implementations reachable only
        /// through IDataDictionaryTable, this one is public on the class. Each read wraps the same
        /// list in a new read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Selects joins whose child end is this instance by reference, so a join naming another
        /// instance of the same table does not match. The ToList copy means later AddJoin calls do
        /// not change a collection already returned. A self-join whose parent and child are both
        /// this instance appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Mirrors ParentJoins: keeps joins whose parent end is this exact instance, copied into a
        /// new list on each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Assigns a fresh list and fills it. The order of the Add calls is the order Fields
        /// yields. Each entry gives the column name, two display strings that are identical
        /// throughout, and a FieldDataTypes value.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created",  FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",  FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id",  FieldDataTypes.Autoinc));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_account", "Account Number", "Account Number",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_banknom", "NL Bank A/C", "NL Bank A/C",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_code", "Code", "Code",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_currncy", "Currency", "Currency",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_dbtctrl", "Debtors Ctrl Acc", "Debtors Ctrl Acc",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_defrec", "Ref2 Recpt Default", "Ref2 Recpt Default",  FieldDataTypes.Numeric));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_defrfd", "Ref2 Refnd Default", "Ref2 Refnd Default",  FieldDataTypes.Numeric));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_doc", "Document", "Document",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_lastupd", "Date Last Changed", "Date Last Changed",  FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_name", "Name", "Name",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_open", "Open Item Indicator", "Open Item Indicator",  FieldDataTypes.Logical));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_ovrbank", "Override Bank A/C", "Override Bank A/C",  FieldDataTypes.Logical));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_payname", "Customer Name Flag", "Customer Name Flag",  FieldDataTypes.Logical));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_retain", "Retain Transactions", "Retain Transactions",  FieldDataTypes.Numeric));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_retcred", "Retain Credit", "Retain Credit",  FieldDataTypes.Numeric));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_retzoom", "Retain Zoom", "Retain Zoom",  FieldDataTypes.Numeric));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_statmnt", "Statement Indicator", "Statement Indicator",  FieldDataTypes.Logical));
			_fields.Add(new Core.DataDictionaryAssistantField("sc_vatcode", "Default VAT Code", "Default VAT Code",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State",  FieldDataTypes.NoteBlob));
        }
    }
}
