/*
 * Describes the Payroll "wprof" (Profiles) table to the data dictionary. Its fixed table metadata
 * comes from constant-returning explicit interface properties. The field list is built lazily on
 * the first read of Fields. Joins are pushed in from outside through AddJoin and then split into
 * parent or child views by comparing each join's ends with this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class WprofTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set once in the constructor to whatever the caller passes, with no null check, and
		/// returned unchanged by Database.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created empty with the object, so Joins, ParentJoins and ChildJoins work before any
		/// AddJoin call and simply yield nothing.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal WprofTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates, so adding the same join twice makes it appear
		/// twice in every join view.
		/// </summary>
		internal void AddJoin (IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}


		#region IDataDictionaryTable interface implementation

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		string	IDataDictionaryTable.Module
		{
			get
			{
				return "Payroll";
			}
		}
		string	IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "W";
			}
		}
		string	IDataDictionaryTable.Caption
		{
			get
			{
				return "Profiles";
			}
		}
		string	IDataDictionaryTable.TableName
		{
			get
			{
				return "wprof";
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
		/// <summary>
		/// Unlike the other members, this one is public, so it can be read without casting to
		/// IDataDictionaryTable. The first read fills _fields, and later reads reuse that list.
		/// Each read returns a new read-only wrapper over the same underlying list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Keeps the joins in which this table is the child, meaning the joins that lead up to its
		/// parents. Equality here is reference identity against this instance. A join whose two
		/// ends are both this table appears in both ParentJoins and ChildJoins. Each call builds a
		/// fresh list, so later AddJoin calls do not change a result already returned.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// The mirror of ParentJoins: this keeps the joins in which this table is the
				// parent.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		#endregion

		#region Field Collection Initialisation

		void InitialiseFieldList()
		{
			// Builds the field list only once, because Fields calls this method only while _fields
			// is null.
			_fields = new List<IDataDictionaryField>();
   			
			// The four generic columns come first. The wf_ fields that follow are in alphabetical
			// order by column name.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));  		
   			
			_fields.Add(new DataDictionaryAssistantField("wf_car", "CCar.Flag", "CCar.Flag", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_comp", "COMP Flag", "COMP Flag", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_cptocr", "COMP to COSR NI", "COMP to COSR NI", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_ded", "List of Ded Ids", "List of Ded Ids", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_descrip", "Description", "Description", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_dir", "Dirs.Flag", "Dirs.Flag", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_holent", "Ann.Holiday", "Ann.Holiday", FieldDataTypes.Currency));  		
			_fields.Add(new DataDictionaryAssistantField("wf_holpayd", "Hol. Avg. Days", "Hol. Avg. Days", FieldDataTypes.Currency));  		
			_fields.Add(new DataDictionaryAssistantField("wf_keepnjb", "Keep Ee Nominal Department", "Keep Ee Nominal Department", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_keepnpr", "Keep Ee Nominal Project", "Keep Ee Nominal Project", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_moddate", "Last Modified", "Last Modified", FieldDataTypes.Date));  		
			_fields.Add(new DataDictionaryAssistantField("wf_nlcd", "NL Bank Account", "NL Bank Account", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_number", "Profile Number", "Profile Number", FieldDataTypes.Currency));  		
			_fields.Add(new DataDictionaryAssistantField("wf_pay", "List of Pay Ids", "List of Pay Ids", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_payded", "Payments /Deductions", "Payments /Deductions", FieldDataTypes.Character));  		
			// Pay Method is built by a helper because it also carries a shortlist of allowed
			// codes. It is added at its alphabetical place between wf_payded and wf_qdcode.
			_fields.Add(Field_wf_paymth());  		
			_fields.Add(new DataDictionaryAssistantField("wf_qdcode", "SSP QDs Profile Code", "SSP QDs Profile Code", FieldDataTypes.Character));  		
			_fields.Add(new DataDictionaryAssistantField("wf_sspdays", "SSP Days", "SSP Days", FieldDataTypes.Currency));  		
			_fields.Add(new DataDictionaryAssistantField("wf_trdisp", "Emp. profile on trade dispute", "Emp. profile on trade dispute", FieldDataTypes.Logical));  		
			_fields.Add(new DataDictionaryAssistantField("wf_trf2cb", "Cashbook Transfer", "Cashbook Transfer", FieldDataTypes.Logical));  		
		}

   		/// <summary>
   		/// Returns a Character field whose stored values are the single-letter codes listed below,
   		/// each paired with its display texts. The shortlist keeps the order in which values are
   		/// added, so "E" comes after "Q" rather than in alphabetical order.
   		/// </summary>
   		DataDictionaryAssistantField Field_wf_paymth()
		{
			var field = new DataDictionaryAssistantField("wf_paymth", "Pay Method", "Pay Method", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Autopay", "Autopay", "Autopay"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BACS", "BACS", "BACS"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Cash", "Cash", "Cash"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("G", "Giro", "Giro", "Giro"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "BOBS", "BOBS", "BOBS"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Q", "Cheque", "Cheque", "Cheque"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "ECB", "ECashbook", "ECashbook"));
			return field;
		}
		#endregion
    }
}
