/*
 * Describes one company-database table to a data dictionary. It holds fixed metadata (module,
 * caption, table name and availability flags), a field list that is built lazily, and a join list
 * that is filled after construction. The owning database passes itself to the constructor, and
 * joins arrive later through AddJoin. ParentJoins and ChildJoins filter that one join list by
 * which side of each join refers to this instance. Fields are created on the first read of Fields
 * and reused on later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
    {
    public class JclineTableModel : IDataDictionaryTable
    {
        #region Constructor

        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList replaces it with the
        /// populated list.
        /// </summary>
        List<IDataDictionaryField> _fields = null;

        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side this table is on. Joins
        /// exposes it whole, while ParentJoins and ChildJoins filter it.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The reference is stored without a null check and is handed back unchanged by Database.
        /// </summary>
        internal JclineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so registering the same join twice makes it appear twice in
        /// Joins and in whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion (Constructor)

        #region IDataDictionaryTable


        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // The list object itself is returned, so joins added later through AddJoin also
                // show up in a collection obtained earlier.
                return _joins;

            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Job Costing";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "J";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Job Detail";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "jcline";
            }
        }

        /// <summary>
        /// Both availability flags are fixed at true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL{ get{return true;}}

        bool IDataDictionaryTable.IsAvailableInReportingServices{ get{return true;}}

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list and later reads reuse it. Each read still wraps
                // that same list in a new read-only view.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins whose child side is this very instance, compared by reference. The
        /// result is a snapshot copied at each access, so unlike Joins it does not reflect AddJoin
        /// calls made after it was taken.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirror of ParentJoins: keeps the joins where this instance is the parent, also as a
        /// fresh snapshot on each access.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region Private Methods

        /// <summary>
        /// The order of the Add calls sets the order of Fields, which here is alphabetical by
        /// column name. Each entry gives the column name, two text labels (identical here) and a
        /// FieldDataTypes value.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.ID));
            _fields.Add(new DataDictionaryAssistantField("jd_ccode", "Cost Code", "Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_comitval", "Commitment Value", "Commitment Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_cstbg", "Budget Cost", "Budget Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_cstdoc", "Job", "Job", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_cstrv", "Rev. Budget Cost", "Rev. Budget Cost", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_cstunit", "Cost/Unit", "Cost/Unit", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_desc", "Description", "Description", FieldDataTypes.String));
            // The line number is typed as String, so any ordering on it follows text rules; for
            // example, "10" sorts before "9".
            _fields.Add(new DataDictionaryAssistantField("jd_line", "Line Number", "Line Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_phase", "Phase", "Phase", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_profile", "Framework", "Framework", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_profqty", "Framework Quantity", "Framework Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_qty", "Quantity", "Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_qtybg", "Budget Qty", "Budget Qty", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_qtyrv", "Rev. Budget Qty", "Rev. Budget Qty", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_stref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jd_valbg", "Budget Value", "Budget Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_valrv", "Rev. Budget Value", "Rev. Budget Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_value", "Value", "Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jd_wipr", "Work In Progress", "Work In Progress", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            // The amendment and creation times are held as strings alongside separate Date
            // columns, so date and time arrive as two fields.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // State is exposed as Binary, the only field of that type in this table.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        #endregion Private Methods
    }
}
