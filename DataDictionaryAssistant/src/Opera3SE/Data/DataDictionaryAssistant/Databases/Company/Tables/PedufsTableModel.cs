/*
 * Describes the pedufs table to the data dictionary through fixed metadata (module, caption and
 * reporting availability), joins registered by the owning code, and a field list built on the
 * first read of Fields. ParentJoins and ChildJoins filter the single join list by which end of
 * each join is this table instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class PedufsTableModel : IDataDictionaryTable
    {
        #region Private Members


        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whether this table is its parent end or its child
        /// end.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        #endregion

        internal PedufsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate or null check, so adding the same join twice makes it appear
        /// twice in Joins and in the filtered views.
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
                // Returns the stored list itself with no copy, so joins added later through
                // AddJoin show up in an earlier result.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Reporter";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "R";
            }
        }

		string IDataDictionaryTable.Caption
        {
            get
            {
				return "Dashboard Filters E";
            }
        }

		string IDataDictionaryTable.TableName
        {
            get
            {
				return "pedufs";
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
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the cached list, so each read returns a new wrapper over the
                // same eight field objects.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Compares by reference: a join is a parent join here only when its ChildTable is
                // this exact instance. A fresh list is built on every read.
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
            // The order of the Add calls below sets the order of Fields; each field passes its
            // column name, the same label twice, and a data type.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("chart", "Chart", "Chart", FieldDataTypes.String)); 
            _fields.Add(new DataDictionaryAssistantField("choices", "Choices", "Choices", FieldDataTypes.Integer)); 
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date)); 
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date)); 
            _fields.Add(new DataDictionaryAssistantField("field", "Field", "Field", FieldDataTypes.String)); 
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Memo)); 
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Unknown)); 
            _fields.Add(new DataDictionaryAssistantField("user", "User", "User", FieldDataTypes.String)); 
        }
    }
}
