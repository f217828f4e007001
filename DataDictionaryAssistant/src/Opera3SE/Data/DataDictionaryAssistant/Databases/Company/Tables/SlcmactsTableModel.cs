/*
 * Describes the "slcmacts" table of the Sales Ledger module for a data dictionary. Fixed metadata
 * such as module, short code, caption and availability flags comes from constant getters, while
 * joins and fields are kept in lists. The owning database is supplied at construction. Joins
 * collected by AddJoin are exposed whole through Joins, and are also split into ParentJoins and
 * ChildJoins by which side of each join this instance sits on. The field list is built lazily on
 * the first read of Fields, and one field gets its shortlist of allowed codes from a helper.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SlcmactsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList fills it once and every later
        /// read reuses the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        #region Constructor
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Initialised at declaration so AddJoin and the join properties work before any join
        /// exists; with no joins added, all three join collections come back empty.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Internal, so only code in this assembly creates the table; the database passed here is
        /// stored and returned unchanged by Database.
        /// </summary>
        internal SlcmactsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }
        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
        /// and in ParentJoins or ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }
        #endregion
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return this._database;
            }
        }
        #region Joins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the list itself typed as read-only, so joins added later through AddJoin
                // are visible through a reference already handed out.
                return this._joins;
            }
        }
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Ledger";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "CM Diary Actions";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "slcmacts";
            }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region Fields
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check is what limits the build to the first access; without it every
                // read would rebuild the list from scratch.
                if (this._fields == null) this.InitialiseFieldList();
                // AsReadOnly wraps the list so callers cannot add or remove fields through this
                // property.
                return this._fields.AsReadOnly();
            }
        }
        #endregion
        #region Attaching Joins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Parent joins are the ones where this table is the child. Matching is by
                // reference, so only joins built with this exact instance count. A new list is
                // made on each call.
                return this._joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: a join whose ParentTable is this instance is one where
                // this table is the parent. A join naming this table on both sides appears in both
                // collections.
                return this._joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion
        /// <summary>
        /// Fields are added in alphabetical order of column name, and that order is the order
        /// Fields exposes. Each entry passes the column name, two captions that are identical here,
        /// and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new System.Collections.Generic.List<IDataDictionaryField>();
            
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "ID", "ID", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("sm_actdate", "Act. Date", "Act. Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sm_action", "Action", "Action", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_alarm", "Alarm Indicator", "Alarm Indicator", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("sm_allday", "All Day", "All Day", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("sm_complt", "Completed Status", "Completed Status", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("sm_contcid", "Cont. ID", "Cont. ID", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("sm_customr", "Customer", "Customer", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_docid", "Doc. ID", "Doc. ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_docno", "Document Number", "Document Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_email", "E-mail Address", "E-mail Address", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_endtime", "Ended", "Ended", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_follid", "Follow-up Not. ID", "Follow-up Not. ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_fudate", "Follow Up Date", "Follow Up Date", FieldDataTypes.Date));
            // The captions pair this integer with sm_fuunit, whose shortlist gives the unit the
            // number is counted in.
            _fields.Add(new DataDictionaryAssistantField("sm_fuexpy", "Expiry time", "Expiry time", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sm_futime", "Follow-up time", "Follow-up time", FieldDataTypes.String));
            // Built through a helper rather than inline because this field needs shortlist values
            // attached before it is added to the list.
            _fields.Add(this.Field_sm_fuunit());
            _fields.Add(new DataDictionaryAssistantField("sm_notes", "Action Notes", "Action Notes", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sm_notifid", "Not. ID", "Not. ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_outcome", "Outcome", "Outcome", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_promamt", "Prom. Amt.", "Prom. Amt.", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sm_promcur", "Currency Code", "Currency Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_promdec", "Decimal Places", "Decimal Places", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sm_promdte", "Prom. Date", "Prom. Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sm_promfvl", "Foreign Value", "Foreign Value", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sm_sttime", "Started", "Started", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sm_user", "Assignee", "Assignee", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Created On", "Created On", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Created At", "Created At", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Created By", "Created By", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }
        
        /// <summary>
        /// Creates the sm_fuunit string field and attaches four code and caption pairs, which are
        /// kept in the order they are added here.
        /// </summary>
        private DataDictionaryAssistantField Field_sm_fuunit()
        {
            DataDictionaryAssistantField d = new DataDictionaryAssistantField("sm_fuunit", "Units of expiry time", "Units of expiry time", FieldDataTypes.String);
            d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Seconds", "Seconds", "Seconds"));
            // The single-letter codes D, H and M map to days, hours and minutes. Each caption is
            // passed three times, in the same way as the two captions of a field.
            d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Days", "Days", "Days"));
            d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Hours", "Hours", "Hours"));
            d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Minutes", "Minutes", "Minutes"));
            return d;
        }
    }
}
