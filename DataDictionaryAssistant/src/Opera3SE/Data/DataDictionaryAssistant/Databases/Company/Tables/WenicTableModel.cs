/*
 * Describes one table to the data dictionary. Most of its metadata is fixed: the module, short
 * code, caption, table name and two availability flags. Its field definitions are built in a
 * private method the first time Fields is read and kept from then on. Its joins are added one at a
 * time through the internal AddJoin, and the parent and child join views are filtered from that
 * same list. Joins should be added before ParentJoins or ChildJoins are read, because those views
 * copy the list at the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Members of the interface are implemented explicitly, so callers reach them through
    /// IDataDictionaryTable, except Fields, which is public on the class as well.
    /// </summary>
    public class WenicTableModel : IDataDictionaryTable
    {
        #region Internal fields

        /// <summary>
        /// Stays null until the first read of Fields builds it; it is not rebuilt after that.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and returned unchanged by Database, with no null check.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and only grows, through AddJoin.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor and factories

        /// <summary>
        /// Internal, so only code in this assembly can create the table and tie it to its parent
        /// database.
        /// </summary>
        internal WenicTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Appends with no duplicate check and no check that this table is on either side of the
        /// join. A join naming neither side as this table shows in Joins but in neither ParentJoins
        /// nor ChildJoins, and one naming it on both sides shows in both.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Implement IDataDictionaryTable

        // Implement IDataDictionaryTable.Database
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        // Implement IDataDictionaryTable.Joins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands back the backing list itself, typed as a read-only collection, so joins added
            // later through AddJoin appear here without reading the property again.
            get { return _joins; }
        }

        // Implement IDataDictionaryTable.Module
        string IDataDictionaryTable.Module
        {
            // This value and the constants below are the same for every instance, whatever
            // database it belongs to.
            get { return "Payroll"; }
        }

        // Implement IDataDictionaryTable.ModuleShortCode
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        // Implement IDataDictionaryTable.Caption
        string IDataDictionaryTable.Caption
        {
            get { return "Payroll NICs"; }
        }

        // Implement IDataDictionaryTable.TableName
        string IDataDictionaryTable.TableName
        {
            get { return "wenic"; }
        }

        // Implement IDataDictionaryTable.IsAvailableInXRL
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true;  }
        }

        // Implement IDataDictionaryTable.IsAvailableInReportingServices
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        // Implement Fields
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the field list on the first read only; every later read returns a wrapper
                // over the same list instance.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly creates a new wrapper on each call, but it is a view over _fields
                // rather than a copy.
                return _fields.AsReadOnly();
            }
        }

        // Implement IDataDictionaryTable.ParentJoins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins where this table is the child, which are the joins that lead up
                // to its parents. The == on interface references compares identity. ToList takes a
                // snapshot, so a join added afterwards only appears on the next read.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        // Implement IDataDictionaryTable.ChildJoins
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The reverse of ParentJoins: keeps joins where this table is the parent,
                // snapshotted in the same way.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Replaces _fields with a new list, and the order of the Add calls is the order Fields
        /// returns. Each entry passes the column name, then the same display text twice, then its
        /// data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // These four columns come before the wc_ columns.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            // The only Guid column; state is the only Memo column.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique Id", "Unique Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
            // From here to wc_cuee, the labels mark carried-forward amounts. Most have a matching
            // wc_t column further down labelled Total or B/fwd, for example wc_ceee with wc_teee,
            // and wc_ceerebc with wc_teerebc.
            _fields.Add(new DataDictionaryAssistantField("wc_ceee", "Ern up to THR C/fwd", "Ern up to THR C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_ceerebc", "EE Calc'd Rebate C/fwd", "EE Calc'd Rebate C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_ceerebp", "EE Rebate Paid C/fwd", "EE Rebate Paid C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cerreb", "ER Rebate C/fwd", "ER Rebate C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_clee", "Ern up to LEL C/fwd", "Ern up to LEL C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cleee", "Ern up to UAP C/fwd", "Ern up to UAP C/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cnico", "C/fwd Contracted Out", "C/fwd Contracted Out", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cniee", "C/fwd Employee NI", "C/fwd Employee NI", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cnier", "C/fwd Employer NI", "C/fwd Employer NI", FieldDataTypes.Numeric));
            // The names do not follow one pattern across the pair: wc_cnioe here matches wc_tnicoe
            // in the totals group.
            _fields.Add(new DataDictionaryAssistantField("wc_cniern", "C/F NI'able Earnings", "C/F NI'able Earnings", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cnioe", "C/fwd C/O Earnings", "C/fwd C/O Earnings", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_cuee", "Ern up to UEL C/fwd", "Ern up to UEL C/fwd", FieldDataTypes.Numeric));
            // The only Logical column. The remaining wc_ columns are Character or Numeric.
            _fields.Add(new DataDictionaryAssistantField("wc_dirflg", "Director Flag", "Director Flag", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wc_group", "Payroll Group", "Payroll Group", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wc_nicde", "NI Code", "NI Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wc_pertype", "Period Type", "Period Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wc_pperiod", "Payroll Period", "Payroll Period", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wc_scon", "SCON Code", "SCON Code", FieldDataTypes.Character));
            // Totals and brought-forward values, matching the carried-forward group above by
            // suffix.
            _fields.Add(new DataDictionaryAssistantField("wc_teee", "Ern up to THR Total", "Ern up to THR Total", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_teerebc", "EE Calc'd Rebate B/fwd", "EE Calc'd Rebate B/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_teerebp", "EE Rebate Paid B/fwd", "EE Rebate Paid B/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_terreb", "ER Rebate B/fwd", "ER Rebate B/fwd", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tlee", "Ern up to LEL Total", "Ern up to LEL Total", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tleee", "Ern up to UAP Total", "Ern up to UAP Total", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tnico", "Total Contracted Out", "Total Contracted Out", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tnicoe", "Total C/O Earnings", "Total C/O Earnings", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tniee", "Total Employee NI", "Total Employee NI", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tnier", "Total Employer NI", "Total Employer NI", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tniern", "Tot NI'able Earnings", "Tot NI'able Earnings", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wc_tuee", "Ern up to UEL Total", "Ern up to UEL Total", FieldDataTypes.Numeric));
            // Stored as Character rather than Numeric, unlike wc_pperiod.
            _fields.Add(new DataDictionaryAssistantField("wc_year", "NI Year", "NI Year", FieldDataTypes.Character));
        }
        #endregion

    }
}
