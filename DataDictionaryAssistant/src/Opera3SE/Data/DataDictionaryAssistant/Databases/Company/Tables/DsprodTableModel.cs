/*
 * Describes the dsprod table to the data dictionary: fixed module, caption, table name and
 * availability flags, a field list built on demand, and joins supplied from outside through
 * AddJoin. One join list backs three views: Joins returns the list itself, while ParentJoins and
 * ChildJoins filter it by which side of each join refers to this instance. The field list is built
 * on the first read of Fields and reused after that. Joins added after a ParentJoins or ChildJoins
 * read are missing from the copy that read returned.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{

    public class DsprodTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null means the field list has not been built yet; the Fields getter relies on this to
        /// trigger InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
		private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// The parent database is stored as given and is returned unchanged by the interface's
        /// Database property.
        /// </summary>
        internal DsprodTableModel(IDataDictionaryDatabase parentDatabase)
        {
			_database = parentDatabase;
        }




		/// <summary>
		/// Appends without checking for duplicates, so a join added twice shows up twice in every
		/// join view.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}





		#region IDataDictionaryTable Members


		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}



		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Only the first read builds the list; later reads reuse the same instance.
				if (_fields == null)
					InitialiseFieldList();

				// Each read returns a new read-only wrapper over the shared list, so callers
				// cannot add or remove fields through it.
				return _fields.AsReadOnly();
			}
		}



		/// <summary>
		/// Initialised at construction, so AddJoin can be called before any join view is read.
		/// </summary>
		private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the live list, so joins added later are visible through a reference obtained
			// earlier, unlike the filtered copies below.
			get { return _joins; }
		}


		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Keeps joins whose ChildTable is this same instance, compared by reference, and
			// copies them at call time. A join with this table on both sides appears in both
			// ParentJoins and ChildJoins.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}


		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Same filter on the opposite side: joins where this instance is the ParentTable.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}



		string IDataDictionaryTable.Module
		{
			// Module, short code, caption and table name are constants, so every instance reports
			// identical values.
			get { return @"Purchase Order Processing"; }
		}


		string IDataDictionaryTable.ModuleShortCode
		{
			get { return @"D"; }
		}



		string IDataDictionaryTable.Caption
		{
			get { return @"Supplier Products"; }
		}


		string IDataDictionaryTable.TableName
		{
			get { return @"dsprod"; }
		}


		/// <summary>
		/// Both availability flags are fixed to true for this table.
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







		/// <summary>
		/// Creates a new list and fills it, replacing any earlier one; the order of the Add calls
		/// becomes the order callers see in Fields.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();


			// Each entry passes the column name, two identical text values and a data type; a new
			// column only needs another Add call here.
			_fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"ds_account", @"Supplier Account", @"Supplier Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_cnref", @"Stock Ref.", @"Stock Ref.", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_cost", @"Cost Price", @"Cost Price", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_curr", @"Currency Code", @"Currency Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_disc", @"Discount Rate", @"Discount Rate", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_ecqty", @"Economic Quantity", @"Economic Quantity", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_fact", @"Stock Profile", @"Stock Profile", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_fcdec", @"Decimal Places", @"Decimal Places", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_fundec", @"Foreign Unit Decimal", @"Foreign Unit Decimal", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_ldcost", @"Last Unit Cost", @"Last Unit Cost", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_lddate", @"Last Del Date", @"Last Del Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"ds_ldqty", @"Last Quantity Del", @"Last Quantity Del", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_ldqual", @"Last Quality", @"Last Quality", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_lead", @"Lead Time Days 1", @"Lead Time Days 1", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_licost", @"L. Inv. Unit Cost", @"L. Inv. Unit Cost", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_lidate", @"L. Inv. Date", @"L. Inv. Date", FieldDataTypes.Date));
			// ds_line and ds_over are the only Currency fields; the other prices and rates use
			// Float.
			_fields.Add(new DataDictionaryAssistantField(@"ds_line", @"Line  Discount", @"Line  Discount", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField(@"ds_liqty", @"Last Quantity Inv.", @"Last Quantity Inv.", FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField(@"ds_liqual", @"L. Inv. Quality", @"L. Inv. Quality", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_over", @"Overall Discount", @"Overall Discount", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField(@"ds_rating", @"Vendor Rating", @"Vendor Rating", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_supdesc", @"Description", @"Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"ds_supref", @"Supplier Stock Ref.", @"Supplier Stock Ref.", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Date Amended", @"Date Amended", FieldDataTypes.Date));
			// The sq_ time columns are typed as String, while their matching date columns use
			// Date.
			_fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Time Amended", @"Time Amended", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"User Amended", @"User Amended", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Date Created", @"Date Created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Time Created", @"Time Created", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"User Created", @"User Created", FieldDataTypes.String));
			// sq_memo is the only Blob field in this table.
			_fields.Add(new DataDictionaryAssistantField(@"sq_memo", @"Comments", @"Comments", FieldDataTypes.Blob));
			// state is the only field typed SpecialFloat.
			_fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.SpecialFloat));
		}
    }
}
