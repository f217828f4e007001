/*
 * Describes the "dmservitem" table for the data dictionary. It gives fixed metadata (module, short
 * code, caption, table name and two availability flags) through explicit interface members, and a
 * column list that is built once on first read of Fields. Joins are not defined here: code in the
 * same assembly registers them through AddJoin after construction. ParentJoins and ChildJoins then
 * split that single join list by which end of each join is this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmservitemTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, so the 24 field objects are only built for tables
		/// whose columns are asked for.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins in both directions in one list. It starts empty, and AddJoin is the only way
		/// to fill it.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so only code in this assembly can create the table. The parent database is
		/// kept for the Database property.
		/// </summary>
		internal DmservitemTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		internal void AddJoin(IDataDictionaryJoin join)
		{
	        _joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Returns the list itself, so joins added later through AddJoin show up through a
		/// reference obtained earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Service Management"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "T"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Contract Items"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "dmservitem"; }
		}

	    bool IDataDictionaryTable.IsAvailableInXRL
	    {
	        get { return true; }
	    }

	    bool IDataDictionaryTable.IsAvailableInReportingServices
	    {
	        get { return true; }
	    }

	    public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// A null check is the only marker that the list is unbuilt; the first call builds
				// it and later calls reuse it.
				if (_fields == null)
					InitialiseFieldList();

				// AsReadOnly wraps the same list in a new read-only view on each call; it does not
				// copy the fields.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Because both sides are typed as interfaces, == compares references. The result is a
			// new list per call, so joins added afterwards are not reflected in a collection
			// already returned.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// The mirror of ParentJoins: it keeps the joins where this table is the parent end.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		private void InitialiseFieldList()
		{
	        _fields = new List<IDataDictionaryField>();

			
// Each entry takes the column name first and the data type last. The order of these calls is the
// order Fields returns, alphabetical by column name here, from calcvalue to value.
_fields.Add(new DataDictionaryAssistantField("calcvalue", "Calculate Value", "Calculate Value", FieldDataTypes.Currency));
_fields.Add(new DataDictionaryAssistantField("comments", "Comments", "Comments", FieldDataTypes.Memo));
_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("enddate", "End Date", "End Date", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("eregid", "Equipment Id", "Equipment Id", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("fcdec", "Foreign Currency Decimals", "Foreign Currency Decimals", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("fclvalue", "Foreign Currency Last Value", "Foreign Currency Last Value", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("fcrate", "Foreign Currency Rate", "Foreign Currency Rate", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("fcurr", "Foreign Currency Code", "Foreign Currency Code", FieldDataTypes.String));
_fields.Add(new DataDictionaryAssistantField("fcvalue", "Foreign Currency Manual Value", "Foreign Currency Manual Value", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("invdesc", "Invoice Description", "Invoice Description", FieldDataTypes.String));
_fields.Add(new DataDictionaryAssistantField("ldate", "Contract price change date", "Contract price change date", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("lpriceid", "Contract price change by", "Contract price change by", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("lvalue", "Contract last price", "Contract last price", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("prodtype", "Product Type", "Product Type", FieldDataTypes.String));
_fields.Add(new DataDictionaryAssistantField("qtytosop", "Quantity & Unit Price To SOP", "Quantity & Unit Price To SOP", FieldDataTypes.Currency));
_fields.Add(new DataDictionaryAssistantField("sanalysis", "Sales Analysis Code", "Sales Analysis Code", FieldDataTypes.String));
// For these two id columns the column name is repeated in both text arguments.
_fields.Add(new DataDictionaryAssistantField("servid", "servid", "servid", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("servitemid", "servitemid", "servitemid", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField("value", "Manual Value", "Manual Value", FieldDataTypes.Numeric));
		}
	}
}
