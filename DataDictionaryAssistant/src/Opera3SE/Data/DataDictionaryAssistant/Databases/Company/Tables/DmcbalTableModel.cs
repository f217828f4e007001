/*
 * Describes one table to the data dictionary through IDataDictionaryTable: a fixed module, caption
 * and table name, a field list built on the first read of Fields, and a join list that other code
 * fills through AddJoin. ParentJoins and ChildJoins split that one list by which side of each join
 * is this instance, so a join shows up in them only once it has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so callers reach them only through an
    /// IDataDictionaryTable reference; Fields is the one public member.
    /// </summary>
    public class DmcbalTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it once.
        /// </summary>
        List<IDataDictionaryField> _fields;
        
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join that touches this table, on either the parent or the child side.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates instances and
        /// supplies the owning database.
        /// </summary>
        internal DmcbalTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;            
        }

        /// <summary>
        /// Appends with no duplicate or null check, so adding the same join twice lists it twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later through AddJoin appear in
        /// it.
        /// </summary>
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
            get { return "Contract Balances"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmcbal"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

		/// <summary>
		/// The first read builds the fifteen field descriptors and later reads reuse them; each
		/// call wraps the same list read-only.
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

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Compares by reference to keep only the joins where this table is the child. A
                // new list is built on each call, so a result does not pick up joins added after
                // it was returned.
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

        /// <summary>
        /// Each field gets its column name, the same text for both labels, and a data type; the
        /// order of the Add calls is the order Fields returns.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();					    
			 
			_fields.Add(new DataDictionaryAssistantField("baltype", "Balance Type", "Balance Type", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("callcount", "Free Call Count", "Free Call Count", FieldDataTypes.number));
			 
			_fields.Add(new DataDictionaryAssistantField("cnotes", "Notes", "Notes", FieldDataTypes.memo));
			 
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("enddate", "End Date", "End Date", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("hourcount", "Free Hour Count", "Free Hour Count", FieldDataTypes.number));
			 
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.integer));
			 
			_fields.Add(new DataDictionaryAssistantField("poval", "Purchase Order Value", "Purchase Order Value", FieldDataTypes.number));
			 
			_fields.Add(new DataDictionaryAssistantField("reference", "Customer Reference", "Customer Reference", FieldDataTypes.text));
			 
			_fields.Add(new DataDictionaryAssistantField("resetbal", "Reset Balance At End Date", "Reset Balance At End Date", FieldDataTypes.logical));
			 
			_fields.Add(new DataDictionaryAssistantField("roundmins", "Minutes To Round To", "Minutes To Round To", FieldDataTypes.number));
			 
			_fields.Add(new DataDictionaryAssistantField("servid", "Contract ID", "Contract ID", FieldDataTypes.integer));
			 
			_fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.date));
			 
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.state));
			
		} // InitialiseFieldList

    }
}
