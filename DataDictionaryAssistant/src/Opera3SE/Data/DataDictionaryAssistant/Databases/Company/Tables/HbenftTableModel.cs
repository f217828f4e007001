/*
 * Describes one company-database table, column by column, through the data dictionary interface:
 * fixed table attributes, a list of typed field definitions, and the joins that link it to other
 * tables. The owning database creates the table through the internal constructor, passing itself
 * as parent, and then registers joins one at a time through AddJoin. Joins, ParentJoins and
 * ChildJoins all read that one shared join list; the last two filter it by which side of each join
 * this object sits on. Field definitions are not built until Fields is first read. At that point
 * InitialiseFieldList fills the list once, and three helper methods supply the fuel-type columns,
 * which carry a fixed set of coded values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Nearly every interface member is implemented explicitly, so callers reach it only through an
	/// IDataDictionaryTable reference. Fields is public and can also be read on the class type
	/// itself.
	/// </summary>
	public class HbenftTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read. After InitialiseFieldList assigns it, nothing
		/// replaces or clears it, so the field objects are created once per table instance and
		/// every later read shares them.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// The null initialiser is always overwritten by the constructor, the only place this field
		/// is assigned, so it holds whatever parent was passed in.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created empty at construction, so Joins, ParentJoins and ChildJoins return empty
		/// collections rather than null before any AddJoin call. It only ever grows, through
		/// AddJoin; nothing in this class removes an entry.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		/// <summary>
		/// Internal, so only code in the same assembly can create the table. The parent is stored
		/// exactly as given, with no null check; a null parent simply comes back as null from
		/// Database.
		/// </summary>
		internal HbenftTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// Appends with no check for duplicates or for which tables the join connects. Adding the
		/// same join twice makes it appear twice in every view. A join that names neither side as
		/// this table is kept in Joins but appears in neither ParentJoins nor ChildJoins. The views
		/// list joins in the order they were added here.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// Returns the parent database handed to the constructor, unchanged for the life of the
		/// object.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Hands back the list itself, typed as a read-only collection, rather than a copy. A
		/// collection obtained here therefore also shows joins added later through AddJoin, unlike
		/// the snapshots returned by ParentJoins and ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		/// <summary>
		/// These table attributes are constants that depend on no instance state. Every instance
		/// reports the same module, short code, caption and physical table name, whether or not its
		/// fields have been loaded.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Personnel"; } }
		string IDataDictionaryTable.ModuleShortCode {get {return "H"; } }
		string IDataDictionaryTable.Caption {get {return "Benefits"; } }
		string IDataDictionaryTable.TableName {get {return "hbenft"; } }
		/// <summary>
		/// Both availability flags are fixed at true for this table; no instance state or parent
		/// database setting changes them.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL {get{return true;} }
		bool IDataDictionaryTable.IsAvailableInReportingServices {get{return true;} }

		/// <summary>
		/// Builds the field definitions on first access and returns a read-only view of them on
		/// every access.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// This null test is the only trigger for building the list. The first read pays
				// for creating all 173 field objects; later reads skip straight to the return.
				if (_fields == null)
					InitialiseFieldList();
				
				// AsReadOnly wraps the existing list instead of copying it. Callers cannot add or
				// remove fields through the result, and although each call returns a new wrapper
				// object, every wrapper shows the same field instances in the same order.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Joins in which this table is the child side, which lead up to parent tables. For
		/// example, with join A (parent X, child this) and join B (parent this, child Y),
		/// ParentJoins holds only A and ChildJoins only B. A join with this table on both sides
		/// appears in both views.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// The == test on interface-typed references compares object identity, so a join
				// matches only if it holds this very instance, not another object describing the
				// same table. ToList copies the matches at call time, so joins added afterwards
				// are missing from an already returned result. AddJoin order is kept.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Joins in which this table is the parent side, which lead down to child tables. The
		/// filter mirrors ParentJoins on the opposite end of each join.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// As in ParentJoins, the match is by object identity, and the result is a snapshot
				// taken at call time. A later AddJoin does not change it.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Called only from the Fields getter while _fields is null, so in normal use it runs once
		/// per instance. It defines every column the table exposes, in the order callers will see
		/// them.
		/// </summary>
		private void InitialiseFieldList()
		{
			// A fresh list is assigned before any entry is added. The 173 Add calls that follow
			// give Fields a count of 173, in exactly the order shown.
			_fields = new List<IDataDictionaryField>();

			// Each entry passes a column name, two descriptive strings (identical in each entry
			// here) and a FieldDataTypes value. Entries follow alphabetical order of column name:
			// datecreated and datemodified come before the hf_ columns, and id, the sq_ columns
			// and state come after hf_ref.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_aamtgd", "Amt Mde Good/Tax Ded. (A)", "Amt Mde Good/Tax Ded. (A)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_acashe", "Csh Eqv./Rlvt Amt (A)", "Csh Eqv./Rlvt Amt (A)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_acomnt", "Comments (A)", "Comments (A)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_acostmk", "Cst/Mkt Val./Amt Frgn. (A)", "Cst/Mkt Val./Amt Frgn. (A)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_adesc", "Asset Description", "Asset Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_bamtpd", "Amount Paid (B)", "Amount Paid (B)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_bcomnt", "Comments (B)", "Comments (B)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_bdesc", "Payment Description (B)", "Payment Description (B)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_btaxnot", "Tax on Notional Payments (B)", "Tax on Notional Payments (B)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_camtgd", "Amt Mde Good/Tax Ded. (C)", "Amt Mde Good/Tax Ded. (C)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ccashe", "Csh Eqv./Rlvt Amt (C)", "Csh Eqv./Rlvt Amt (C)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ccomnt", "Comments (C)", "Comments (C)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_cgross", "Gross Amt/Amt Frgn. (C)", "Gross Amt/Amt Frgn. (C)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_dcashe", "Csh Eqv./Rlvt Amt (D)", "Csh Eqv./Rlvt Amt (D)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_dcomnt", "Comments (D)", "Comments (D)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_eamtgd", "Amount Made Good (E)", "Amount Made Good (E)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ecomnt", "Comments (E)", "Comments (E)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_egross", "Gross Amount (E)", "Gross Amount (E)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_etxpay", "Taxable Payment (E)", "Taxable Payment (E)", FieldDataTypes.Decimal));
			// Cars 1, 2 and 3 each get the same block of twenty columns, numbered by the digit
			// after hf_f. The blocks differ only in that digit and the car number in the captions,
			// so a change to one car's columns normally has to be repeated for the other two.
			_fields.Add(new DataDictionaryAssistantField("hf_f1accaf", "Car 1 Acc Price After (F)", "Car 1 Acc Price After (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1accfr", "Car 1 Acc Price 1st (F)", "Car 1 Acc Price 1st (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1amtpd", "Car 1 Amount Paid (F)", "Car 1 Amount Paid (F)", FieldDataTypes.Decimal));
			// Business mileage and fuel type are captioned as indicators but typed Decimal, so any
			// code they hold is numeric. Only the ft12 column in each car block is given a list of
			// coded values.
			_fields.Add(new DataDictionaryAssistantField("hf_f1busml", "Car 1 Business Mileage Ind (F)", "Car 1 Business Mileage Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1capct", "Car 1 Capital Contrib (F)", "Car 1 Capital Contrib (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1cashe", "Car 1 Csh Eqv./Rlvt Amt (F)", "Car 1 Csh Eqv./Rlvt Amt (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1co2am", "Car 1 Appr. Zero CO2 Mileage", "Car 1 Appr. Zero CO2 Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1co2em", "Car 1 CO2 Emissions (F)", "Car 1 CO2 Emissions (F)", FieldDataTypes.Decimal));
			// The two CO2 flag columns are Logical, while the CO2 mileage and emissions columns on
			// the lines just above are Decimal.
			_fields.Add(new DataDictionaryAssistantField("hf_f1co2mt", "Car 1 Appr. Zero CO2 Mile", "Car 1 Appr. Zero CO2 Mile", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f1co2na", "Car 1 No approved CO2 fig. (F)", "Car 1 No approved CO2 fig. (F)", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f1comnt", "Car 1 Comments (F)", "Car 1 Comments (F)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_f1cshef", "Cr 1 Fl Csh Eqv./Amt Frgn. (F)", "Cr 1 Fl Csh Eqv./Amt Frgn. (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1dataf", "Car 1 Date Available From (F)", "Car 1 Date Available From (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f1datat", "Car 1 Date Available To (F)", "Car 1 Date Available To (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f1datfr", "Car 1 Date 1st Reg (F)", "Car 1 Date 1st Reg (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f1engsz", "Car 1 Engine Size (F)", "Car 1 Engine Size (F)", FieldDataTypes.Decimal));
			// Unlike its neighbours, this field comes from a helper that also attaches its coded
			// values. The call sits between engsz and fuelt so the list keeps its alphabetical
			// order.
			_fields.Add(Field_hf_f1ft12());
			_fields.Add(new DataDictionaryAssistantField("hf_f1fuelt", "Car 1 Fuel Type Ind (F)", "Car 1 Fuel Type Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1lispr", "Car 1 List Price (F)", "Car 1 List Price (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f1mkmdl", "Car 1 Make/Model (F)", "Car 1 Make/Model (F)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_f2accaf", "Car 2 Acc Price After (F)", "Car 2 Acc Price After (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2accfr", "Car 2 Acc Price 1st (F)", "Car 2 Acc Price 1st (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2amtpd", "Car 2 Amount Paid (F)", "Car 2 Amount Paid (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2busml", "Car 2 Business Mileage Ind (F)", "Car 2 Business Mileage Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2capct", "Car 2 Capital Contrib (F)", "Car 2 Capital Contrib (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2cashe", "Car 2 Csh Eqv./Rlvt Amt (F)", "Car 2 Csh Eqv./Rlvt Amt (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2co2am", "Car 2 Appr. Zero CO2 Mileage", "Car 2 Appr. Zero CO2 Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2co2em", "Car 2 CO2 Emissions (F)", "Car 2 CO2 Emissions (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2co2mt", "Car 2 Appr. Zero CO2 Mile", "Car 2 Appr. Zero CO2 Mile", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f2co2na", "Car 2 No approved CO2 fig. (F)", "Car 2 No approved CO2 fig. (F)", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f2comnt", "Car 2 Comments (F)", "Car 2 Comments (F)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_f2cshef", "Cr 2 Fl Csh Eqv./Amt Frgn. (F)", "Cr 2 Fl Csh Eqv./Amt Frgn. (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2dataf", "Car 2 Date Available From (F)", "Car 2 Date Available From (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f2datat", "Car 2 Date Available To (F)", "Car 2 Date Available To (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f2datfr", "Car 2 Date 1st Reg (F)", "Car 2 Date 1st Reg (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f2engsz", "Car 2 Engine Size (F)", "Car 2 Engine Size (F)", FieldDataTypes.Decimal));
			// The same helper pattern is used for car 2. Its position between engsz and fuelt
			// matches car 1's block.
			_fields.Add(Field_hf_f2ft12());
			_fields.Add(new DataDictionaryAssistantField("hf_f2fuelt", "Car 2 Fuel Type Ind (F)", "Car 2 Fuel Type Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2lispr", "Car 2 List Price (F)", "Car 2 List Price (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f2mkmdl", "Car 2 Make/Model (F)", "Car 2 Make/Model (F)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_f3accaf", "Car 3 Acc Price After (F)", "Car 3 Acc Price After (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3accfr", "Car 3 Acc Price 1st (F)", "Car 3 Acc Price 1st (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3amtpd", "Car 3 Amount Paid (F)", "Car 3 Amount Paid (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3busml", "Car 3 Business Mileage Ind (F)", "Car 3 Business Mileage Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3capct", "Car 3 Capital Contrib (F)", "Car 3 Capital Contrib (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3cashe", "Car 3 Csh Eqv./Rlvt Amt (F)", "Car 3 Csh Eqv./Rlvt Amt (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3co2am", "Car 3 Appr. Zero CO2 Mileage", "Car 3 Appr. Zero CO2 Mileage", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3co2em", "Car 3 CO2 Emissions (F)", "Car 3 CO2 Emissions (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3co2mt", "Car 3 Appr. Zero CO2 Mile", "Car 3 Appr. Zero CO2 Mile", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f3co2na", "Car 3 No approved CO2 fig. (F)", "Car 3 No approved CO2 fig. (F)", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_f3comnt", "Car 3 Comments (F)", "Car 3 Comments (F)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_f3cshef", "Cr 3 Fl Csh Eqv./Amt Frgn. (F)", "Cr 3 Fl Csh Eqv./Amt Frgn. (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3dataf", "Car 3 Date Available From (F)", "Car 3 Date Available From (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f3datat", "Car 3 Date Available To (F)", "Car 3 Date Available To (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f3datfr", "Car 3 Date 1st Reg (F)", "Car 3 Date 1st Reg (F)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_f3engsz", "Car 3 Engine Size (F)", "Car 3 Engine Size (F)", FieldDataTypes.Decimal));
			// Car 3's fuel-type field is built the same way, completing the three helper-built
			// fields in the list.
			_fields.Add(Field_hf_f3ft12());
			_fields.Add(new DataDictionaryAssistantField("hf_f3fuelt", "Car 3 Fuel Type Ind (F)", "Car 3 Fuel Type Ind (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3lispr", "Car 3 List Price (F)", "Car 3 List Price (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_f3mkmdl", "Car 3 Make/Model (F)", "Car 3 Make/Model (F)", FieldDataTypes.String));
			// The free-fuel withdrawal dates and reinstated flags for cars 2 and 3 sit here. Car
			// 1's counterparts, hf_ftdtfwd and hf_ftrein, appear a few lines further down because
			// sorting by column name separates them.
			_fields.Add(new DataDictionaryAssistantField("hf_fdtfwd2", "Date Free Fuel Withdrawn Car 2", "Date Free Fuel Withdrawn Car 2", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_fdtfwd3", "Date Free Fuel Withdrawn Car 3", "Date Free Fuel Withdrawn Car 3", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_frein2", "Free Fuel Reinstated Car 2", "Free Fuel Reinstated Car 2", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_frein3", "Free Fuel Reinstated Car 3", "Free Fuel Reinstated Car 3", FieldDataTypes.Logical));
			// These two total columns and the car 1 free-fuel pair share the hf_ft prefix. They
			// fall after the car 2 and 3 free-fuel columns in name order.
			_fields.Add(new DataDictionaryAssistantField("hf_ftcashe", "Tot. Csh Eqv./Rlvt Amt (F)", "Tot. Csh Eqv./Rlvt Amt (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ftcshef", "Tot. Fl Csh Eqv./Amt Frgn. (F)", "Tot. Fl Csh Eqv./Amt Frgn. (F)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ftdtfwd", "Date free fuel withdrawn Car 1", "Date free fuel withdrawn Car 1", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_ftrein", "Free fuel reinstated Car 1", "Free fuel reinstated Car 1", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_gcashe", "Csh Eqv./Amt Frgn. (G)", "Csh Eqv./Amt Frgn. (G)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_gcashfe", "Csh Eqv./Amt Frgn. Fuel (G)", "Csh Eqv./Amt Frgn. Fuel (G)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_gcomnt", "Comments (G)", "Comments (G)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_group", "Employee Group", "Employee Group", FieldDataTypes.String));
			// Two loans each get nine columns, numbered by the digit after hf_h, followed by one
			// shared comments column for the whole group.
			_fields.Add(new DataDictionaryAssistantField("hf_h1amt1", "Loan 1 Amt O/S 1 (H)", "Loan 1 Amt O/S 1 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1amt2", "Loan 1 Amt O/S 2 (H)", "Loan 1 Amt O/S 2 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1amt3", "Loan 1 Amt O/S 3 (H)", "Loan 1 Amt O/S 3 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1amt4", "Loan 1 Total Interest (H)", "Loan 1 Total Interest (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1cashe", "Loan 1 Csh Eqv./Rlvt Amt (H)", "Loan 1 Csh Eqv./Rlvt Amt (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1datds", "Loan 1 Date Discharged (H)", "Loan 1 Date Discharged (H)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_h1datmd", "Loan 1 Date Made (H)", "Loan 1 Date Made (H)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_h1intrs", "Loan 1 Interest Rate (H)", "Loan 1 Interest Rate (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h1nojb", "Loan 1 Borrowers (H)", "Loan 1 Borrowers (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2amt1", "Loan 2 Amt O/S 1 (H)", "Loan 2 Amt O/S 1 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2amt2", "Loan 2 Amt O/S 2 (H)", "Loan 2 Amt O/S 2 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2amt3", "Loan 2 Amt O/S 3 (H)", "Loan 2 Amt O/S 3 (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2amt4", "Loan 2 Total Interest (H)", "Loan 2 Total Interest (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2cashe", "Loan 2 Csh Eqv./Rlvt Amt (H)", "Loan 2 Csh Eqv./Rlvt Amt (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2datds", "Loan 2 Date Discharged (H)", "Loan 2 Date Discharged (H)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_h2datmd", "Loan 2 Date Made (H)", "Loan 2 Date Made (H)", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("hf_h2intrs", "Loan 2 Interest Rate (H)", "Loan 2 Interest Rate (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_h2nojb", "Loan 2 Borrowers (H)", "Loan 2 Borrowers (H)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_hcomnt", "Comments (H)", "Comments (H)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_iamtgd", "Amt Mde Good/Tax Ded. (I)", "Amt Mde Good/Tax Ded. (I)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_icashe", "Csh Eqv./Rlvt Amt (I)", "Csh Eqv./Rlvt Amt (I)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_icomnt", "Comments (I)", "Comments (I)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_icostu", "Cst to You/Amt Frgn. (I)", "Cst to You/Amt Frgn. (I)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_jcomnt", "Comments (J)", "Comments (J)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_jexcbn", "Excess and Benefit (J)", "Excess and Benefit (J)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_kamtgd", "Amt Mde Good/Tax Ded. (K)", "Amt Mde Good/Tax Ded. (K)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_kcashe", "Csh Eqv./Rlvt Amt (K)", "Csh Eqv./Rlvt Amt (K)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_kcomnt", "Comments (K)", "Comments (K)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_kcostu", "Cst to You/Amt Frgn. (K)", "Cst to You/Amt Frgn. (K)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_lamtgd", "Amt Mde Good/Tax Ded. (L)", "Amt Mde Good/Tax Ded. (L)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_lannval", "Cst of the Benf./Amt Frgn. (L)", "Cst of the Benf./Amt Frgn. (L)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_lcashe", "Csh Eqv. /Rlvt Amt (L)", "Csh Eqv. /Rlvt Amt (L)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_lcomnt", "Comments (L)", "Comments (L)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_ldesc", "Asset Description (L)", "Asset Description (L)", FieldDataTypes.String));
			// The letter in a caption does not always match the column prefix. The hf_n columns
			// are captioned (M) and most hf_o columns (N), so searching by caption letter and by
			// prefix can give different groups.
			_fields.Add(new DataDictionaryAssistantField("hf_mcomnt", "Comments (M) - Old", "Comments (M) - Old", FieldDataTypes.CommentMemo));
			// A single Logical flag sits among the decimal and text columns of this group; it is
			// the only flag in the (M) captions.
			_fields.Add(new DataDictionaryAssistantField("hf_mshare", "Share-Related Benefits (M)", "Share-Related Benefits (M)", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_n1amtgd", "Itm 1 Amt Mde Gd/Tax Ded. (M)", "Itm 1 Amt Mde Gd/Tax Ded. (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n1cashe", "Itm 1 Csh Eqv./Rlvt Amt (M)", "Itm 1 Csh Eqv./Rlvt Amt (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n1costu", "Itm 1 Cst to You/Amt Frgn. (M)", "Itm 1 Cst to You/Amt Frgn. (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n1desc", "Item 1 Description (M)", "Item 1 Description (M)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_n2amtgd", "Itm 2 Amt Mde Gd/Tax Ded. (M)", "Itm 2 Amt Mde Gd/Tax Ded. (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n2cashe", "Itm 2 Csh Eqv./Rlvt Amt (M)", "Itm 2 Csh Eqv./Rlvt Amt (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n2costu", "Itm 2 Cst to You/Amt Frgn. (M)", "Itm 2 Cst to You/Amt Frgn. (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n2desc", "Item 2 Description (M)", "Item 2 Description (M)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_n3amtgd", "Itm 3 Amt Made Good (M)", "Itm 3 Amt Made Good (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n3cashe", "Itm 3 Csh Eqv. (M)", "Itm 3 Csh Eqv. (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n3costu", "Itm 3 Cst to You (M)", "Itm 3 Cst to You (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_n3desc", "Item 3 Description (M)", "Item 3 Description (M)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_ncomnt", "Comments (N)", "Comments (N)", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_ntaxpd", "Tax Paid (M)", "Tax Paid (M)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ocomnt", "Comments (O) - Old", "Comments (O) - Old", FieldDataTypes.CommentMemo));
			_fields.Add(new DataDictionaryAssistantField("hf_oeamtgd", "Ent. Amt Mde Good/Tax Ded. (N)", "Ent. Amt Mde Good/Tax Ded. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_oecostu", "Ent. Cst to You/Amt Frgn. (N)", "Ent. Cst to You/Amt Frgn. (N)", FieldDataTypes.Decimal));
			// Within the (N) group, the entertainment, general, non-qualifying, other, telephone
			// and travel rows each pair an amount made good, a cost and a taxable payment. The
			// entertainment rows also carry this Logical trading flag.
			_fields.Add(new DataDictionaryAssistantField("hf_oetrad", "Entertain Trading Org (N)", "Entertain Trading Org (N)", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("hf_oetxpay", "Ent. Taxable Pay./Rlvt Amt (N)", "Ent. Taxable Pay./Rlvt Amt (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ogamtgd", "Gen. Amt Mde Good/Tax Ded. (N)", "Gen. Amt Mde Good/Tax Ded. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ogcostu", "Gen. Cst to You/Amt Frgn. (N)", "Gen. Cst to You/Amt Frgn. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ogtxpay", "Gen. Taxable Pay./Rlvt Amt (N)", "Gen. Taxable Pay./Rlvt Amt (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_onamtgd", "Non-Ql. Amt Mde Gd/Tax Ded.(N)", "Non-Ql. Amt Mde Gd/Tax Ded.(N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_oncostu", "Non-Qual. Cst You/Amt Frgn.(N)", "Non-Qual. Cst You/Amt Frgn.(N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ontxpay", "Non-Qual. Tax. Py./Rlvt Amt(N)", "Non-Qual. Tax. Py./Rlvt Amt(N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ooamtgd", "Oth. Amt Mde Good/Tax Ded. (N)", "Oth. Amt Mde Good/Tax Ded. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_oocostu", "Other Cst to You/Amt Frgn. (N)", "Other Cst to You/Amt Frgn. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_oodesc", "Desc of Other Expenses (N)", "Desc of Other Expenses (N)", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("hf_ootxpay", "Oth. Taxable Pay./Rlvt Amt (N)", "Oth. Taxable Pay./Rlvt Amt (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_opamtgd", "Tel. Amt Mde Good/Tax Ded. (N)", "Tel. Amt Mde Good/Tax Ded. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_opcostu", "Tel. Cst to You/Amt Frgn. (N)", "Tel. Cst to You/Amt Frgn. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_optxpay", "Tel. Taxable Pay./Rlvt Amt (N)", "Tel. Taxable Pay./Rlvt Amt (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ovamtgd", "Tvl Amt Mde Good/Tax Ded. (N)", "Tvl Amt Mde Good/Tax Ded. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ovcostu", "Tvl Cst to You/Amt Frgn. (N)", "Tvl Cst to You/Amt Frgn. (N)", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("hf_ovtxpay", "Tvl Taxable Pay./Rlvt Amt (N)", "Tvl Taxable Pay./Rlvt Amt (N)", FieldDataTypes.Decimal));
			// The employee reference and employee group columns are plain String fields. Nothing
			// in this table model states how they relate to any other table; that comes only from
			// joins registered through AddJoin.
			_fields.Add(new DataDictionaryAssistantField("hf_ref", "Employee Reference", "Employee Reference", FieldDataTypes.String));
			// The id and state columns use the AutoNumber and AutoState types rather than the
			// plain numeric and text types of the other columns.
			_fields.Add(new DataDictionaryAssistantField("id", "Unique Id", "Unique Id", FieldDataTypes.AutoNumber));
			// In the sq_ audit columns, dates are typed Date, while times and user names are typed
			// String, so each time is held as text rather than as part of a date value.
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
			// The last entry in the list, which brings the total to 173. Any new column inserted
			// elsewhere changes the position of every field after it in Fields.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.AutoState));
		}

		/// <summary>
		/// Builds the car 1 fuel-type column together with its eight coded values, 0 to 7. The
		/// codes are passed as strings although the field type is Decimal. Each call creates a new
		/// field object, but InitialiseFieldList calls it only once per instance.
		/// </summary>
		private DataDictionaryAssistantField Field_hf_f1ft12()
		{
			// Creates the field the same way as the plain entries and keeps a local reference so
			// the coded values can be attached before it is returned.
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("hf_f1ft12", "Car 1 Fuel Type (F)", "Car 1 Fuel Type (F)", FieldDataTypes.Decimal);

			// Each shortlist value takes a code, an identifier and two descriptive strings. The
			// values are added in ascending code order, so that is the order in which they are
			// held on the field.
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NA", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NotApplicable", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "DieselCars", "Diesel cars", "Diesel cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "AllOtherCars", "All other cars", "All other cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Electric", "Electric", "Electric"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "BiFuel", "Bi-Fuel", "Bi-Fuel"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ConvOrOlder", "Conv or Older", "Conv or Older"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "NoFuel", "No Fuel", "No Fuel"));
			
			// Returns the completed field; InitialiseFieldList adds it to the list at the car 1
			// fuel-type position.
			return d;
		}
		
		/// <summary>
		/// Builds the car 2 fuel-type column with the same eight codes as car 1. The three helpers
		/// differ only in column name and caption, so any change to the code list must be repeated
		/// in each one to keep the cars consistent.
		/// </summary>
		private DataDictionaryAssistantField Field_hf_f2ft12()
		{
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("hf_f2ft12", "Car 2 Fuel Type (F)", "Car 2 Fuel Type (F)", FieldDataTypes.Decimal);

			// The same code, identifier and text sequence as the car 1 helper, entry for entry.
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NA", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NotApplicable", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "DieselCars", "Diesel cars", "Diesel cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "AllOtherCars", "All other cars", "All other cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Electric", "Electric", "Electric"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "BiFuel", "Bi-Fuel", "Bi-Fuel"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ConvOrOlder", "Conv or Older", "Conv or Older"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "NoFuel", "No Fuel", "No Fuel"));
			
			// Returns the completed field for InitialiseFieldList to add at the car 2 fuel-type
			// position.
			return d;
		}
		
		/// <summary>
		/// Builds the car 3 fuel-type column, with the same eight codes as cars 1 and 2 and only
		/// the column name and caption changed.
		/// </summary>
		private DataDictionaryAssistantField Field_hf_f3ft12()
		{
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("hf_f3ft12", "Car 3 Fuel Type (F)", "Car 3 Fuel Type (F)", FieldDataTypes.Decimal);

			// The codes match the other two helpers, so a value stored for any car's fuel type is
			// read against the same list.
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NA", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NotApplicable", "Not applicable", "Not applicable"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "DieselCars", "Diesel cars", "Diesel cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "AllOtherCars", "All other cars", "All other cars"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Electric", "Electric", "Electric"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "BiFuel", "Bi-Fuel", "Bi-Fuel"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ConvOrOlder", "Conv or Older", "Conv or Older"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "NoFuel", "No Fuel", "No Fuel"));
			
			// Returns the completed field; InitialiseFieldList adds it at the car 3 fuel-type
			// position, before hf_f3fuelt.
			return d;
		}
	}
}
