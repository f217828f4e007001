/*
 * Exposes the data-dictionary description of one table: fixed module, caption, name and
 * availability flags, a 14-entry field list and a set of joins. Fields are created lazily on the
 * first Fields read and reused afterwards. The enclosing database registers joins through AddJoin.
 * ParentJoins and ChildJoins are recomputed on every read by filtering that shared list on the
 * ChildTable or ParentTable side, so they reflect every join added up to that moment.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmhewprTableModel : IDataDictionaryTable
    {
        #region Fields.

        /// <summary>
        /// Built once by InitialiseFieldList; null means no read of Fields has happened yet.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, and only AddJoin appends to it, in call order.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Methods.

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";

        string IDataDictionaryTable.Caption => "CRM Working Pattern";

        string IDataDictionaryTable.TableName => "dmhewpr";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Stores the parent without a null check, and Database returns it unchanged, so a null
        /// passed here surfaces as a null Database.
        /// </summary>
        internal DmhewprTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase; 
        }

        #endregion

        #region Properties.

        /// <summary>
        /// return fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Populates the cache on the first call only. AsReadOnly wraps the cached list
                // without copying it, so every caller sees the same entries.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Compares each join's ParentTable with this instance by reference and copies the matches.
        /// A join that names neither side of this table stays visible only through Joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region  Methods

        /// <summary>
        /// Appends without checking for duplicates or null, so the caller must pass each join once
        /// and non-null.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("contid", "Contact ID", "Contact ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hw_code", "Working Pattern Code", "Working Pattern Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hw_date", "Start Date", "Start Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hw_memo", "Notes", "Notes", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Amended", "Date Amended", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Amended", "Time Amended", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amended By", "Amended By", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            // The only entry here whose second and third arguments differ.
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Created By ID", "Created By", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        #endregion  
    }
}
