using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Data dictionary entry for the hdttrn table in the Personnel module. Field metadata is fixed
    /// in code, while joins are attached after construction by whoever builds the database model.
    /// </summary>
    public class HdttrnTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private readonly IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join touching this table, whichever side it is on; ParentJoins and
        /// ChildJoins filter this one list.
        /// </summary>
        private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        
        /// <summary>
        /// Internal so that only the owning database model in this assembly creates tables and
        /// wires their joins.
        /// </summary>
        internal HdttrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
            
            
        }
        
        
        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in
        /// Joins, ParentJoins or ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		
		
        
        /// <summary>
        ///  Gets the parent database of this table
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        ///  Gets a list of all the joins which have this table as either the parent or child table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the live list typed as read-only, so callers see joins added later
                // without re-reading the property.
                return _joins;
            }
        }
        
        /// <summary>
        /// Returns the module that this table is part of
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Personnel";
            }
        }

        /// <summary>
        /// Returns the short code for the module that this table is part of
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "H";
            }
        }
        
        /// <summary>
        /// Returns the caption for this table
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Discipline Records";
            }
        }

        /// <summary>
        /// The internal table name
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "hdttrn";
            }
        }
        
        /// <summary>
        /// True if this table can be used in XbaseReportLink
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
        
        /// <summary>
        /// True if this table can be used in Opera 3 SE User Reports (based on Reporting Services)
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// The complete list of fields in this table (including hidden system fields)
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields 
        {
            get
            {
                // Lazy build on first access; later reads reuse the same list rather than building
                // it again.
                if (this._fields == null) InitialiseFieldList();
                // Wraps the list so callers cannot add or remove fields through the returned
                // collection.
                return this._fields.AsReadOnly();
            }
        }

        /// <summary>
        /// The list of table joins which have this table as the child table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares by reference against this instance, so a join only counts when it holds
            // this exact table object as its child. ToList takes a snapshot, so later AddJoin
            // calls do not change a result already returned.
            get { return _joins.Where((j) => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The list of table joins which have this table as the parent table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Same reference test and snapshot as ParentJoins, applied to the parent side.
            get { return _joins.Where((j) => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Initialisation method to create the table's field list. This is done
        /// manually rather than automatically to allow finer control over the captions
        /// and under the covers data.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Fields are listed alphabetically by field name, so new entries should keep that
            // order. Each takes the field name, two captions and a data type.
            this._fields = new List<IDataDictionaryField>();
                            
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
                            
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_code", "Discipline Code", "Discipline Code", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_complet", "Completed", "Completed", FieldDataTypes.Logical));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_date", "Date", "Date", FieldDataTypes.Date));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_group", "Group Code", "Group Code", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_memo", "Extended Description", "Extended Description", FieldDataTypes.Memo));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_rdate", "Review Date", "Review Date", FieldDataTypes.Date));
                            
            _fields.Add(new DataDictionaryAssistantField("hp_ref", "Employee Reference", "Employee Reference", FieldDataTypes.String));
                            
            // The unique id is the only WideString field, while the other text fields use String.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.WideString));
                            
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
                            
            // Amendment and creation times are held as strings, separate from their Date fields.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
                            
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
                            
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
                    
        }
        
    }
    
    
}
