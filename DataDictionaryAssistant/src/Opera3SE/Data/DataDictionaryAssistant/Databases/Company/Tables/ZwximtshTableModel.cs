/*
 * Describes the zwximtsh table to the data dictionary in the same shape as the other table models,
 * with constant name, caption and module strings and both availability flags false. It also holds
 * a lazily built column list and a join list filled from outside. The owning database is set once
 * by the internal constructor, so the object is created and its joins wired from within the
 * assembly.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZwximtshTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList then builds it once for all later
		/// reads.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ZwximtshTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checks. The filtered join views later pick out, by reference, the joins
        /// that actually name this table.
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

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
           get
           {
                // Returns the live list, so joins added after this call are still visible through
                // the returned collection.
                return _joins;
           }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Web Xchange";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "\\";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Tsheet Paymnt/Deduct";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "zwximtsh";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
		    get
		    {
			    if (_fields == null ) InitialiseFieldList();

				return _fields.AsReadOnly();
		    }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
		    get
		    {
		        // Selects joins where this table is the child. The result is a copied snapshot
		        // that later AddJoin calls won't alter.
		        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		    }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
		    get
		    {
                // Selects joins where this table is the parent, with the same reference comparison
                // and snapshot as ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
		    }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Columns are listed alphabetically by name, with identical text in both description
            // strings of each field.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            // zs_eeid is a Long, the same data type as the id column.
            _fields.Add(new DataDictionaryAssistantField("zs_eeid", "PWX Timesheet Employee ID", "PWX Timesheet Employee ID", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("zs_hours", "Hours", "Hours", FieldDataTypes.Float));
            // This is a plain string column with no shortlist of allowed values attached, unlike
            // ze_status in zwximtse.
            _fields.Add(new DataDictionaryAssistantField("zs_payded", "Payment/Deduction", "Payment/Deduction", FieldDataTypes.String));
        }
    }
}
