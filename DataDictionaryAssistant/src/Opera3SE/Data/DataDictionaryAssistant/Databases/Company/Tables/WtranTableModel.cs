/*
 * Describes the Payroll module's wtran transactions table to the data dictionary assistant as an
 * IDataDictionaryTable, and marks it as available in both XRL and Reporting Services. Module,
 * caption and table name are fixed property values. The column list is built lazily on the first
 * read of Fields; three text columns come from helper methods that attach a shortlist of allowed
 * stored codes. Joins arrive through AddJoin and are split by whether this instance is the parent
 * or the child side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WtranTableModel : IDataDictionaryTable
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of <see cref="WtranTableModel"/>.
        /// </summary>
        /// <param name="parentDatabase">The database that the WtranTableModel instance belongs to.</param>
        internal WtranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // No validation is done on the database reference; the explicit Database property
            // hands it back unchanged.
            _database = parentDatabase;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Filled by InitialiseFieldList on the first read of Fields and reused on every read after
        /// that.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Collects every join registered through AddJoin, whatever its direction; it starts empty,
        /// so all three join views are empty until joins are added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Internal Methods

        /// <summary>
        /// No duplicate or direction check is made here; the direction is worked out later in
        /// ParentJoins and ChildJoins from the join's own ParentTable and ChildTable.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Interface Implementation

        #region IDataDictionaryTable Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // The backing list is handed out directly, so this view reflects later AddJoin
                // calls, unlike the snapshot lists built by ParentJoins and ChildJoins.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Payroll";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "W";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Transactions";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wtran";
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

        #endregion

        #region Properties

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check makes field construction lazy; after the first call the list is
                // not rebuilt, and each call returns a new read-only wrapper over it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps joins whose ChildTable is this very instance, compared by reference, and
                // copies them into a new list so the result does not change when joins are added
                // later.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Filters the same way as ParentJoins, but on the parent side; a join that names
                // this table on neither side is in Joins but in neither filtered view.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Private Methods

        private void InitialiseFieldList()
        {
            // Twenty-three columns are added in this order, which is the order Fields exposes;
            // each column built inline here passes the same caption text as its second and third
            // arguments.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.MemoGUID));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.MemoBinary));
            _fields.Add(new DataDictionaryAssistantField("wr_baltd", "TD Balance", "TD Balance", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("wr_baltdtp", "TDTP Balance", "TDTP Balance", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("wr_group", "Group Code", "Group Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_paydte", "Actual Payment Date", "Actual Payment Date", FieldDataTypes.DateTime));
            // Pay frequency needs a shortlist, so a helper builds it instead of an inline
            // constructor; the two flag columns further down are built the same way.
            _fields.Add(Field_wr_payfrq());
            _fields.Add(new DataDictionaryAssistantField("wr_payprd", "Period", "Period", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_payval", "TP Value", "TP Value", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("wr_permval", "Perm. Value", "Perm. Value", FieldDataTypes.NumericInteger));
            _fields.Add(Field_wr_perprm());
            _fields.Add(Field_wr_pertmp());
            _fields.Add(new DataDictionaryAssistantField("wr_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_rate", "Rate", "Rate", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("wr_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_taxyear", "Tax Year", "Tax Year", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_tcoride", "Tax Credit Override", "Tax Credit Override", FieldDataTypes.NumericFloating));
            _fields.Add(new DataDictionaryAssistantField("wr_tempval", "Temp. Value", "Temp. Value", FieldDataTypes.NumericInteger));
            _fields.Add(new DataDictionaryAssistantField("wr_trncde", "Code", "Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("wr_units", "Units", "Units", FieldDataTypes.NumericInteger));
        }

        /// <summary>
        /// Builds the pay frequency text column with five shortlist entries, each pairing a stored
        /// code with a name and two display texts; for example, stored code M is listed with the
        /// name Monthly and the text Monthly.
        /// </summary>
        private DataDictionaryAssistantField Field_wr_payfrq()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wr_payfrq", "Pay Frequency", "Pay Frequency", FieldDataTypes.Text);
            field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("", "NotYetPaidThisPeriod", "Not Yet Paid This Period", "Not Yet Paid This Period") );
            field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly") );
            field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly") );
            field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly") );
            field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly") );
            return field;
        }
        
        private DataDictionaryAssistantField Field_wr_perprm()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wr_perprm", "Perc.Flag", "Perc.Flag", FieldDataTypes.Text);
            // Two different stored codes both carry the No caption, so mapping either stored value
            // to its caption gives No; the two entries' names differ only in letter case.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("%", "Yes", "Yes", "Yes"));
            return field;
        }
        
        private DataDictionaryAssistantField Field_wr_pertmp()
        {
            // Has the same shape as the percentage flag column, except that the code listed as Yes
            // is Z rather than %.
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wr_pertmp", "Temp.Zero.Flag", "Temp.Zero.Flag", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Z", "Yes", "Yes", "Yes"));
            return field;
        }
        #endregion
    }
}
