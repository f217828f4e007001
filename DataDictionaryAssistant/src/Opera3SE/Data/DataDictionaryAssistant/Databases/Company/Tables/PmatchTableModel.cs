/*
 * Describes the pmatch table to the data dictionary; its columns pair an order reference and line
 * with a PIR invoice reference and line, plus a matched quantity and a posted flag. The metadata
 * values are fixed, and the column list is built lazily on the first read of Fields. Joins added
 * through AddJoin go into one list. Joins exposes that list directly, while ParentJoins and
 * ChildJoins filter it by this instance's role in each join.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PmatchTableModel : IDataDictionaryTable
    {
        #region Private Members
        #region Fields
        private List<IDataDictionaryField> _fields;
        #endregion

        #region Validation rules
        #endregion

        #region Table joins
        /// <summary>
        /// Shared by Joins, ParentJoins and ChildJoins, and written only by AddJoin. It starts
        /// empty, so those views return empty collections until joins are registered.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Set once by the constructor with no null check, so a null parent database is passed
        /// straight through by Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor. Creates a new pmatch type data dictionary table
        /// </summary>
        /// <param name="parentDatabase">The database this table belongs to</param>
        internal PmatchTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a join to this table
        /// </summary>
        /// <param name="join">The join to add</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion
        #region Public Properties

        #region IDataDictionaryTable Members

        #region TABLE PROPETIES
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
            get { return "Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "PIR Match Table"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "pmatch"; }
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
                // The null check is the only guard, so InitialiseFieldList runs on the first read
                // and is not called again once the list exists.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        #endregion

        #region JOINS
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: keeps the joins where this instance is the parent. A join
            // whose ParentTable and ChildTable are both this instance appears in both views.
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
            // Thirteen columns, in alphabetical order of column name. The second and third
            // arguments of each entry carry the same display text.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            // The order and PIR line numbers and the matched quantity are integers, while both
            // references are character fields.
            _fields.Add(new DataDictionaryAssistantField("pm_dcline", "Order Line No.", "Order Line No.", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("pm_dcref", "Order Reference", "Order Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("pm_plline", "PIR Line Number", "PIR Line Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("pm_plref", "PIR Invoice Ref.", "PIR Invoice Ref.", FieldDataTypes.Character));
            // pm_posted is the table's one logical column.
            _fields.Add(new DataDictionaryAssistantField("pm_posted", "Posted To PL", "Posted To PL", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("pm_qty", "Matched Quantity", "Matched Quantity", FieldDataTypes.Integer));
            // The sq_ columns record creation date, time and user separately from datecreated; the
            // time is held as character data, not as a date.
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));
            // state is the only blob column and, as in plook, is listed last.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }
        #endregion
    }
}
