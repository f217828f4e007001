/*
 * Describes the Purchase Ledger "pview" table to the data dictionary: fixed module, caption and
 * table-name strings, flags that keep it out of XRL and Reporting Services, and a list of 14
 * column descriptions built on first use. The parent database is given at construction, and joins
 * are added later through AddJoin. ParentJoins and ChildJoins are filtered from that one join list
 * each time they are read.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PviewTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions; ParentJoins and ChildJoins tell them apart by which end
        /// of the join refers to this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list, not a copy, so joins added later through AddJoin also appear
            // in a collection obtained earlier.
            get { return _joins; }
        }

        internal PviewTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Duplicates are not checked, so a join added twice is reported twice. A join whose ends
        /// are both other tables shows in Joins but in neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        string IDataDictionaryTable.Module
        {
            get
            {
                return "Purchase Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "P";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Purchase View";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "pview";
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
                if (_fields == null)
                    InitialiseFieldList();

                // Each read wraps the same cached list in a new read-only view, so callers cannot
                // add or remove fields.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child end, compared by reference.
                // ToList takes a snapshot, so a collection already returned does not change after
                // a later AddJoin.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins in which this table is the parent end.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Adds 14 columns in alphabetical order of column name; each takes the column name,
            // two texts and a data type.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("pv_code", "View Code", "View Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_default", "Default View", "Default View", FieldDataTypes.YesNo));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl1", "Level 1 View", "Level 1 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl2", "Level 2 View", "Level 2 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl3", "Level 3 View", "Level 3 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl4", "Level 4 View", "Level 4 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl5", "Level 5 View", "Level 5 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_lvl6", "Level 6 View", "Level 6 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_name", "View Name", "View Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pv_sysview", "System View", "System View", FieldDataTypes.YesNo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));

        }
    }
}
