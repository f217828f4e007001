using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	[System.CodeDom.Compiler.GeneratedCode("CodeGeneratorTable", "cware")]
	public class CwareTableModel: IDataDictionaryTable
	{
		//private members
		private List<IDataDictionaryField>  _fields;
		private IDataDictionaryDatabase _database = null;

		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		//constructor
		internal CwareTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
			
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region IDataDictionaryTable implementation
		
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}
		
		string IDataDictionaryTable.Module
		{
			get { return "Stock Control"; }
		}
		
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "C"; }
		}
		
		string IDataDictionaryTable.Caption
		{
			get { return "Warehouses"; }
		}
		
		string IDataDictionaryTable.TableName
		{
			get { return "cware"; }
		}
		
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true ; }
		}
		
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true ; }
		}
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get 
			{ 
				if (_fields == null) 
					InitialiseFieldList(); 
					
				return _fields.AsReadOnly(); 
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}
		#endregion //IDataDictionaryTable implementation

		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("cw_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_code", "Warehouse Code", "Warehouse Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_ctact", "Contact", "Contact", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_edi", "EDI/Modem Number", "EDI/Modem Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_fax", "FAX Number", "FAX Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_iss", "Iss.Block Movements", "Iss.Block Movements", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("cw_notes", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("cw_phone", "Telephone Number", "Telephone Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_post", "Post Code", "Post Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cw_quant", "Quarantine Indicator", "Quarantine Indicator", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("cw_rec", "Rec.Block Movements", "Rec.Block Movements", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("cw_resneg", "Restrict NegTransfer", "Restrict NegTransfer", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("cw_ret", "Ret.Block Movements", "Ret.Block Movements", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("cw_tranf", "Trf.Block Movements", "Trf.Block Movements", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowState));
			
		}
	} //CwareTableModel
} //Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
