/*
 * Describes the Personnel module table "habtrn", captioned "Absence Records", to data dictionary
 * consumers through IDataDictionaryTable. The owning database is fixed when the object is
 * constructed, joins are registered afterwards through AddJoin, and the field list is built only
 * when Fields is first read. Joins, ParentJoins and ChildJoins all read one shared join list, so a
 * join only appears in them once it has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields, the interface members are implemented explicitly, so callers must hold
    /// the object as IDataDictionaryTable to read the module, caption, table name or join views.
    /// </summary>
    public class HabtrnTableModel : IDataDictionaryTable
    {
        
        /// <summary>
        /// Assigned only by the constructor and never replaced afterwards.
        /// </summary>
        private IDataDictionaryDatabase _database = default;
        /// <summary>
        /// Stays null until Fields is first read, and the null value is what marks the list as not
        /// yet built.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// One list holds every join this table takes part in, whether it is on the parent side or
        /// the child side.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        /// <summary>
        /// The constructor is internal, so instances can only be created inside this assembly, and
        /// parentDatabase is stored without any check.
        /// </summary>
        internal HabtrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        
        /// <summary>
        /// Appends without checking for duplicates or that the join refers to this table, so a join
        /// that names neither side as this table shows in Joins but in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the live list itself, so joins added later through AddJoin also appear here.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Personnel";
        string IDataDictionaryTable.ModuleShortCode => "H";

        string IDataDictionaryTable.Caption => "Absence Records";
        string IDataDictionaryTable.TableName => "habtrn";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        
        public IReadOnlyCollection<IDataDictionaryField> Fields {
            get {
                // The first read builds the list, and every later read reuses that same list.
                if (_fields == null) InitialiseFieldList();
                // Each call wraps the list in a new read-only view rather than copying it.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// The join is counted as a parent join when this table is its child, so it leads up to the
        /// parent table. The comparison is by reference, and ToList takes a snapshot that later
        /// AddJoin calls do not change.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins: these are the joins where this instance is the parent, so
        /// they lead down to child tables.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();


        /// <summary>
        /// Adds 39 fixed columns, ordered by column name. Each column passes its caption text twice
        /// and a FieldDataTypes value. For example, "hb_days" is Decimal and "hb_fdate" is Date.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
                            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_avgern", "SSP Avg Earnings", "SSP Avg Earnings", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_certif", "Certified", "Certified", FieldDataTypes.Boolean));
                _fields.Add(new DataDictionaryAssistantField("hb_code", "Absence Code", "Absence Code", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_cost", "Cost of Absence", "Cost of Absence", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_days", "Number of Days", "Number of Days", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_edesc", "Extended Description", "Extended Description", FieldDataTypes.Memo));
                _fields.Add(new DataDictionaryAssistantField("hb_expdte", "Expiry Date", "Expiry Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_fdate", "From Date", "From Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_fhalf", "Half Day is First", "Half Day is First", FieldDataTypes.Boolean));
                _fields.Add(new DataDictionaryAssistantField("hb_group", "Group Code", "Group Code", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_losppd", "Overall PIW SSP TDTP", "Overall PIW SSP TDTP", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_lssppd", "SSP Paid in PIW TDTP", "SSP Paid in PIW TDTP", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_method", "Method", "Method", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_notify", "Notification", "Notification", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_oavgern", "Ovr SSP Avg Earn", "Ovr SSP Avg Earn", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_piwind", "SSP PIW", "SSP PIW", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_qdays", "SSP QDs in PIW", "SSP QDs in PIW", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_reason", "Reason", "Reason", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_rpendt", "SSP Relevant Period end date", "SSP Relevant Period end date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_rpstdt", "SSP Relevant Period start date", "SSP Relevant Period start date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_spccmnt", "SSP Spec. Circ. Cmnt", "SSP Spec. Circ. Cmnt", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("hb_spcdt", "SSP Spec. Circ. Date", "SSP Spec. Circ. Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_sspspc", "SSP Spec. Circ.", "SSP Spec. Circ.", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_tdate", "To Date", "To Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("hb_tosppd", "Overall PIW SSP TD", "Overall PIW SSP TD", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_tssppd", "SSP Paid in PIW TD", "SSP Paid in PIW TD", FieldDataTypes.Decimal));
                _fields.Add(new DataDictionaryAssistantField("hb_units", "Absence Hrs/Mins", "Absence Hrs/Mins", FieldDataTypes.Decimal));
                // "id" is the only column typed Increment.
                _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Increment));
                _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
                _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
                _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
                // "state" is the last column added and the only one typed State.
                _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
                    }
    }
}
