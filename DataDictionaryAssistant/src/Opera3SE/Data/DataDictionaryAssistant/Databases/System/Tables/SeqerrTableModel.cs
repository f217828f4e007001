using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.System.Tables.SeqerrTableModel
    /// System / seqerr
    /// Provides information about table SeqerrTable
    /// Return hardcoded data used in extracting and describing some of the more common System schema tables
    /// @description Provides information about table SeqerrTable
    /// </summary>
    public class SeqerrTableModel : IDataDictionaryTable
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
        internal SeqerrTableModel(IDataDictionaryDatabase parentDatabase)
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
            // This table gives an empty module name and short code, unlike the other System
            // tables, which report "System" and "Y".
            get { return ""; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return ""; }
        }

        string IDataDictionaryTable.Caption
        {
            // The caption repeats the physical table name because this table has no friendlier
            // caption.
            get { return "seqerr"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "seqerr"; }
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
            // Fields are added in alphabetical order of column name, and consumers see them in
            // that order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("errkey","Errkey","Errkey",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("errmsg","Errmsg","Errmsg",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Binary));
        }
        #endregion
    }
}
