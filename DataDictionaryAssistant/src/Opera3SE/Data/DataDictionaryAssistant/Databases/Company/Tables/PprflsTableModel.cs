/*
 * Describes one table, pprfls, to the data dictionary. It has a fixed caption, module and name, a
 * field list built on first request, and a list of joins that the owning code adds after
 * construction. Joins are kept in a single list and split on read into those where this table is
 * the parent and those where it is the child, by comparing each join's table references with this
 * instance. Apart from Fields and the internal members, everything is reached only through the
 * IDataDictionaryTable interface.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PprflsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the same list for the life of the
        /// instance.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        
        /// <summary>
        /// Holds every join involving this table, whichever side it is on. It starts empty, so
        /// Joins, ParentJoins and ChildJoins return empty collections until AddJoin has been
        /// called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The database is stored as given, without a null check, and is what the Database property
        /// hands back.
        /// </summary>
        internal PprflsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in the parent or child view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list and every later read reuses it, so the field
                // objects are created once per instance.
                if (_fields == null)
                    InitialiseFieldList();
                // Each call wraps the same underlying list in a new read-only view, so callers
                // can't add or remove fields.
                return _fields.AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Fields come back in the order they are added here. Each one takes the column name,
            // two text values and a data type.
            _fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("pc_account", "Account Number", "Account Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_banknom", "NL Bank A/C", "NL Bank A/C", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_code", "Code", "Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_crdctrl", "Creditors Ctrl Acc", "Creditors Ctrl Acc", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_currncy", "Currency", "Currency", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_defpay", "Ref2 Paymt Default", "Ref2 Paymt Default", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("pc_defrfd", "Ref2 Refnd Default", "Ref2 Refnd Default", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("pc_lastupd", "Date Last Changed", "Date Last Changed", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("pc_name", "Name", "Name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pc_open", "Open Item Indicator", "Open Item Indicator", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("pc_ovrbank", "Override Bank A/C", "Override Bank A/C", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("pc_payname", "Supplier Name Flag", "Supplier Name Flag", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("pc_remit", "Remit Advice", "Remit Advice", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("pc_retain", "Retain", "Retain", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("pc_retzoom", "Retain For Zoom", "Retain For Zoom", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("pc_vatcode", "Default VAT Code", "Default VAT Code", FieldDataTypes.String));
			// This column's type is declared as Unknown, unlike the others in the list.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Unknown));

        }

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list itself, so joins added later through AddJoin show up in a
            // collection obtained earlier.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Supplier Profiles"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "pprfls"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects joins where this instance is the child table. The == on interface
                // references is a reference comparison, and ToList takes a snapshot, so later
                // AddJoin calls don't change a collection already returned.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins. A join with this table on both sides would appear in
                // both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
    }
}
