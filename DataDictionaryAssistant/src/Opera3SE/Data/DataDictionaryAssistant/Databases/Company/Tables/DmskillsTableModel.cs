/*
 * Describes the dmskills table to the data dictionary in the same shape as the dmsgroup model:
 * fixed module, caption, table name and flags, plus a lazily built field list and a join list
 * filled through AddJoin. Its six fields are built on the first read of Fields and cached
 * afterwards. ParentJoins and ChildJoins filter the shared join list by whether this instance is
 * the child or the parent end.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    // This is the C# representation of the Dmskills table defined in the XRL
	public class DmskillsTableModel : IDataDictionaryTable
	{
        #region Constructor
        private List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Empty until AddJoin is called, so every join view returns nothing before that.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        // constructor
        internal DmskillsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate or membership check is made, so the caller decides which joins belong here.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion //Constructor

        #region Properties
        
        IDataDictionaryDatabase IDataDictionaryTable.Database // the owning database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins // all the relations that use this table
        {
            // Returns the live list, so later AddJoin calls show through an already returned
            // collection.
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
            get { return "Skill Groups"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmskills"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL // defines if this datafile is accessible in CES
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices // the table is available for direct browsing in Reporting Services
        {
            get { return true; }
        }


        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built once, on first access, and never rebuilt.
                if(_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins // all the JOINs that relate back to a parent record
        {
            // Matches by reference on ChildTable and copies the result, so later joins are missing
            // from a collection already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins // all the joins that relate descendant records
        {
            // A self-join, with this instance at both ends, appears both here and in ParentJoins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion //Properties

        #region Methods

        private void InitialiseFieldList()
        {
            // Six entries in the order Fields exposes them; here every entry's two display strings
            // are readable text rather than a repeat of the lower-case name.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }
        #endregion //Methods

    
	}
}
