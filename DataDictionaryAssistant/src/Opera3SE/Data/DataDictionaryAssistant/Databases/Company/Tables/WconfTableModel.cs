/*
 * Describes the company table wconf to the data dictionary assistant as a fixed model. It holds
 * constant metadata, a list of joins supplied after construction, and a field list built on first
 * use. The owning database creates the instance through the internal constructor and then
 * registers joins with AddJoin, and consumers read everything through IDataDictionaryTable. After
 * construction only the joins list and the lazily built field list change. ParentJoins and
 * ChildJoins split the joins by comparing each join's ends with this instance, and two of the
 * fields are built by helper methods that attach shortlist values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Fields is the only public member; the rest are explicit interface implementations or
    /// internal, so code holding a WconfTableModel reference reaches them only by casting to
    /// IDataDictionaryTable.
    /// </summary>
    public class WconfTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and the null
        /// check in Fields keeps it from being rebuilt on later reads.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initialiser is overwritten at once by the constructor, which stores the
        /// argument without checking it for null; Database returns this value unchanged.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, in the order added, whichever end of the join this
        /// table is on; Joins exposes it directly while ParentJoins and ChildJoins filter it.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table; the parent passed here is
        /// what the Database property reports for the life of the instance.
        /// </summary>
        internal WconfTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for null or duplicates, so adding the same join twice makes it
        /// appear twice in Joins and in whichever filtered list it matches. A join that names
        /// neither end as this table still appears in Joins but in neither ParentJoins nor
        /// ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        #region IDataDictionaryTable Members

        /// <summary>
        /// Returns the database given to the constructor; nothing in the class reassigns it.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list itself typed as read-only, so joins added later through AddJoin
        /// show up in a collection a caller obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module and ModuleShortCode are fixed to Payroll and W for every instance of this table.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Co. Online Filing"; }
        }

        /// <summary>
        /// Constant table name; the columns declared below mostly carry the wco_ prefix, except
        /// datecreated, datemodified, id and state.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "wconf"; }
        }

        /// <summary>
        /// Both availability flags are hard-coded false for every instance, and nothing in this
        /// class changes them.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // Builds the list on the first read and reuses it afterwards. Each read wraps the same
            // list in a new read-only wrapper, so callers cannot add or remove fields through it
            // and the count stays at the 78 entries InitialiseFieldList adds.
            get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
	        // Keeps the joins whose child end is this table, compared with this instance using ==.
	        // ToList copies the matches, so unlike Joins the returned collection does not change
	        // when AddJoin is called later.
	        get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins, keeping joins whose parent end is this table; a join with
            // both ends set to this table appears in both lists.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion

        /// <summary>
        /// Builds the whole field list in one pass, and the order of the Add calls is the order
        /// Fields returns. Entries are sorted by column name, and the two columns with shortlists,
        /// wco_empal and wco_q01, are built by helper methods and inserted at their sorted places
        /// so the ordering holds.
        /// </summary>
        void InitialiseFieldList()
        {
            // Assigning a fresh list means a second call would discard the first; Fields only
            // calls this while _fields is null, so it runs once per instance.
            _fields = new List<IDataDictionaryField>();

            // Each entry passes the column name, two identical text labels and a FieldDataTypes
            // value; no shortlist values are added to the entries created inline here.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // id is the only column typed FieldDataTypes.auto; of the other unprefixed columns,
            // the two date stamps are Date and state is integer.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.auto));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.integer));
            _fields.Add(new DataDictionaryAssistantField("wco_acbuld", "A/C Build Soc. Ref.", "A/C Build Soc. Ref.", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_achold", "A/C Hold. Name", "A/C Hold. Name", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_acno", "A/C No.", "A/C No.", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_acsor", "A/C Sort Code", "A/C Sort Code", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_cease", "EPS Cess. Date", "EPS Cess. Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsas", "Curr. EA agr. sect.", "Curr. EA agr. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsec", "Curr. EA claimed", "Curr. EA claimed", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsed", "Curr. Date EA stop", "Curr. Date EA stop", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsey", "Curr. EA year", "Curr. EA year", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsfs", "Curr. EA fs/aq. sect.", "Curr. EA fs/aq. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsis", "Curr. EA Ind. sect.", "Curr. EA Ind. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsns", "Curr. EA Aid N/A", "Curr. EA Aid N/A", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_cepsrs", "Curr. EA Rt. sect.", "Curr. EA Rt. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_cmprs", "Compress submission", "Compress submission", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_dp6hw", "DPS P6 High Water Mark", "DPS P6 High Water Mark", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_dp6ts", "DPS P6 Timestamp", "DPS P6 Timestamp", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_dp9hw", "DPS P9 High Water Mark", "DPS P9 High Water Mark", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_dp9ts", "DPS P9 Timestamp", "DPS P9 Timestamp", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_dtcdt", "DPS Tax Code Date", "DPS Tax Code Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_dtcfd", "DPS Tax Code From Date", "DPS Tax Code From Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_dtcgu", "DPS Tax Code Gov. User", "DPS Tax Code Gov. User", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_dtcou", "DPS Tax Code User", "DPS Tax Code User", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_dtctm", "DPS Tax Code Time", "DPS Tax Code Time", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_easpts", "No. of EAS Parts", "No. of EAS Parts", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_easunq", "EAS Unique ID", "EAS Unique ID", FieldDataTypes.character));
            // Built by Field_wco_empal so its three shortlist values are attached before the field
            // joins the list, keeping its sorted place between wco_easunq and wco_epsd.
            _fields.Add(Field_wco_empal());
            _fields.Add(new DataDictionaryAssistantField("wco_epsd", "EPS Date", "EPS Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_epsst", "EPS Status", "EPS Status", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_epst", "EPS Time", "EPS Time", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_epstxm", "EPS Tax Month", "EPS Tax Month", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_epsyr", "EPS Tax Year", "EPS Tax Year", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_lvalwy", "Appr. Levy Allw. YTD", "Appr. Levy Allw. YTD", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_lvduey", "Appr. Levy Due YTD", "Appr. Levy Due YTD", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_nopaym", "EPS No Paym Due", "EPS No Paym Due", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_nopfrd", "No Paym Due From", "No Paym Due From", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_noptod", "No Paym Due To", "No Paym Due To", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_nxtrst", "Next RTI Random Str", "Next RTI Random Str", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsas", "Prev. EA agr. sect.", "Prev. EA agr. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsec", "Prev. EA claimed", "Prev. EA claimed", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsed", "Prev. Date EA stop", "Prev. Date EA stop", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsey", "Prev. EA year", "Prev. EA year", FieldDataTypes.character));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsfs", "Prev. EA fs/aq. sect.", "Prev. EA fs/aq. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsis", "Prev. EA Ind. sect.", "Prev. EA Ind. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsns", "Prev. EA Aid N/A", "Prev. EA Aid N/A", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsrs", "Prev. EA Rt. sect.", "Prev. EA Rt. sect.", FieldDataTypes.logical));
            _fields.Add(new DataDictionaryAssistantField("wco_pepsst", "Prev. EPS Status", "Prev. EPS Status", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_pinfrd", "Per. Inact. From", "Per. Inact. From", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wco_pintod", "Per. Inact. To", "Per. Inact. To", FieldDataTypes.Date));
            // wco_q01 alone among the wco_q columns gets shortlist values, through Field_wco_q01;
            // wco_q02 to wco_q06 are plain numeric fields with none.
            _fields.Add(Field_wco_q01());
            _fields.Add(new DataDictionaryAssistantField("wco_q02", "EPS Final Quest 02", "EPS Final Quest 02", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_q03", "EPS Final Quest 03", "EPS Final Quest 03", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_q04", "EPS Final Quest 04", "EPS Final Quest 04", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_q05", "EPS Final Quest 05", "EPS Final Quest 05", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_q06", "EPS Final Quest 06", "EPS Final Quest 06", FieldDataTypes.numeric));
            // wco_rec01 to wco_rec16 are sixteen numeric columns added in suffix order; their
            // labels are stored exactly as written, so anything matching on caption must use the
            // same text and punctuation.
            _fields.Add(new DataDictionaryAssistantField("wco_rec01", "EPS Recov. 01", "EPS Recov. 01", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec02", "EPS Recov. 02", "EPS Recov. 02", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec03", "EPS Recov. 03", "EPS Recov. 03", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec04", "EPS Recov. 04", "EPS Recov. 04", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec05", "EPS Recov. 05", "EPS Recov. 05", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec06", "EPS Recov. 06", "EPS Recov. 06", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec07", "EPS Recov. 07", "EPS Recov. 07", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec08", "EPS Recov. 08", "EPS Recov. 08", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec09", "EPS Recov. 09", "EPS Recov. 09", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec10", "EPS Recov. 10", "EPS Recov. 10", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec11", "EPS Recov. 11", "EPS Recov. 11", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec12", "EPS Recov. 12", "EPS Recov. 12", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec13", "EPS Recov 13", "EPS Recov 13", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec14", "EPS Recov 14", "EPS Recov 14", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec15", "EPS Recov. 15", "EPS Recov. 15", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_rec16", "EPS Comp. 16", "EPS Comp. 16", FieldDataTypes.numeric));
            // wco_taxmth and wco_epstxm are separate numeric columns whose labels differ only in
            // letter case.
            _fields.Add(new DataDictionaryAssistantField("wco_taxmth", "EPS tax month", "EPS tax month", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_userti", "RTI in use", "RTI in use", FieldDataTypes.logical));
            // wco_utr is declared numeric rather than character, and wco_utrtyp closes the list as
            // the last column in sort order.
            _fields.Add(new DataDictionaryAssistantField("wco_utr", "Tax Ref.", "Tax Ref.", FieldDataTypes.numeric));
            _fields.Add(new DataDictionaryAssistantField("wco_utrtyp", "Tax Ref. Type", "Tax Ref. Type", FieldDataTypes.numeric));
        }

        /// <summary>
        /// Creates a new numeric field on every call; InitialiseFieldList calls this once per table
        /// instance. Each shortlist entry gives the stored value, an identifier-style name, and two
        /// identical descriptions.
        /// </summary>
        DataDictionaryAssistantField Field_wco_empal()
        {
            var field = new DataDictionaryAssistantField("wco_empal", "Employment Allow. Ind.", "Employment Allow. Ind.", FieldDataTypes.numeric);

            // Entries are added in value order 0, 1, 2, and their values are decimal digit strings
            // that match the field's numeric type.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "DontInformQUASALIX", "Dont inform QUASALIX", "Dont inform QUASALIX"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "EmployerHasStartedClaimingEmploymentAllowance", "Employer has started claiming employment allowance.", "Employer has started claiming employment allowance."));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "EmployerIsNotOrIsNoLongerClaimingEmploymentAllowance", "Employer is not (or is no longer) claiming employment allowance.", "Employer is not (or is no longer) claiming employment allowance."));
      
            return field;
        }
        
        /// <summary>
        /// Same pattern as Field_wco_empal with two entries, "0" for No and "1" for Yes; the name
        /// and both descriptions are the same word in each entry.
        /// </summary>
        DataDictionaryAssistantField Field_wco_q01()
        {
            var field = new DataDictionaryAssistantField("wco_q01", "EPS Final Quest 01", "EPS Final Quest 01", FieldDataTypes.numeric);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Yes", "Yes", "Yes"));
      
            return field;
        }
    }
}
