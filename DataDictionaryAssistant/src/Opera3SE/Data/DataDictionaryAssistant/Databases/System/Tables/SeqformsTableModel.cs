using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.System.Tables.SeqformsTableModel
    /// System / seqforms
    /// Provides information about table SeqformsTable
    /// Return hardcoded data used in extracting and describing some of the more common System schema tables
    /// @description Provides information about table SeqformsTable
    /// </summary>
    public class SeqformsTableModel : IDataDictionaryTable
    {
        #region Instance Members
        #region Private
        /// <summary>
        /// Built on the first read of Fields and kept for later reads, so the field list is only
        /// ever created once per instance.
        /// </summary>
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion
        #region Constructor
        /// <summary>
        /// Internal constructor - force controlled creation of instances
        /// </summary>
        internal SeqformsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored exactly as passed, with no null check, so the Database property returns
            // whatever the creator supplied.
            _database = parentDatabase;
        }
        /// <summary>
        /// Internal method to add a join definition against this table
        /// Default joins are added by the framework, and further joins can be attached by custom assemblies
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Duplicates are not filtered, so adding the same join twice makes it appear twice in
            // Joins and in the parent and child lists.
            _joins.Add(join);
        }
        #endregion
        #endregion
        #region Interface Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the list itself rather than a copy, so joins added later through AddJoin
            // show up in collections callers already hold.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            // The caption differs from the table name "seqforms", so generated reports show
            // "Persistence info" rather than the table name.
            get { return "Persistence info"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "seqforms"; }
        }


        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                // This table is reported as unavailable to both XRL and Reporting Services.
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
        /// TABLE FIELDS
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is filled only when first asked for; AsReadOnly wraps that same list
                // rather than copying it.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Pull out all parent joins that show this object instance as the child table (i.e. show it's a parent relationship)
                return this._joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Pull out all child joins that show this object instance as the parent table (i.e. show it's a child relationship)
                return this._joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly();
            }
        }

        #endregion
        #region Private Methods
        private void InitialiseFieldList()
        {
            // Fields are added in alphabetical order of column name, so per_top sits between
            // per_resourceid and per_user rather than next to per_left.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.Identity));
            // lastused is the only Timestamp field here, while datecreated and datemodified use
            // Datetime.
            _fields.Add(new DataDictionaryAssistantField("lastused","Datetime resource last used","Datetime resource last used",FieldDataTypes.Timestamp));
            _fields.Add(new DataDictionaryAssistantField("per_cargo","Misc information","Misc information",FieldDataTypes.Memo));
            // The position and size fields are plain integers. per_dockpos applies to toolbars,
            // according to its caption.
            _fields.Add(new DataDictionaryAssistantField("per_dockpos","Dock position (for toolbars)","Dock position (for toolbars)",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("per_height","Item height","Item height",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("per_left","Item X pos","Item X pos",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("per_resourceid","Resource ID","Resource ID",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("per_top","Item Y pos","Item Y pos",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("per_user","User ID","User ID",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("per_width","Item width","Item width",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("sysid","System ID","System ID",FieldDataTypes.Char));
        }
        #endregion
    }
}
