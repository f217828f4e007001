using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.System.Tables.SeqfavesTableModel
    /// System / seqfaves
    /// Provides information about table SeqfavesTable
    /// Return hardcoded data used in extracting and describing some of the more common System schema tables
    /// @description Provides information about table SeqfavesTable
    /// </summary>
    public class SeqfavesTableModel : IDataDictionaryTable
    {
        #region Instance Members
        #region Private
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion
        #region Constructor
        /// <summary>
        /// Internal constructor - force controlled creation of instances
        /// </summary>
        internal SeqfavesTableModel(IDataDictionaryDatabase parentDatabase)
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
            // "Y" is the short code paired with the "System" module name.
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "User favourites"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "seqfaves"; }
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
            // Fields are added in alphabetical order of column name, and consumers see them in
            // that order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Datetime));
            _fields.Add(new DataDictionaryAssistantField("fav_caption","Caption to use in favourites","Caption to use in favourites",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("fav_command","Command ID / EXE","Command ID / EXE",FieldDataTypes.Char));
            // fav_gord and fav_iord are integers that give the group order and the item order
            // within a group.
            _fields.Add(new DataDictionaryAssistantField("fav_gord","Group Order","Group Order",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("fav_group","Favourites group ID","Favourites group ID",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("fav_image","Path to image file","Path to image file",FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("fav_iord","Item Order","Item Order",FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("fav_user","User ID","User ID",FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("sysid","System ID","System ID",FieldDataTypes.Char));
        }
        #endregion
    }
}
