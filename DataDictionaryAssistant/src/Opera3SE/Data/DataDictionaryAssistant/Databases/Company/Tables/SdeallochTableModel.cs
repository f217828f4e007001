/*
 * Describes the Sales Ledger table sdealloch to the data dictionary in the same shape as the other
 * table models: constant metadata, a lazily built column list and a join list that outside code
 * fills through AddJoin. Reading Fields triggers InitialiseFieldList once. ParentJoins and
 * ChildJoins then filter the shared join list by whether this instance sits on the child side or
 * the parent side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SdeallochTableModel : IDataDictionaryTable
    {
        #region Member variables
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and handed back unchanged through Database.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion
        #region Constructor
        internal SdeallochTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #region IDataDictionaryTable implementation
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Exposes the stored list itself, not a copy, so joins added later through AddJoin show up
        /// here as well.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Sales Ledger";

        string IDataDictionaryTable.ModuleShortCode => "S";

        string IDataDictionaryTable.Caption => "Rectfd Allocations";

        string IDataDictionaryTable.TableName => "sdealloch";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list on every call, so callers cannot add or remove
                // columns through the result.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The comparison is by reference against this object, so a join built with a different
        /// instance of this model for the same table is not matched.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Fourteen columns in alphabetical order of name; each entry gives a name, one caption
            // repeated, and a FieldDataTypes value.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "ID", "ID", FieldDataTypes.CounterAutoNumber));
            _fields.Add(new DataDictionaryAssistantField("sf_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sf_aldate", "Allocation Date", "Allocation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sf_comment", "Comment", "Comment", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sf_payflag", "Allocation Payflag", "Allocation Payflag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sf_remove", "Remove Transactions", "Remove Transactions", FieldDataTypes.LongInteger));
            // The before and after balance columns are Decimal, while the creation time sq_crtime
            // is held as Text rather than Date, unlike sq_crdate.
            _fields.Add(new DataDictionaryAssistantField("sf_snbal1", "Customer Balance (Before)", "Customer Balance (Before)", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("sf_snbal2", "Customer Balance (After)", "Customer Balance (After)", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
        #endregion
    }
}
