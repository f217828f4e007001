/*
 * Describes the ppurch table to the data dictionary in the same shape as PprflsTableModel. It has
 * a fixed name, caption and module, nine fields created on first read of Fields, and joins
 * supplied after construction through AddJoin. The one joins list backs the Joins, ParentJoins and
 * ChildJoins views, which differ only in how they filter it against this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PpurchTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields; InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal PpurchTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate or null check is made here, so whatever is added is returned by Joins as it
        /// is.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                // A fresh read-only wrapper is made on each read, over the one list built earlier.
                return _fields.AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // The order of the Add calls below is the order callers see in Fields.
            _fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("pp_acode", "Supply Code", "Supply Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pp_adesc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pp_nominal", "NL Account", "NL Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pp_qtyind", "Qty Indicator", "Qty Indicator", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("pp_vatcode", "VAT Code", "VAT Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Unknown));

        }

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // The live list is returned, so it reflects joins added after the call.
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
            get { return "Supply Codes"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "ppurch"; }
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
                // Filters by reference to this instance and copies the matches, so the result
                // doesn't change if more joins are added later.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same as ParentJoins but matching the parent side. Joins naming this table on
                // neither side appear only in Joins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
    }
}
