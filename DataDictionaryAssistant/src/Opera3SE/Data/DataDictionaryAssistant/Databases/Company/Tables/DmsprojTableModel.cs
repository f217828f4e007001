/*
 * Describes one database table to the data dictionary: its fixed name, caption, module and
 * reporting flags, its column list, and its joins. The owning database is passed in at
 * construction, joins are pushed in afterwards through AddJoin, and the column list is built on
 * first read of Fields. ParentJoins and ChildJoins both filter the one shared join list by
 * comparing each join's child or parent table against this instance.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Every interface member except Fields is implemented explicitly, so callers reach them only
	/// through an IDataDictionaryTable reference, not through a DmsprojTableModel variable.
	/// </summary>
	public class DmsprojTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until the first read of Fields, which fills it through InitialiseFieldList;
		/// nothing else assigns it.
		/// </summary>
		private List<IDataDictionaryField> _fields = null;
		/// <summary>
		/// Assigned once by the constructor and handed back unchanged by Database.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join added, whichever side this table sits on; it starts empty, so Joins,
		/// ParentJoins and ChildJoins return empty collections rather than null before any AddJoin
		/// call.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so only code in this assembly can create the model; parentDatabase is stored
		/// without a null check, and a null simply comes back from Database.
		/// </summary>
		internal DmsprojTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates or for whether the join involves this table. A
		/// join added twice shows up twice in every join view. A join naming neither side appears
		/// in Joins but in neither ParentJoins nor ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region database



		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Returns the live list typed as read-only, so joins added later through AddJoin show up
		/// in a collection a caller already holds.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		/// <summary>
		/// Fixed text; every instance reports the same module, short code, caption and table name.
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get { return "Sales Pipeline Management"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "X"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Sales Projects"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "dmsproj"; }
		}

		/// <summary>
		/// Constant true, as is IsAvailableInReportingServices below.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}


		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}
		#endregion

		#region fields

		/// <summary>
		/// Lazy: the first read builds the list, and later reads reuse it. AsReadOnly makes a new
		/// wrapper on each call, but every wrapper views the same underlying list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// A null check is the only guard, so the list is built once per instance on the
				// first call and never rebuilt.
				if(_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		#endregion



		/// <summary>
		/// Joins in which this table is the child. For example, a join with ParentTable set to
		/// another table T and ChildTable set to this instance appears here and not in ChildJoins.
		/// ToList takes a snapshot, so unlike Joins the result does not change after later AddJoin
		/// calls.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Mirror of ParentJoins: keeps joins whose ParentTable is this instance, also as a
		/// snapshot copy.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Builds all 69 column entries in one pass, each from a column name, two text labels and a
		/// data type. The order of the Add calls is the order Fields exposes.
		/// </summary>
		private void InitialiseFieldList()
		{

			// Replaces the null reference with a fresh list before any Add, which is what keeps
			// Fields from building it again.
			_fields = new List<IDataDictionaryField>();

			// Names run in ordinal string order, which is why lsearch10 through lsearch19 sit
			// between lsearch1 and lsearch2. A new column's position in Fields depends only on
			// where its Add call is placed.
			_fields.Add(new DataDictionaryAssistantField("aclosedate", "Actual Closure Date", "Actual Closure Date", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("addvalue", "Additional Value 1", "Additional Value 1", FieldDataTypes.Decimal));

			_fields.Add(new DataDictionaryAssistantField("addvalue2", "Additional Value 2", "Additional Value 2", FieldDataTypes.Decimal));

			_fields.Add(new DataDictionaryAssistantField("addvalue3", "Additional Value 3", "Additional Value 3", FieldDataTypes.Decimal));

			// changedon and createdon are typed DateTime, while datecreated, datemodified and the
			// chase and closure dates use DateTimeOffset.
			_fields.Add(new DataDictionaryAssistantField("changedon", "Changed On", "Changed On", FieldDataTypes.DateTime));

			_fields.Add(new DataDictionaryAssistantField("competitor", "Main Competitor", "Main Competitor", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("contid", "Contact ID", "Contact ID", FieldDataTypes.Integer));

			_fields.Add(new DataDictionaryAssistantField("createdid", "Created ID", "Created ID", FieldDataTypes.Integer));

			_fields.Add(new DataDictionaryAssistantField("createdon", "Created On", "Created On", FieldDataTypes.DateTime));

			// The labels for cudf1 to cudf8 end in a trailing space, which is kept as is, so any
			// exact string match against them must include it.
			_fields.Add(new DataDictionaryAssistantField("cudf1", "User Field 1 ", "User Field 1 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf2", "User Field 2 ", "User Field 2 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf3", "User Field 3 ", "User Field 3 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf4", "User Field 4 ", "User Field 4 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf5", "User Field 5 ", "User Field 5 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf6", "User Field 6 ", "User Field 6 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf7", "User Field 7 ", "User Field 7 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("cudf8", "User Field 8 ", "User Field 8 ", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTimeOffset));

			// The two labels can differ: here the third one is shortened to "Expected Shipment".
			_fields.Add(new DataDictionaryAssistantField("eshipdate", "Expected Shipment Date", "Expected Shipment", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("exclquotes", "Exclude Quote Values", "Exclude Quote Values", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("fclosedate", "Forcasted Closure Date", "Forcasted Closure Date", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("groupid", "Contact Group", "Contact Group", FieldDataTypes.Integer));

			_fields.Add(new DataDictionaryAssistantField("histtext", "History Text", "History Text", FieldDataTypes.Text));

			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));

			_fields.Add(new DataDictionaryAssistantField("jccode", "Job Costing Cost Code", "Job Costing Cost Code", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("jid", "Job Costing Line Id", "Job Costing Line Id", FieldDataTypes.Decimal));

			_fields.Add(new DataDictionaryAssistantField("jjob", "Job Costing Job", "Job Costing Job", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("jline", "Job Costing Line", "Job Costing Line", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("jphase", "Job Costing Phase", "Job Costing Phase", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("lastchase", "Last Chase Date", "Last Chase Date", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("lproject", "Installation Project", "Installation Project", FieldDataTypes.Varchar));

			// lsearch1 to lsearch11, lsearch13 and lsearch14 use the short "Search Field n" as
			// their third argument. lsearch12 and lsearch15 to lsearch20 repeat the full label.
			_fields.Add(new DataDictionaryAssistantField("lsearch1", "User Defined Search Field 1", "Search Field 1", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch10", "User Defined Search Field 10", "Search Field 10", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch11", "User Defined Search Field 11", "Search Field 11", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch12", "User Defined Search Field 12", "User Defined Search Field 12", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch13", "User Defined Search Field 13", "Search Field 13", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch14", "User Defined Search Field 14", "Search Field 14", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch15", "User Defined Search Field 15", "User Defined Search Field 15", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch16", "User Defined Search Field 16", "User Defined Search Field 16", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch17", "User Defined Search Field 17", "User Defined Search Field 17", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch18", "User Defined Search Field 18", "User Defined Search Field 18", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch19", "User Defined Search Field 19", "User Defined Search Field 19", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch2", "User Defined Search Field 2", "Search Field 2", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch20", "User Defined Search Field 20", "User Defined Search Field 20", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch3", "User Defined Search Field 3", "Search Field 3", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch4", "User Defined Search Field 4", "Search Field 4", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch5", "User Defined Search Field 5", "Search Field 5", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch6", "User Defined Search Field 6", "Search Field 6", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch7", "User Defined Search Field 7", "Search Field 7", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch8", "User Defined Search Field 8", "Search Field 8", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("lsearch9", "User Defined Search Field 9", "Search Field 9", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("n_msgid", "Notification Message ID", "Notification Message ID", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("nextchase", "Next Chase Date", "Next Chase Date", FieldDataTypes.DateTimeOffset));

			_fields.Add(new DataDictionaryAssistantField("ownerid", "Owner ID", "Owner ID", FieldDataTypes.Integer));

			// Shows the widest gap between the labels: "Percentage Chance Of Closure" against
			// "Closure %".
			_fields.Add(new DataDictionaryAssistantField("percentage", "Percentage Chance Of Closure", "Closure %", FieldDataTypes.Decimal));

			_fields.Add(new DataDictionaryAssistantField("pipeexcl", "Exclude From Pipeline", "Exclude From Pipeline", FieldDataTypes.Varchar));

			_fields.Add(new DataDictionaryAssistantField("projcode", "Sales Project Code", "Code", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("projdesc", "Sales Project Description", "Description", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("projnotes", "Notes", "Notes", FieldDataTypes.Text));

			_fields.Add(new DataDictionaryAssistantField("reason", "Lost / Won Sale Reason", "Reason", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("referred", "Referral Method", "Referral Method", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("resellerid", "Reseller / Agent ID", "Reseller", FieldDataTypes.Integer));

			_fields.Add(new DataDictionaryAssistantField("result", "Result", "Result", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("salestage", "Sales Stage", "Sales Stage", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("saletype", "Sales Type", "Sales Type", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("servarea", "Service Area", "Service Area", FieldDataTypes.String));

			_fields.Add(new DataDictionaryAssistantField("sprojid", "Sales Project ID", "Sales Project ID", FieldDataTypes.Integer));

			// Last entry, typed Memo, unlike projnotes and histtext, which use Text.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
		}
	}
}
