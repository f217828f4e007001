/*
 * Describes the table-changes table to the data dictionary in the same shape: a fixed module,
 * caption and name, thirteen field descriptors created on the first read of Fields, and a join
 * list filled through the internal AddJoin. The parent and child join views are filtered copies of
 * that list, chosen by whether a join's child or parent side is this exact instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmchangesTableModel : IDataDictionaryTable
    {
        List<IDataDictionaryField> _fields;
        
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds the joins where this table is on either side; ParentJoins and ChildJoins take
        /// their results from it.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmchangesTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;            
        }

        /// <summary>
        /// Each call appends without checking for null or duplicates.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the underlying list itself, so later additions show through it.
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
            get { return "Table Changes"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmchanges"; }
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
                // A null list means it has not been built yet. The first read creates all thirteen
                // descriptors, and later reads return the same list wrapped read-only.
                if (_fields == null)
                    InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Picks the joins whose child side is this object, compared by reference. A fresh
                // list is returned each time, so later AddJoin calls do not change a collection
                // already handed out.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins: it takes the joins where this object is the parent and
                // copies them into a new read-only list on each call.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The order of the Add calls sets the order Fields returns. Each entry passes the column
        /// name, the same text twice for its two labels, and a data type.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();					    
			 
			_fields.Add(new DataDictionaryAssistantField("applied", "Change Applied", "Change Applied", FieldDataTypes.logical));
			 
			_fields.Add(new DataDictionaryAssistantField("cancelled", "Change Cancelled", "Change Cancelled", FieldDataTypes.logical));
			 
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("fieldname", "Field Name", "Field Name", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.integer));
			 
			_fields.Add(new DataDictionaryAssistantField("newvalue", "New Value", "New Value", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("oldvalue", "Old Value", "Old Value", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("primarykey", "Primary Key Value", "Primary Key Value", FieldDataTypes.integer));
			 
			_fields.Add(new DataDictionaryAssistantField("sessionid", "Session Id", "Session Id", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.state));
			 
			_fields.Add(new DataDictionaryAssistantField("tablename", "Table Name", "Table Name", FieldDataTypes.text));
			 
			// timestamp is declared as a blob, unlike the date-typed datecreated and datemodified
			// columns.
			_fields.Add(new DataDictionaryAssistantField("timestamp", "Time Stamp", "Time Stamp", FieldDataTypes.blob));
			
		} // InitialiseFieldList

    }
}
