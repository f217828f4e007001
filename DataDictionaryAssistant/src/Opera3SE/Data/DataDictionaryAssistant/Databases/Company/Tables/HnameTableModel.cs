/*
 * Describes the "hname" table of a company database as data-dictionary metadata, so callers can
 * read its module, caption, availability flags, fields and joins through IDataDictionaryTable. The
 * owning database is fixed by the constructor. Joins are not created here: code in the same
 * assembly pushes them in through AddJoin, and three properties read that one list, either whole
 * or filtered by which end of each join this instance sits on. The field list is built only on the
 * first read of Fields and reused afterwards, so building it costs nothing until a caller asks.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most interface members are implemented explicitly, so they can be reached only through an
	/// IDataDictionaryTable reference. Fields is the exception: it is public and can be read on the
	/// class type itself.
	/// </summary>
	public class HnameTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read. The null is the "not built yet" marker that
		/// Fields checks, and only InitialiseFieldList assigns this field.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Assigned once in the constructor and returned unchanged by Database. The argument is not
		/// checked, so a null passed in comes back as null.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created at construction so that AddJoin and the three join properties work before any
		/// join is added. With no joins, Joins, ParentJoins and ChildJoins are all empty.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#region Constructors

		/// <summary>
		/// Internal, so only code in the same assembly can create a table model and tie it to its
		/// parent database.
		/// </summary>
		internal HnameTableModel(IDataDictionaryDatabase parentDatabase) : base()
		{
			_database = parentDatabase;
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Appends without any checks. The same join added twice shows up twice in every join
		/// property. A join whose ends are both other tables is listed in Joins but in neither
		/// ParentJoins nor ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion Public Methods

		#region Interface Implementation

		IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

		/// <summary>
		/// Returns the backing list itself, not a copy. A reference obtained earlier therefore also
		/// shows joins added by later AddJoin calls.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

		/// <summary>
		/// The module name and its one-letter code are fixed constants, the same for every instance
		/// whatever database it belongs to.
		/// </summary>
		string IDataDictionaryTable.Module => "Personnel";

		string IDataDictionaryTable.ModuleShortCode => "H";

		string IDataDictionaryTable.Caption => "Personnel Employees";

		/// <summary>
		/// The physical table name that generated code and queries address. Caption above is only
		/// the human-readable label.
		/// </summary>
		string IDataDictionaryTable.TableName => "hname";

		/// <summary>
		/// Both availability flags are constant true, so this table is always offered to both
		/// consumers.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL => true;

		bool IDataDictionaryTable.IsAvailableInReportingServices => true;

		/// <summary>
		/// Each read wraps the same underlying list in a new read-only wrapper. Callers cannot add
		/// or remove fields through it, and the list is never changed after it is built.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Only the first read builds the list. Every later read finds _fields non-null and
				// reuses the same field objects.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Joins in which this table is the child, which lead to its parents. The comparison is by
		/// reference, because == on an interface type compares references. ToList takes a snapshot,
		/// so joins added afterwards do not appear in a collection already returned. Example: with
		/// join A (parent = this) and join B (child = this), this returns [B].
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

		/// <summary>
		/// The mirror of ParentJoins: joins in which this table is the parent. With the same A and
		/// B, this returns [A]. A join with this table at both ends appears in both properties.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		#endregion Interface Implementation

		#region Private Methods

		/// <summary>
		/// Assigns a new list and then adds 126 field definitions, in ascending order of field
		/// name. Each definition's arguments are, in order, the column name, two text values and a
		/// data type. Adding, removing or retyping a column means editing one entry here, and the
		/// list is read only through Fields.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			// The second and third arguments carry the same text in every entry of this list. The
			// text values follow the column names, so the visible order is by name, not by
			// meaning.
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
// Count-like values such as qualifications, dependents and licence points use Real, because no
// integer type appears anywhere in this list.
_fields.Add(new Core.DataDictionaryAssistantField("hr_alevels","A Levels","A Levels",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_badge","Badge Number","Badge Number",FieldDataTypes.Character));
// Each "Legacy" benefit appears as a triple sharing one stem, ending in c (Memo comment), l
// (Logical flag) and v (Real value). Example: hr_bloanc, hr_bloanl, hr_bloanv. Keep the three
// entries of a triple in step when changing one.
_fields.Add(new Core.DataDictionaryAssistantField("hr_bloanc","Legacy - Ben Loan Comment","Legacy - Ben Loan Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_bloanl","Legacy - Beneficial Loan Flag","Legacy - Beneficial Loan Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_bloanv","Legacy - Ben Loan Value","Legacy - Ben Loan Value",FieldDataTypes.Real));
// The contact 1 block (hr_c1...) and the contact 2 block (hr_c2...) mirror each other entry for
// entry, with 14 columns and matching types in each. A change to one block usually needs the same
// change in the other.
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1addr1","Contact 1 Address 1","Contact 1 Address 1",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1addr2","Contact 1 Address 2","Contact 1 Address 2",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1addr3","Contact 1 Address 3","Contact 1 Address 3",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1addr4","Contact 1 Address 4","Contact 1 Address 4",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1addr5","Contact 1 Address 5","Contact 1 Address 5",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1emerg","Contact 1 Emergency","Contact 1 Emergency",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1foren","Contact 1 Forenames","Contact 1 Forenames",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1htel","Contact 1 Home Tel.","Contact 1 Home Tel.",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1mtel","Contact 1 Mobile Tel","Contact 1 Mobile Tel",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1nxtk","Contact 1 Next Kin","Contact 1 Next Kin",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1rel","Contact 1 Relation","Contact 1 Relation",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1surn","Contact 1 Surname","Contact 1 Surname",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1title","Contact 1 Title","Contact 1 Title",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c1wtel","Contact 1 Work Tel.","Contact 1 Work Tel.",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2addr1","Contact 2 Address 1","Contact 2 Address 1",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2addr2","Contact 2 Address 2","Contact 2 Address 2",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2addr3","Contact 2 Address 3","Contact 2 Address 3",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2addr4","Contact 2 Address 4","Contact 2 Address 4",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2addr5","Contact 2 Address 5","Contact 2 Address 5",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2emerg","Contact 2 Emergency","Contact 2 Emergency",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2foren","Contact 2 Forenames","Contact 2 Forenames",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2htel","Contact 2 Home Tel.","Contact 2 Home Tel.",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2mtel","Contact 2 Mobile Tel","Contact 2 Mobile Tel",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2nxtk","Contact 2 Next Kin","Contact 2 Next Kin",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2rel","Contact 2 Relation","Contact 2 Relation",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2surn","Contact 2 Surname","Contact 2 Surname",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2title","Contact 2 Title","Contact 2 Title",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_c2wtel","Contact 2 Work Tel.","Contact 2 Work Tel.",FieldDataTypes.Character));
// The car-related columns are split between yes/no flags (Logical) and free text (Character), with
// no value field except in the legacy triple that follows.
_fields.Add(new Core.DataDictionaryAssistantField("hr_carinsb","Car Insured For Business Use","Car Insured For Business Use",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_carownr","Car Owner","Car Owner",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_carreg","Car Registration","Car Registration",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_ccc","Legacy - Company Car Comment","Legacy - Company Car Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_ccl","Legacy - Company Car Flag","Legacy - Company Car Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_ccv","Legacy - Company Car Value","Legacy - Company Car Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_cfbc","Legacy - Car Fuel Ben Comment","Legacy - Car Fuel Ben Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_cfbl","Legacy - Car Fuel Ben Flag","Legacy - Car Fuel Ben Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_cfbv","Legacy - Car Fuel Ben Value","Legacy - Car Fuel Ben Value",FieldDataTypes.Real));
// Checking information is recorded as one date plus two checker identifiers stored as text.
_fields.Add(new Core.DataDictionaryAssistantField("hr_chkdte","Date Checked","Date Checked",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_chkr1id","ID of Checker","ID of Checker",FieldDataTypes.Character));
// This column has exactly the same text as hr_chkr1id, so only the column name tells the two
// checker columns apart.
_fields.Add(new Core.DataDictionaryAssistantField("hr_chkr2id","ID of Checker","ID of Checker",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_cntmemo","Contacts Memo","Contacts Memo",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_compcar","Company Car","Company Car",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_depend","Dependents","Dependents",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_disabl","Disabled","Disabled",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_disabln","Disabled Number","Disabled Number",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_edchk","Quals Checked","Quals Checked",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_eddets","Educational Details","Educational Details",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_edsubc","Legacy - Educ Assist Comment","Legacy - Educ Assist Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_edsubl","Legacy - Educ Assist Flag","Legacy - Educ Assist Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_edsubv","Legacy - Educ Assist Value","Legacy - Educ Assist Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_email","Personnel E-Mail Address","Personnel E-Mail Address",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_ethnico","Ethnic Origin","Ethnic Origin",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_eyetest","Eye Test Date","Eye Test Date",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthch","Futher Checked","Futher Checked",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthde","Further Details","Further Details",FieldDataTypes.Memo));
// The further-education dates come as a from/to pair of Date columns, like the school dates
// hr_sdatef and hr_sdatet further down.
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthdf","Further Date From","Further Date From",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthdt","Further Date To","Further Date To",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthed","Further Education","Further Education",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_furthql","Further Qual.","Further Qual.",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_gcse","GCSE's","GCSE's",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_group","Employee Group","Employee Group",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_holcarr","No. Holiday Days Carried-Over","No. Holiday Days Carried-Over",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_hourly","Hourly Paid","Hourly Paid",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_htele","Home Telephone No.","Home Telephone No.",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_jtitle","Job Title","Job Title",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_liccln","Clean Licence","Clean Licence",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_licno","Licence Number","Licence Number",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_locker","Locker Number","Locker Number",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_maiden","Maiden Name","Maiden Name",FieldDataTypes.Character));
// Stored as a text code rather than a Logical or a number, so its meaning depends on whatever
// values the code takes.
_fields.Add(new Core.DataDictionaryAssistantField("hr_marital","Marital Status Code","Marital Status Code",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_meddate","Medical Date","Medical Date",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_miscc","Legacy - Misc Comment","Legacy - Misc Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_miscl","Legacy - Miscellaneous Flag","Legacy - Miscellaneous Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_miscv","Legacy - Misc Value","Legacy - Misc Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_mobile","Mobile Phone Number","Mobile Phone Number",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_mobper","Personal Mobile Flag","Personal Mobile Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_nursec","Legacy - Nursery Comment","Legacy - Nursery Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_nursel","Legacy - Nursery Flag","Legacy - Nursery Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_nursev","Legacy - Nursery Value","Legacy - Nursery Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_nvqs","NVQ's","NVQ's",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_oeduc","Other Certs","Other Certs",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_olevels","O Levels","O Levels",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_others","Other Qualifications","Other Qualifications",FieldDataTypes.Character));
// Memo columns, such as this one, hr_cntmemo and the educational details, hold free text of
// unbounded length, unlike the Character columns.
_fields.Add(new Core.DataDictionaryAssistantField("hr_permemo","Memo","Memo",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_pmc","Legacy - Priv Medical Comm","Legacy - Priv Medical Comm",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_pml","Legacy - Priv Medical Flag","Legacy - Priv Medical Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_pmv","Legacy - Priv Medical Value","Legacy - Priv Medical Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_points","Points on Licence","Points on Licence",FieldDataTypes.Real));
// Employee Reference is a Character column. The table's numeric key is the separate Autoinc column
// id further down.
_fields.Add(new Core.DataDictionaryAssistantField("hr_ref","Employee Reference","Employee Reference",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_relocc","Legacy - Relocation Comment","Legacy - Relocation Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_relocl","Legacy - Relocation Flag","Legacy - Relocation Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_relocv","Legacy - Relocation Value","Legacy - Relocation Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_school","School Attended","School Attended",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("hr_sdatef","School Date From","School Date From",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_sdatet","School Date To","School Date To",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("hr_slevels","AS Levels","AS Levels",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_smoker","Smoker","Smoker",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_subsc","Legacy - Subs Comment","Legacy - Subs Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_subsl","Legacy - Subs Flag","Legacy - Subs Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_subsv","Legacy - Subs Value","Legacy - Subs Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_tasc","Legacy - Trav & Subs Comment","Legacy - Trav & Subs Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_tasl","Legacy - Trav & Subs Flag","Legacy - Trav & Subs Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_tasv","Legacy - Trav & Subs Value","Legacy - Trav & Subs Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_telc","Legacy - Telephone Comment","Legacy - Telephone Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_tell","Legacy - Telephone Flag","Legacy - Telephone Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_telv","Legacy - Telephone Value","Legacy - Telephone Value",FieldDataTypes.Real));
_fields.Add(new Core.DataDictionaryAssistantField("hr_verdob","DOB Verified","DOB Verified",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_vouchc","Legacy - Vouchers Comment","Legacy - Vouchers Comment",FieldDataTypes.Memo));
_fields.Add(new Core.DataDictionaryAssistantField("hr_vouchl","Legacy - Vouchers Flag","Legacy - Vouchers Flag",FieldDataTypes.Logical));
_fields.Add(new Core.DataDictionaryAssistantField("hr_vouchv","Legacy - Vouchers Value","Legacy - Vouchers Value",FieldDataTypes.Real));
// The only Autoinc column in the list, so it is the one column whose values the database
// generates.
_fields.Add(new Core.DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.Autoinc));
_fields.Add(new Core.DataDictionaryAssistantField("pwxid","PWX Unique ID","PWX Unique ID",FieldDataTypes.Character));
// The sq_ columns record amendment and creation as three parts each: a Date, a time held as
// Character, and a user held as Character. They sit apart from datecreated and datemodified, which
// are plain Date columns.
_fields.Add(new Core.DataDictionaryAssistantField("sq_amdate","Amendment Date","Amendment Date",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("sq_amtime","Amendment Time","Amendment Time",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("sq_amuser","Amendment User","Amendment User",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("sq_crdate","Creation Date","Creation Date",FieldDataTypes.Date));
_fields.Add(new Core.DataDictionaryAssistantField("sq_crtime","Creation Time","Creation Time",FieldDataTypes.Character));
_fields.Add(new Core.DataDictionaryAssistantField("sq_cruser","Creation User","Creation User",FieldDataTypes.Character));
// The only Timestamp column, and the last entry added. Because the list is in name order, a new
// column must be placed by its name, not simply appended after this one.
_fields.Add(new Core.DataDictionaryAssistantField("state","State","State",FieldDataTypes.Timestamp));
		}

		#endregion Private Methods
	}
}
