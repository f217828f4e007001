/*
 * Describes the zwximt table to the data dictionary through IDataDictionaryTable, with a constant
 * name, caption, module strings and availability flags, plus a column list and a set of joins. The
 * owning database is fixed when the object is constructed. Joins are pushed in afterwards through
 * AddJoin, so the join queries reflect only what has been added so far. Columns are not built
 * until Fields is first read, and that list is then kept for the object's lifetime.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZwximtTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once and every
		/// later read reuses it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whichever side this table is on; ParentJoins and
        /// ChildJoins filter it on demand.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ZwximtTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view matches it.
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
        /// Returns the live list, so joins added later show up through a collection obtained
        /// earlier, unlike the snapshots from ParentJoins and ChildJoins.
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
                return "System";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "Y";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "PWX Changed Tables";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "zwximt";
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

        /// <summary>
        /// Unlike the other members, this is public rather than an explicit interface
        /// implementation, so it can be read without casting to IDataDictionaryTable.
        /// </summary>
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
		        // Selects joins where this table is the child, compared by reference. ToList takes
		        // a snapshot, so later AddJoin calls don't change a collection already returned. A
		        // join that names neither side as this table appears in neither this view nor
		        // ChildJoins.
		        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		    }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
		    get
		    {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
		    }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Columns are added in alphabetical order of name, and each field's two description
            // strings are identical.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            // The creation time is typed as a string, not as a date like sq_crdate.
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("zt_keyfld", "Opera 3 Table Key Field", "Opera 3 Table Key Field", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("zt_keyval", "Opera 3 Key Field Value", "Opera 3 Key Field Value", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("zt_o3table", "Opera 3 Table Name", "Opera 3 Table Name", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("zt_pwxcrid", "PWX Change Request ID", "PWX Change Request ID", FieldDataTypes.String));
        }

    }
}
