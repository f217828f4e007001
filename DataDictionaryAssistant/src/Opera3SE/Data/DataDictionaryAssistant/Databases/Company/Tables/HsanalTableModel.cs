/*
 * Describes the Sales Ledger history table "hsanal" to the data dictionary: fixed table metadata
 * through explicit interface members, a field list built lazily, and joins registered by code in
 * the same assembly. The field list is created on the first read of Fields and cached, and three
 * fields get shortlists of stored codes with captions from helper methods. Joins go into one
 * shared list through AddJoin, and the ParentJoins and ChildJoins views filter that list by which
 * end of each join is this table.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class HsanalTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList fills it once and every later read
		/// reuses the same list.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join touching this table in either direction; Joins returns it whole, while
		/// ParentJoins and ChildJoins filter it.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Only code in this assembly can create the table, and the database passed in is what the
		/// Database member returns.
		/// </summary>
		internal HsanalTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends with no duplicate check, so adding the same join twice makes it appear twice in
		/// Joins and in whichever filtered view it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

		string IDataDictionaryTable.Module => "Sales Ledger";
		string IDataDictionaryTable.ModuleShortCode => "S";
		string IDataDictionaryTable.Caption => "History";
		string IDataDictionaryTable.TableName => "hsanal";
		/// <summary>
		/// Both availability flags are constant, so this table is always offered to both consumers.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL => true;
		bool IDataDictionaryTable.IsAvailableInReportingServices => true;

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check makes field construction lazy: the first caller pays for building
				// the list.
				if (_fields == null) InitialiseFieldList();

				// The read-only wrapper stops callers adding or removing fields through the
				// returned collection.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// A join is a parent join when this instance is its child table; == on interface-typed
		/// values compares references. Each read builds a new list, so a collection already
		/// obtained does not show joins added later.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		/// <summary>
		/// Mirror of ParentJoins: joins where this instance is the parent table.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		private void InitialiseFieldList()
		{
			// The order of the Add calls is the order Fields returns, here largely alphabetical by
			// column name.
			_fields = new List<IDataDictionaryField>();

			// Each field takes the column name, two captions (identical throughout this table) and
			// a data type.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIdentity));
			_fields.Add(new DataDictionaryAssistantField("sa_account", "Account", "Account", FieldDataTypes.String));
			// Fields with a fixed set of values come from helper methods that attach shortlist
			// entries before returning the field.
			_fields.Add(Field_sa_adjsv());
			_fields.Add(Field_sa_advance());
			_fields.Add(new DataDictionaryAssistantField("sa_ancode", "Analysis Code", "Analysis Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_cost", "Cost Price", "Cost Price", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("sa_cusanal", "Customer Anal Code", "Customer Anal Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_custype", "Customer Type", "Customer Type", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_daccnt", "Delivery Account", "Delivery Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_discost", "Discarded Costs", "Discarded Costs", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("sa_exten", "Extended Description", "Extended Description", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("sa_jccode", "Cost Code", "Cost Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_jcstdoc", "Job", "Job", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_jline", "Job Line", "Job Line", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_job", "Nominal Department", "Nominal Department", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_jphase", "Phase", "Phase", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_memo", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("sa_product", "Product Code", "Product Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_project", "Nominal Project", "Nominal Project", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_qty", "Quantity", "Quantity", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("sa_region", "Region", "Region", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_serv", "Reverse Chrg Sevices VAT code", "Reverse Chrg Sevices VAT code", FieldDataTypes.Logic));
			_fields.Add(new DataDictionaryAssistantField("sa_terr", "Territory", "Territory", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sa_trdate", "Date", "Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sa_trref", "Reference", "Reference", FieldDataTypes.String));
			_fields.Add(Field_sa_trtype());
			_fields.Add(new DataDictionaryAssistantField("sa_trvalue", "Value", "Value", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

		}

		/// <summary>
		/// Each shortlist entry gives the stored value, an identifier and two captions; this field
		/// is numeric, so its codes 0, 1 and 2 are held as strings.
		/// </summary>
		private DataDictionaryAssistantField Field_sa_adjsv()
		{
			DataDictionaryAssistantField assistantField = new DataDictionaryAssistantField("sa_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", FieldDataTypes.Numeric);

			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));

			return assistantField;
		}


		/// <summary>
		/// Two stored codes both carry the caption No, with identifiers that differ only by case,
		/// so either code shows as No.
		/// </summary>
		private DataDictionaryAssistantField Field_sa_advance()
		{
			DataDictionaryAssistantField assistantField = new DataDictionaryAssistantField("sa_advance", "Advanced", "Advanced", FieldDataTypes.String);

			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

			return assistantField;
		}

		private DataDictionaryAssistantField Field_sa_trtype()
		{
			DataDictionaryAssistantField assistantField = new DataDictionaryAssistantField("sa_trtype", "Type", "Type", FieldDataTypes.String);

			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
			assistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));

			return assistantField;
		}
	}
}
