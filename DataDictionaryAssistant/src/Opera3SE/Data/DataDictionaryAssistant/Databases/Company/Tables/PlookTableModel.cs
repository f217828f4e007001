/*
 * Describes the plook table to the data dictionary: fixed metadata, a column list built on first
 * request, and joins that the owning code registers through AddJoin. The constructor records the
 * parent database, and AddJoin appends to one join list. The ParentJoins and ChildJoins views
 * filter that list by which side of each join this instance sits on.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PlookTableModel : IDataDictionaryTable
    {
        #region Private Members
        #region Fields
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        #endregion

        #region Validation rules
        #endregion

        #region Table joins
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        private IDataDictionaryDatabase _database = null;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor. Creates a new plook type data dictionary table
        /// </summary>
        /// <param name="parentDatabase">The database this table belongs to</param>
        internal PlookTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a join to this table
        /// </summary>
        /// <param name="join">The join to add</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate or null check, so a join added twice appears twice in Joins
            // and in whichever of ParentJoins or ChildJoins it matches.
            _joins.Add(join);
        }
        #endregion
        #region Public Properties

        #region IDataDictionaryTable Members

        #region TABLE PROPETIES
        /// <summary>
        /// Explicit interface members like this one are reachable only through an
        /// IDataDictionaryTable reference, unlike Fields, which is public on the class.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the internal list itself, so joins added later through AddJoin show up in this
        /// collection too.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Lookups"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "plook"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        #endregion

        #region TABLE FIELDS
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps the cached list rather than copying it, so every call returns a
                // view over the same seven fields.
                return _fields.AsReadOnly();
            }
        }
        #endregion

        #region JOINS
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins where this instance is the child side; ToList takes a snapshot, so
            // joins added after the call do not appear in the returned collection.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion



        #endregion

        #endregion
        #region Private Methods
        /// <summary>
        /// Initialises the list of fields exposed by the table
        /// </summary>
        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name; each entry passes the column
            // name followed by two display strings, which are identical here.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("lk_code", "Code", "Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("lk_desc", "Description", "Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("lk_type", "Type", "Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));

        }
        #endregion
    }
}
