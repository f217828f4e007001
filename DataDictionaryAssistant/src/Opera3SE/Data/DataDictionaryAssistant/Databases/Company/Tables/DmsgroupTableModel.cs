/*
 * Describes the dmsgroup table to the data dictionary: a module, short code, caption, table name
 * and two availability flags, a field list and the joins that touch the table. The constructor
 * records the owning database, and AddJoin fills the join list afterwards. The Joins, ParentJoins
 * and ChildJoins views all read that one list, splitting it by which end of each join is this
 * instance. The 22 field entries are only built the first time Fields is read, and are cached from
 * then on.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    // This is the C# representation of the Dmsgroup table defined in the XRL
	public class DmsgroupTableModel : IDataDictionaryTable
	{
        #region Constructor
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and every
        /// later read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whichever end this table is on; it starts empty, so
        /// all three join views return empty collections until joins are added.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        // constructor
        internal DmsgroupTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or for whether the join references this table at
        /// all, so a join added twice appears twice in every join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion //Constructor

        #region Properties
        
        /// <summary>
        /// As an explicit interface member, this and every member below except Fields can be
        /// reached only through an IDataDictionaryTable reference, not through the class type.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database // the owning database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins // all the relations that use this table
        {
            // Hands back the live list rather than a copy, so joins added later become visible to
            // anyone already holding this collection.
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

        string IDataDictionaryTable.Caption // the 'friendly' description of the table
        {
            get { return "Groups"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmsgroup"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL // defines if this datafile is accessible in CES
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices // the table is available for direct browsing in Reporting Services
        {
            get { return true; }
        }


        /// <summary>
        /// Public, so unlike the other members it can be read on the class type as well as through
        /// the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if(_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list without copying it, so each read gets a new
                // wrapper over the same 22 entries.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins // all the JOINs that relate back to a parent record
        {
            // Compares by reference, so a join counts only when its ChildTable is this exact
            // instance. The result is a copied list, so joins added afterwards do not appear in a
            // collection already returned. A join with this table at both ends appears here and in
            // ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins // all the joins that relate descendant records
        {
            // Mirror of ParentJoins keyed on ParentTable; a join that names this table at neither
            // end shows up only in Joins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion //Properties

        #region Methods

        private void InitialiseFieldList()
        {
            // Each entry passes a lower-case name first, then two strings that are identical in
            // every entry here. Most entries simply repeat the name, and only datecreated,
            // datemodified, id and state get readable text. The order of the adds is the order
            // Fields exposes.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("changedon", "changedon", "changedon", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("contradd1", "contradd1", "contradd1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contradd2", "contradd2", "contradd2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contradd3", "contradd3", "contradd3", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contradd4", "contradd4", "contradd4", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contrdesc", "contrdesc", "contrdesc", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contrpcode", "contrpcode", "contrpcode", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contrsite1", "contrsite1", "contrsite1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contrsite2", "contrsite2", "contrsite2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("createdid", "createdid", "createdid", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("createdon", "createdon", "createdon", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("groupcode", "groupcode", "groupcode", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("groupdesc", "groupdesc", "groupdesc", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("groupnotes", "groupnotes", "groupnotes", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("ownerid", "ownerid", "ownerid", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("servarea", "servarea", "servarea", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sgroupid", "sgroupid", "sgroupid", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }
        #endregion //Methods

    
	}
}
