/*
 * Supplies data dictionary metadata for the dmimplock table in the Service Management module:
 * constant names and flags, five field definitions created lazily, and a join list that the owning
 * code fills through AddJoin. Every member except Fields is implemented explicitly, so those
 * members are only reachable through an IDataDictionaryTable reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmimplockTableModel : IDataDictionaryTable
    {
        List<IDataDictionaryField> _fields;
		
		IDataDictionaryDatabase _database = null;
		
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the model and tie it to its database.
        /// </summary>
        internal DmimplockTableModel( IDataDictionaryDatabase parentDatabase )
        {
            _database = parentDatabase;
        }

        internal void AddJoin( IDataDictionaryJoin join )
        {
            _joins.Add( join );
        }
		
		IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
		
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
		    get { return _joins; }
		}
        
		string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

		string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

		string IDataDictionaryTable.Caption
        {
            get { return "Importer Lock Table"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmimplock"; }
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
                // The first read builds the list. Every later read wraps that same list in a new
                // read-only view, so callers cannot add or remove fields.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }
		
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Selects joins where this instance is the ParentTable. A join that names this table
			// on both ends appears both here and in ParentJoins.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime ));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime ));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoGuid ));
            _fields.Add(new DataDictionaryAssistantField("importtype", "Import Type", "Import Type", FieldDataTypes.String ));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary ));
        }
    }
}
