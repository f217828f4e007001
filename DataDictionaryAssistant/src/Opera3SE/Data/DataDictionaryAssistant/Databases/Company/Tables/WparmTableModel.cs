/*
 * Describes the payroll "wparm" table for the data dictionary: its module, caption, name and
 * availability flags, its columns, and the joins that link it to other tables. The column list is
 * built on the first read of Fields and reused after that. Three columns come from helper methods
 * that attach a shortlist of coded values. Joins are only appended, through AddJoin, after the
 * instance is created. ParentJoins and ChildJoins filter that one join list by checking which end
 * of each join is this instance, so a join added later appears on the next read of either view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Instances are built only inside this assembly and handed their database at construction.
	/// Most table metadata is exposed only through the interface, while Fields is public on the
	/// class itself.
	/// </summary>
	public class WparmTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read. After that it holds the list that
		/// InitialiseFieldList built, and every later read returns wrappers over this same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// The null initializer has no lasting effect, because the only constructor overwrites the
		/// field straight away. Nothing else in the class assigns it again.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created at once, so AddJoin and all three join views work before any join exists. An
		/// empty list gives empty results rather than a null reference.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Stores the given database exactly as passed, with no null check. A null argument would
		/// make Database return null without raising any error here.
		/// </summary>
		internal WparmTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends with no duplicate check and no check of which tables the join connects. The same
		/// join added twice appears twice in Joins, and twice in whichever filtered view matches
		/// it.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// The explicit interface members below are reachable only through an IDataDictionaryTable
		/// reference, not through a WparmTableModel variable.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the backing list itself, typed as a read-only collection. A caller already
		/// holding it sees joins that AddJoin appends later, unlike the filtered views, which copy.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// Fixed text, the same for every instance, and it does not depend on the database passed
		/// to the constructor.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Payroll"; } }
		/// <summary>
		/// A one-letter code returned for the module alongside the module name above. It is
		/// constant, like the other metadata properties.
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }
		/// <summary>
		/// The display caption differs from the physical table name returned next. Callers that
		/// need the stored name should use TableName rather than this.
		/// </summary>
		string IDataDictionaryTable.Caption { get { return "Options"; } }
		/// <summary>
		/// Lower-case name of the stored table. The column names in the field list use the same
		/// name without the "wp_" prefix that most of them carry.
		/// </summary>
		string IDataDictionaryTable.TableName { get { return "wparm"; } }
        /// <summary>
        /// Both availability flags are constant true, so this table is always reported as usable by
        /// both consumers, whatever the database.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

		/// <summary>
		/// Implicit implementation of the interface's Fields, so it is readable from both the class
		/// and the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
            // On the first read, builds the 238-entry list through InitialiseFieldList. Each later
            // read skips the build and returns a new read-only wrapper over the same 238 entries.
            get
            {
                // The null check is the only guard, so the build runs once per instance in normal
                // use. A later call to InitialiseFieldList would replace the list with new field
                // objects.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the list instead of copying it, so callers cannot add or remove
                // entries through the result.
                return _fields.AsReadOnly();
            }
		}

		/// <summary>
		/// Builds a new list on every read, keeping the joins whose ChildTable is this instance,
		/// then wraps it. For example, a join from another table down to this one appears here and
		/// not in ChildJoins. A join with both ends on this instance appears in both views.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		/// <summary>
		/// Mirror of ParentJoins: keeps the joins whose ParentTable is this instance. The result is
		/// a snapshot, so joins added after the read do not appear in it.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		/// <summary>
		/// Fills the list in a fixed order. First come four columns without the prefix, then the
		/// "wp_" columns sorted by name, and nothing re-sorts them afterwards. Each plain column
		/// passes the same caption string for both text arguments, followed by a data type. Three
		/// columns with coded values are built by helper methods and added at their sorted
		/// positions.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Starts from a new list rather than clearing the old one. Wrappers handed out earlier
			// keep the previous list, and Fields returns this new one from now on.
			_fields = new List<IDataDictionaryField>();
			// The two audit dates use AdoDate, the same type as the other date columns such as
			// wp_newdte and wp_slipdte.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.AdoDate));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.AdoDate));
			// The only Identity-typed column in the table.
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Identity));
			// The only Blob-typed column, so it holds raw data rather than a single typed value.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
			// First of the prefixed columns. From here on the order follows the column name, not
			// the caption, so related captions may end up far apart.
			_fields.Add(new DataDictionaryAssistantField("wp_accoref", "Accounts Office Ref", "Accounts Office Ref", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_advpen", "Use Advanced Pensions", "Use Advanced Pensions", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_aeprp", "AE PRP Definition", "AE PRP Definition", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_analdep", "Departments", "Departments", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_aoadm", "Ded. Att Ord Adm Fee", "Ded. Att Ord Adm Fee", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_aoscof", "Scott AO Admin Fee", "Scott AO Admin Fee", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_aostdf", "Stnd AO Admin Fee", "Stnd AO Admin Fee", FieldDataTypes.Numeric));
			// Stored as Character even though its caption calls it a flag. Code that treats the
			// Logical columns as the yes/no set should not assume this one belongs to them.
			_fields.Add(new DataDictionaryAssistantField("wp_bacs", "BACS flag", "BACS flag", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bcautid", "BACS Aut. ID (Irish)", "BACS Aut. ID (Irish)", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bcbtref", "BACS Bulk List Template Ref.", "BACS Bulk List Template Ref.", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bcvolid", "BACS Vol. ID (Irish)", "BACS Vol. ID (Irish)", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bkacnam", "Cmpy Bank Acc Name", "Cmpy Bank Acc Name", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bkacno", "Cmpy Bank Account", "Cmpy Bank Account", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bksort", "Cmpy Bank Sort Code", "Cmpy Bank Sort Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bobappl", "BOBS App. Number", "BOBS App. Number", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bobcnum", "BOBS Customer Num.", "BOBS Customer Num.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bobpyre", "BOBS Payment Ref.", "BOBS Payment Ref.", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_bobsbdc", "Next BOBS B/D/C No.", "Next BOBS B/D/C No.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bobstna", "BOBS Statmnt Narr.", "BOBS Statmnt Narr.", FieldDataTypes.Character));
			// The base-rate pointer columns (wp_bsrtpnt, wp_bsrtps, wp_bsrtpt2, wp_bsrts2) are all
			// Numeric. They sit in name order, so the two "2" variants are not next to their
			// partners.
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtpnt", "Base Rate PAYE Table", "Base Rate PAYE Table", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtps", "Scot. BR Pointer 1", "Scot. BR Pointer 1", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrtpt2", "UK BR Pointer 2", "UK BR Pointer 2", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_bsrts2", "Scot. BR Pointer 2", "Scot. BR Pointer 2", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_ccentre", "Blank Ctrl A/C CCtre", "Blank Ctrl A/C CCtre", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_charity", "Max. Charity", "Max. Charity", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_chqtype", "Cheque Type", "Cheque Type", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_chquplm", "Upper Cheque Limit", "Upper Cheque Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_cmecref", "CMEC Ref.", "CMEC Ref.", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_cohol", "Days Company Holiday", "Days Company Holiday", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_comp", "COMP Flag", "COMP Flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_comper", "COMP ERS pays EES", "COMP ERS pays EES", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_compnil", "COMP NI LEL and UEL", "COMP NI LEL and UEL", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_cononum", "ECON Number", "ECON Number", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_costcnt", "Default Cost Centre", "Default Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_dps", "Use QUASALIX DPS", "Use QUASALIX DPS", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_eaaer", "New ER's NIC Limit", "New ER's NIC Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_ealimt", "Emp. Allw. Limit", "Emp. Allw. Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_eaovr", "New EA overridden", "New EA overridden", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_eaovv", "New EA over. value", "New EA over. value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_emphol", "Individual Hol Days", "Individual Hol Days", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_eoycode", "DSS EOY CODE", "DSS EOY CODE", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_eoyperm", "DSS EOY PERMIT NO", "DSS EOY PERMIT NO", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_etcdes", "New Scot. ET code", "New Scot. ET code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_etcode", "New emerg. tax code", "New emerg. tax code", FieldDataTypes.Character));
			// Built by a helper so that the entry carries shortlist codes. It stays at its sorted
			// place between wp_etcode and wp_freep.
			_fields.Add(Field_wp_formtyp());
			_fields.Add(new DataDictionaryAssistantField("wp_freep", "Freeport employer", "Freeport employer", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullasp", "Use Full ASPP Processing", "Use Full ASPP Processing", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullsap", "Use Full SAP Processing", "Use Full SAP Processing", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullsmp", "Use Full SMP", "Use Full SMP", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullspa", "Use Full SPP Adopt Processing", "Use Full SPP Adopt Processing", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullspp", "Use Full SPP Birth Processing", "Use Full SPP Birth Processing", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_fullssp", "Use Full SSP", "Use Full SSP", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_group", "Group Code", "Group Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_holpayc", "C Week Hol Pay", "C Week Hol Pay", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_holpayd", "Hol. Avg. Days", "Hol. Avg. Days", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_holpaye", "Edit Hol Pay History", "Edit Hol Pay History", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_holpayl", "Holiday Pay List", "Holiday Pay List", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_holpayn", "Holiday Pay Payment Number", "Holiday Pay Payment Number", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_holpayw", "Holiday Pay Weeks", "Holiday Pay Weeks", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_hrsdorm", "Hours & Minutes", "Hours & Minutes", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_inceadr", "Include EE Address in RTI", "Include EE Address in RTI", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_izenr", "IZENR employer", "IZENR employer", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_klimit", "Tax Regulatory % Limit", "Tax Regulatory % Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_klimit2", "Tax Regulatory % Limit 2", "Tax Regulatory % Limit 2", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lelval", "LEL for Pension Calc", "LEL for Pension Calc", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_limits1", "Scot. Tax Regulatory % Limit 1", "Scot. Tax Regulatory % Limit 1", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_limits2", "Scot. Tax Regulatory % Limit 2", "Scot. Tax Regulatory % Limit 2", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lowgros", "Low Gross Value", "Low Gross Value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lownet", "Low Net Value", "Low Net Value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lperiod", "Previous Period", "Previous Period", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lvalw", "Appr. Levy Allw.", "Appr. Levy Allw.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lvovr", "New Levy overridden", "New Levy overridden", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_lvovv", "New Levy ovr. value", "New Levy ovr. value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_lvrate", "Appr. Levy Rate", "Appr. Levy Rate", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_mcodes", "N/L mask codes", "N/L mask codes", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_mimnum", "Minimum No. of Notes", "Minimum No. of Notes", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_nccompe", "ERS & EES COMP CC", "ERS & EES COMP CC", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nccompr", "ERS COMP Cost Centre", "ERS COMP Cost Centre", FieldDataTypes.Character));
			// The wp_nc* cost-centre columns are Character. Many of them share a suffix with a
			// wp_nl* account column and a wp_nm* Logical column further down, for example
			// wp_ncpaye, wp_nlpaye and wp_nmpaye. Each of these is declared on its own, so adding
			// one of a set does not add the others.
			_fields.Add(new DataDictionaryAssistantField("wp_ncerpc", "ERS Pens Cre A/C CC", "ERS Pens Cre A/C CC", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncholc", "Hol. NL CRE A/C CC", "Hol. NL CRE A/C CC", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncnicst", "ER NI Cost Centre", "ER NI Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncnieer", "ERS & EES NI CC", "ERS & EES NI CC", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncpaye", "PAYE Cost Centre", "PAYE Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncround", "Rounding Cost Centre", "Rounding Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncwgcon", "Contra Cost Centre", "Contra Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ncwgsus", "Suspense Cost Centre", "Suspense Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_newdeo", "Apply new DEO process", "Apply new DEO process", FieldDataTypes.Numeric));
			// A date column inside the run of "wp_new" values, with wp_olddte as its old-side
			// counterpart.
			_fields.Add(new DataDictionaryAssistantField("wp_newdte", "Date of New NI Table", "Date of New NI Table", FieldDataTypes.AdoDate));
			_fields.Add(new DataDictionaryAssistantField("wp_newetl", "UAP level", "UAP level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newfdur", "New Freeports Duration", "New Freeports Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newfust", "New FUST", "New FUST", FieldDataTypes.Numeric));
			// Most wp_new* columns have a matching wp_old* column with the same suffix, such as
			// wp_newlel with wp_oldlel. Each is declared separately.
			_fields.Add(new DataDictionaryAssistantField("wp_newlel", "New LEL", "New LEL", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newmth", "Month No. New NI", "Month No. New NI", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newst", "NI ST Level", "NI ST Level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newtl", "NI PT Level", "NI PT Level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newuel", "New UEL", "New UEL", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newvdur", "New Veterans Duration", "New Veterans Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newweek", "Week No. New NI", "Week No. New NI", FieldDataTypes.Numeric));
			// Character, while the matching week and month columns are Numeric. The same holds for
			// wp_oldyear, so year values here compare as text.
			_fields.Add(new DataDictionaryAssistantField("wp_newyear", "Year No. New NI", "Year No. New NI", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_newzdur", "New IZENR Duration", "New IZENR Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_newzust", "New IZUST", "New IZUST", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_nlcoid", "N/L Company Code", "N/L Company Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlcompe", "Nominal A/C EES COMP", "Nominal A/C EES COMP", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlcompr", "Nominal A/C ERS COMP", "Nominal A/C ERS COMP", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlerpc", "ERS Pens. NL Cre A/C", "ERS Pens. NL Cre A/C", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlholc", "Holiday NL Cre A/C", "Holiday NL Cre A/C", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlm", "Planned NLMW ind.", "Planned NLMW ind.", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nlmask", "N/L mask flag", "N/L mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nlnicst", "Nominal A/C ERS NI", "Nominal A/C ERS NI", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlnieer", "Nominal A/C EES NI", "Nominal A/C EES NI", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlpaye", "Nominal A/C PAYE", "Nominal A/C PAYE", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlround", "Rounding NL Account", "Rounding NL Account", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlwgcon", "Nominal A/C Contra", "Nominal A/C Contra", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nlwgsus", "Nominal A/C Suspense", "Nominal A/C Suspense", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_nmcompe", "EE COMP NL mask flag", "EE COMP NL mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmcompr", "ER COMP NL mask flag", "ER COMP NL mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmerpc", "ERS Pens NL mask flg", "ERS Pens NL mask flg", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmholc", "Hol Accr NL Mask flg", "Hol Accr NL Mask flg", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmnicst", "ER NI N/L mask flag", "ER NI N/L mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmnieer", "EE NI N/L mask flag", "EE NI N/L mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmpaye", "PAYE N/L mask flag", "PAYE N/L mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmround", "Rounding NL mask flg", "Rounding NL mask flg", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmwgcon", "Contra N/L mask flag", "Contra N/L mask flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nmwgsus", "Suspense NL mask flg", "Suspense NL mask flg", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_nofrmin", "Minimum Coinage Note", "Minimum Coinage Note", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_npengp", "Pen. Group", "Pen. Group", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_npenpc", "Pen. Pay Code", "Pen. Pay Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_npenps", "Pen. Pay. Src.", "Pen. Pay. Src.", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_oeaer", "Old ER's NIC Limit", "Old ER's NIC Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oealimt", "Old Emp. Allw. Limit", "Old Emp. Allw. Limit", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oeaovr", "Old EA overridden", "Old EA overridden", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_oeaovv", "Old EA over. value", "Old EA over. value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oetcdes", "Old Scot. ET code", "Old Scot. ET code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_oetcode", "Old emerg. tax code", "Old emerg. tax code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_offpay", "Allow off-pay. workers", "Allow off-pay. workers", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_olddte", "Date of Old NI Table", "Date of Old NI Table", FieldDataTypes.AdoDate));
			_fields.Add(new DataDictionaryAssistantField("wp_oldetl", "Old UAP level", "Old UAP level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldfdur", "Old Freeports Duration", "Old Freeports Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldfust", "Old FUST", "Old FUST", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldlel", "Old LEL", "Old LEL", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldmth", "Month No. Old NI", "Month No. Old NI", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldst", "Old NI ST Level", "Old NI ST Level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldtl", "Old NI PT Level", "Old NI PT Level", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_olduel", "Old UEL", "Old UEL", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldvdur", "Old Veterans Duration", "Old Veterans Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldweek", "Week No. Old NI", "Week No. Old NI", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldyear", "Year No. Old NI", "Year No. Old NI", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_oldzdur", "Old IZENR Duration", "Old IZENR Duration", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oldzust", "Old IZUST", "Old IZUST", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_olvalw", "Old Appr. Levy Allw.", "Old Appr. Levy Allw.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_olvovr", "Old Levy overridden", "Old Levy overridden", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_olvovv", "Old Levy over. value", "Old Levy over. value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_olvrate", "Old Appr. Levy Rate", "Old Appr. Levy Rate", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_onlm", "Old planned NLMW ind.", "Old planned NLMW ind.", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_oplper", "Old Post Grad %", "Old Post Grad %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oplthr", "Old Post Grad Thr", "Old Post Grad Thr", FieldDataTypes.Numeric));
			// Student-loan columns come as a percentage and a threshold for the unsuffixed loan
			// and for suffixes 2, 4 and 5. The old set here mirrors the new set further down.
			_fields.Add(new DataDictionaryAssistantField("wp_oslper2", "Old student loan 2 %", "Old student loan 2 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslper4", "Old student loan 4 %", "Old student loan 4 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslper5", "Old student loan 5 %", "Old student loan 5 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslperc", "Old student loan %", "Old student loan %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr", "Old student loan thresh.", "Old student loan thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr2", "Old stud loan 2 thr", "Old stud loan 2 thr", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr4", "Old student loan 4 threshold", "Old student loan 4 threshold", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_oslthr5", "Old student loan 5 threshold", "Old student loan 5 threshold", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_ossprte", "Old SSP Rate 1", "Old SSP Rate 1", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_otrmr1a", "Old Class 1A %", "Old Class 1A %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_otrmthr", "Old Term. Thresh.", "Old Term. Thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_otstthr", "Old Test. Thresh.", "Old Test. Thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_p32comp", "P32 Consolidation Company Code", "P32 Consolidation Company Code", FieldDataTypes.Character));
			// Second helper-built column, placed between wp_p32comp and wp_p32view in name order.
			_fields.Add(Field_wp_p32freq());
			_fields.Add(new DataDictionaryAssistantField("wp_p32view", "P32 by income tax month", "P32 by income tax month", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_p35type", "P35 Type", "P35 Type", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_p45std", "Pre-Printed P45's", "Pre-Printed P45's", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_p45type", "P45 Type", "P45 Type", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_payeref", "PAYE Reference", "PAYE Reference", FieldDataTypes.Character));
			// Stored as a single Character column, not as one Logical column per method.
			_fields.Add(new DataDictionaryAssistantField("wp_paymth", "Permitted Pay Methds", "Permitted Pay Methds", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_payperd", "Pay Periods", "Pay Periods", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_plper", "New Post Grad %", "New Post Grad %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_plthr", "New Post Grad Thr", "New Post Grad Thr", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_prevlel", "Previous LEL Value", "Previous LEL Value", FieldDataTypes.Numeric));
			// Third and last helper-built column, sorted between wp_prevlel and wp_psseoyp.
			_fields.Add(Field_wp_prvdr());
			_fields.Add(new DataDictionaryAssistantField("wp_psseoyp", "PSS retain periods", "PSS retain periods", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_pssp60", "PSS P60 History Years", "PSS P60 History Years", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_pssslip", "PSS Payslip History Periods", "PSS Payslip History Periods", FieldDataTypes.Numeric));
			// A Numeric day count, kept alongside the seven per-weekday Logical columns that
			// follow under wp_sspqd*.
			_fields.Add(new DataDictionaryAssistantField("wp_qdays", "SSP Qualifying Days", "SSP Qualifying Days", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_retarc", "EOY archive retain years", "EOY archive retain years", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_retdps", "DPS Retain Months", "DPS Retain Months", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_rethtrn", "Keep History Transactions", "Keep History Transactions", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_retssmp", "SSP/SMP Retain Yrs", "SSP/SMP Retain Yrs", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_round", "Rounding Value", "Rounding Value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_scon", "Default SCON", "Default SCON", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_ser", "Small ER Relief", "Small ER Relief", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_slipdte", "Payslip Date", "Payslip Date", FieldDataTypes.AdoDate));
			_fields.Add(new DataDictionaryAssistantField("wp_slippp", "Payslip Hist. Pers.", "Payslip Hist. Pers.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slper2", "New student loan 2 %", "New student loan 2 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slper4", "New student loan 4 %", "New student loan 4 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slper5", "New student loan 5 %", "New student loan 5 %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slperc", "New student loan %", "New student loan %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr", "New student loan thresh.", "New student loan thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr2", "New stud loan 2 thr", "New stud loan 2 thr", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr4", "New student loan 4 threshold", "New student loan 4 threshold", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_slthr5", "New student loan 5 threshold", "New student loan 5 threshold", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_smladdr", "Sender's e-mail address", "Sender's e-mail address", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_smlname", "Sender's e-mail name", "Sender's e-mail name", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_smpeopd", "Pay SMP/SPP/SAP End of Period", "Pay SMP/SPP/SAP End of Period", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_splitpy", "Split-Week Payments of SMP/SAP", "Split-Week Payments of SMP/SAP", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspeopd", "Pay SSP to End of Period", "Pay SSP to End of Period", FieldDataTypes.Logical));
			// Seven Logical columns, one per weekday suffix, appear in alphabetical order of name
			// (fr, mo, sa, su, th, tu, we) rather than in calendar order.
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdfr", "SSP QD Ind Fri", "SSP QD Ind Fri", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdmo", "SSP QD Ind Mon", "SSP QD Ind Mon", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdsa", "SSP QD Ind Sat", "SSP QD Ind Sat", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdsu", "SSP QD Ind Sun", "SSP QD Ind Sun", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdth", "SSP QD Ind Thu", "SSP QD Ind Thu", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdtu", "SSP QD Ind Tue", "SSP QD Ind Tue", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_sspqdwe", "SSP QD Ind Wed", "SSP QD Ind Wed", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_summpp", "History Periods", "History Periods", FieldDataTypes.Numeric));
			// The wp_sup* columns mix Numeric category numbers with Character path, source and
			// type values. Each column's type is set individually.
			_fields.Add(new DataDictionaryAssistantField("wp_supca", "NL C/Centre Analysis Category", "NL C/Centre Analysis Category", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_supep", "NL Export Path", "NL Export Path", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_supja", "NL Project Dept Category", "NL Project Dept Category", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_supjs", "NL Journal Source", "NL Journal Source", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_supjt", "NL Journal Type", "NL Journal Type", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_suppa", "NL Project Analysis Category", "NL Project Analysis Category", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_taxdist", "Tax District", "Tax District", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wp_taxrbat", "Max Tax Refund", "Max Tax Refund", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_tperiod", "Current Period", "Current Period", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_trdisp", "Group on trade dispute", "Group on trade dispute", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_trmr1a", "Class 1A %", "Class 1A %", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_trmthr", "Term. Thresh.", "Term. Thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_tstthr", "Test. Thresh.", "Test. Thresh.", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_txtonly", "Text only P/Sl Image", "Text only P/Sl Image", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_uelpen", "UEL for Pension Calc", "UEL for Pension Calc", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wp_useae", "Use AE Processing", "Use AE Processing", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_usegrp", "Use Groups Flag", "Use Groups Flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wp_wkdhol", "Company Hols. Weeks", "Company Hols. Weeks", FieldDataTypes.Numeric));
			// Last entry, at index 237 of 238. Anything added after it would follow this column,
			// because the list is never sorted again.
			_fields.Add(new DataDictionaryAssistantField("wp_year", "Current Year", "Current Year", FieldDataTypes.Numeric));
		}
		
		/// <summary>
		/// Creates a new field object on each call, so every list build gets its own copy with
		/// three shortlist entries. The field is typed Numeric but its codes are passed as strings.
		/// Each shortlist value takes the code, a name without spaces, then the same display text
		/// twice.
		/// </summary>
		private DataDictionaryAssistantField Field_wp_formtyp()
		{
			DataDictionaryAssistantField result = new DataDictionaryAssistantField("wp_formtyp", "Default P14 form", "Default P14 form", FieldDataTypes.Numeric);
			// Code 2 comes before code 0, so any list built from this order starts with the QUASALIX
			// P60 entry rather than None.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "QuasalixP60", "QUASALIX P60", "QUASALIX P60"));
			// The code 0 entry is the second of the three added.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "None", "None", "None"));
			// Codes used are 2, 0 and 4 only. A stored 1 or 3 matches no entry in this shortlist.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "PegasusP60", "Pegasus P60", "Pegasus P60"));
			
			// The caller adds this object straight into the field list.
			return result;
		}
		
		/// <summary>
		/// Same pattern as Field_wp_formtyp, but the codes 0, 1 and 2 are added in ascending order,
		/// so the list starts with None.
		/// </summary>
		private DataDictionaryAssistantField Field_wp_p32freq()
		{
			DataDictionaryAssistantField result = new DataDictionaryAssistantField("wp_p32freq", "P32 Pay Frequency", "P32 Pay Frequency", FieldDataTypes.Numeric);
			// Code 0 means None here, so for this column a zero value matches the None entry.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "None", "None", "None"));
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Monthly", "Monthly", "Monthly"));
			// Highest code in this shortlist. Values above 2 match no entry.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Quarterly", "Quarterly", "Quarterly"));
			
			return result;
		}
		
		/// <summary>
		/// Codes run from 1 to 3, so None is code 1 here, unlike the code 0 used for None in the
		/// other two helpers. A stored 0 matches no entry in this shortlist.
		/// </summary>
		private DataDictionaryAssistantField Field_wp_prvdr()
		{
			DataDictionaryAssistantField result = new DataDictionaryAssistantField("wp_prvdr", "Pen. Provider Link", "Pen. Provider Link", FieldDataTypes.Numeric);
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
			// In this helper the second argument differs in letter case from the display text in
			// the last two arguments. It shows the name and the displayed text are passed
			// separately.
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Nest", "NEST", "NEST"));
			result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Now", "NOW", "NOW"));
			
			// Returned to InitialiseFieldList, which adds it at the matching position in the list.
			return result;
		}
}
}
