/*
 * Describes the payroll table wssmp to the data dictionary assistant: its module, caption,
 * reporting flags, column list and the joins that touch it. The owning database is handed in at
 * construction and handed back unchanged, while joins are appended afterwards through AddJoin and
 * then exposed either whole or filtered by which side of each join this table sits on. The column
 * list is built lazily on the first read of Fields and reused after that, so AddJoin and Fields
 * may be called in any order. Both reporting flags are fixed at false, so the table is described
 * but marked unavailable to XRL and Reporting Services.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every descriptive value except the joins is a constant, so two instances differ only in
    /// their parent database and the joins added to them.
    /// </summary>
    public class WssmpTableModel: IDataDictionaryTable
    {
        #region Constructor
        /// <summary>
        /// Internal, so only code in this assembly creates the model; the parent is stored without
        /// a null check, and a null parent is simply returned later by Database.
        /// </summary>
        internal WssmpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in whichever of ParentJoins or ChildJoins it matches; a join whose
        /// parent and child are both this table lands in both filtered lists.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion

        #region IDataDictionaryTable
        #region Properties
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live backing list typed as read-only, so a caller holding it sees joins
        /// added later by AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        /// <summary>
        /// Module and short code are fixed text; the column prefix wm_ used below is not derived
        /// from them.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Payroll"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }
        string IDataDictionaryTable.Caption { get { return "SSP/SMP Parameters"; } }
        string IDataDictionaryTable.TableName { get { return "wssmp"; } }
        /// <summary>
        /// Both availability flags are hard-coded, so no setup or join can make this table
        /// available to either reporting route.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        #endregion

        #region Fields
        /// <summary>
        /// Declared public rather than as an explicit interface member, so it is reachable on the
        /// concrete type as well as through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built only when still null; after the first read every later read
                // reuses the same list instead of rebuilding it.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly makes a new wrapper on each call, but every wrapper views the one
                // list built by InitialiseFieldList, so callers cannot add or remove columns
                // through it.
                return _fields.AsReadOnly();
            }
        }
        #endregion

        #region JoinTables
        /// <summary>
        /// Parent joins are those in which this table is the child, that is, joins leading up to a
        /// parent table; the comparison is against this instance, and ToList takes a snapshot, so
        /// joins added afterwards need a fresh read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Child joins are the reverse case, where this table is the parent; like ParentJoins, each
        /// read builds a new list from the current joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
        #endregion
        #endregion

        #region InitialiseFieldList
        /// <summary>
        /// Fills _fields from scratch; the Fields getter calls it only while _fields is null, so it
        /// runs once per instance in normal use.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Each entry gives the column name first, then the same label text twice, then its
            // data type; entries are listed in column-name order, so the four shared columns come
            // before the wm_ columns.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            // The id and state columns use Binary and Blob types rather than numbers or text.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
            // Nearly all wm_ columns are Decimal, including those whose labels count weeks or
            // days.
            _fields.Add(new DataDictionaryAssistantField("wm_apstwks", "SAP APP Start Wks", "SAP APP Start Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_asphigh", "Higher Rate ShPP", "Higher Rate ShPP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_asplow", "Lower Rate ShPP", "Lower Rate ShPP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_aspmwks", "APL Min. Weeks", "APL Min. Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_aspndys", "ASPP Days Notification", "ASPP Days Notification", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_aspswks", "ASPP Start Wks", "ASPP Start Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_aspwks", "APP Maximum Weeks", "APP Maximum Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_closswk", "Child Loss Period", "Child Loss Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_contwks", "SMP Cont. Employ Wks", "SMP Cont. Employ Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_highper", "SMP Higher Rate", "SMP Higher Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_highwks", "SMP Higher Weeks", "SMP Higher Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_lowamt", "SMP Lower Rate", "SMP Lower Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_lowwks", "SMP Lower Weeks", "SMP Lower Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_maxpiw", "Max PIW Years", "Max PIW Years", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_maxspwk", "Max SSP Wks Paybl.", "Max SSP Wks Paybl.", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_medwks", "SMP Medical Weeks", "SMP Medical Weeks", FieldDataTypes.Decimal));
            // This column and the next are the only wm_ columns typed as Integer.
            _fields.Add(new DataDictionaryAssistantField("wm_minval", "Underpin SMP rate", "Underpin SMP rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wm_mppst", "Any Day MPP Start", "Any Day MPP Start", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wm_mppwks", "SMP MPP Weeks", "SMP MPP Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_mpstwks", "SMP MPP Start Weeks", "SMP MPP Start Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_ntfydys", "SMP Notify Days", "SMP Notify Days", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_number", "Table Number", "Table Number", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_pendwks", "SMP Preg. End Wks", "SMP Preg. End Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_pillwks", "SMP Preg. Illn. Wks", "SMP Preg. Illn. Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_piwdys", "SSP PIW Days", "SSP PIW Days", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_piwlink", "SSP PIW Link Days", "SSP PIW Link Days", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_ppldyni", "NIre SPP Allowance", "NIre SPP Allowance", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_ppndwks", "SPP Preg. End Wks", "SPP Preg. End Wks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd1fr", "SSP QD 1 Fraction", "SSP QD 1 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd2fr", "SSP QD 2 Fraction", "SSP QD 2 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd3fr", "SSP QD 3 Fraction", "SSP QD 3 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd4fr", "SSP QD 4 Fraction", "SSP QD 4 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd5fr", "SSP QD 5 Fraction", "SSP QD 5 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd6fr", "SSP QD 6 Fraction", "SSP QD 6 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qd7fr", "SSP QD 7 Fraction", "SSP QD 7 Fraction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_qualwks", "SMP Qualifying Weeks", "SMP Qualifying Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_regcper", "SMP Reg. Comp. Rate", "SMP Reg. Comp. Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_regrper", "SMP Reg. Rec. Rate", "SMP Reg. Rec. Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_rpsmp", "SMP Relevant Period", "SMP Relevant Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_rpssp", "SSP Relevant Period", "SSP Relevant Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_saphigh", "Higher Rate for SAP", "Higher Rate for SAP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_saplow", "Lower Rate for SAP", "Lower Rate for SAP", FieldDataTypes.Decimal));
            // Column names stay distinct even where label text repeats, as with wm_aspwks and this
            // one.
            _fields.Add(new DataDictionaryAssistantField("wm_sapwks", "APP Maximum Weeks", "APP Maximum Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_sercper", "SMP SER Comp. Rate", "SMP SER Comp. Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_serrper", "SMP SER Recl. Rate", "SMP SER Recl. Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_snlphi", "Higher Rate SNCP", "Higher Rate SNCP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_snlplo", "Lower Rate SNCP", "Lower Rate SNCP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spbhigh", "Higher Rate SPBP", "Higher Rate SPBP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spblow", "Lower Rate SPBP", "Lower Rate SPBP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spbpnih", "Higher Rate SPBP NI", "Higher Rate SPBP NI", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spbpnil", "Lower Rate SPBP NI", "Lower Rate SPBP NI", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spphigh", "Higher Rate for SPP", "Higher Rate for SPP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_sppldys", "SPP Leave Limit in Days", "SPP Leave Limit in Days", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_spplow", "Lower Rate for SPP", "Lower Rate for SPP", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_sppndys", "SPP Days Notification", "SPP Days Notification", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_sppwks", "PPP Maximum Weeks", "PPP Maximum Weeks", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_ssprecp", "SSP Recov. Perc.", "SSP Recov. Perc.", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("wm_waitdys", "Max SSP Wait. Days", "Max SSP Wait. Days", FieldDataTypes.Decimal));
            // The list ends here; a new column added to the table needs a matching entry in this
            // method to be visible through Fields.
            _fields.Add(new DataDictionaryAssistantField("wm_warnssp", "SSP Warning Weeks", "SSP Warning Weeks", FieldDataTypes.Decimal));
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Null until the first read of Fields, and never reset afterwards.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and only read after that.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created at declaration so that AddJoin and the join properties work before any other
        /// setup.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion
    }
}
