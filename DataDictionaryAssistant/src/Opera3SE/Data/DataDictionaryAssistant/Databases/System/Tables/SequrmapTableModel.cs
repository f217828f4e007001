using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Table Model containing Metadata about the sequrmap table in the System Database
    /// </summary>
    public class SequrmapTableModel : IDataDictionaryTable
    {
        #region Attributes

        /// <summary>
        /// Base TableMap containing all tables for this database
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Fields for the table
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The joins for this table
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Instantiates the model and attaches it to the parent TableMap
        /// </summary>
        /// <param name="parentDatabase">TableMap that the Table model is attached to</param>
        internal SequrmapTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a read only list of fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // The list is built on the first read and reused after that. Callers get a
                // read-only view that cannot add or remove fields.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// The database
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// A collection of Joins
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list, so joins registered later are visible through this
            // collection.
            get { return _joins; }
        }

        /// <summary>
        /// Returns the module of this table (e.g. Sales or Purchase)
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        /// <summary>
        /// Returns the module short code for this table (e.g. L for Sales or P for Purchase)
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        /// <summary>
        /// Returns the caption of this table
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "System User Role Map"; }
        }

        /// <summary>
        /// Returns the name of this table (e.g. Cust)
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "sequrmap"; }
        }

        /// <summary>
        /// Returns whether this table is available for the design of Extensible Reports
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both report flags are false, so this user-to-role map is left out of Extensible
            // Report and Reporting Services design.
            get { return false; }
        }

        /// <summary>
        /// Returns whether this table is available for the design of Reports in Reporting Services
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a list of tables that this table joins from
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Reference match against this instance. ToList returns a snapshot that later
                // AddJoin calls do not change.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Returns a list of tables that join from this table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A join that names this table as both parent and child is returned here and by
                // ParentJoins.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Registers a join with the parent
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // No duplicate or null check is made, so a repeated join is listed twice.
            this._joins.Add(join);
        }

        /// <summary>
        /// Add fields to the collection
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateOnly));

            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateOnly));

            // Same column name as the id in the preferences table, but this one carries the
            // shorter caption "Id".
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));

            // Together with userid this forms the map, one row per user and role pairing. The role
            // is stored by name, not by a numeric key.
            this._fields.Add(new DataDictionaryAssistantField("rolename", "Role Name", "Role Name", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));

            // The user is held as a bare integer. No join to a user table is declared here, so any
            // link comes only from AddJoin calls.
            this._fields.Add(new DataDictionaryAssistantField("userid", "User ID", "User ID", FieldDataTypes.Integer));
            
        }

        #endregion Methods
    }
}
