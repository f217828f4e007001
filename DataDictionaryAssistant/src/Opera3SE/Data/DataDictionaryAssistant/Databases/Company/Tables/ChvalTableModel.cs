/*
 * Describes the "chval" table for the data dictionary: fixed strings for its module, caption and
 * name, two availability flags, a field list, and the joins that link it to other tables. The
 * owning database is given at construction, and joins are added later through AddJoin. Fields are
 * built on the first read of Fields and kept afterwards. ParentJoins and ChildJoins are recomputed
 * on each read by checking which side of each stored join this instance is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class ChvalTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until the first read of Fields, which fills it through InitialiseFieldList.
		/// </summary>
		private List<IDataDictionaryField> _fields; // Lazy-load this object

		private IDataDictionaryDatabase _database = null;
		internal ChvalTableModel(IDataDictionaryDatabase parentDatabase)
			{
			_database = parentDatabase;
			}

		/// <summary>
		/// Holds joins in both directions; the ParentJoins and ChildJoins getters split them on
		/// read.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		/// <summary>
		/// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
		/// and in the filtered views.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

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

		/// <summary>
		/// Module, short code, caption and table name are constants, so every instance reports the
		/// same values.
		/// </summary>
		string IDataDictionaryTable.Module
			{
			get
				{
				return @"Stock Retro Report";
				}
			}
		string IDataDictionaryTable.ModuleShortCode
			{
			get
				{
				return @"4";
				}
			}
		string IDataDictionaryTable.Caption
			{
			get
				{
				return @"Historical Stock";
				}
			}
		string IDataDictionaryTable.TableName
			{
			get
				{
				return @"chval";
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

		public IReadOnlyCollection<IDataDictionaryField> Fields
			{
			get
				{
				// Builds the list once; later reads reuse it, so fields are never rebuilt.
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
				}
			}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
			{
			get
				{
				// Keeps joins whose child side is this same instance, meaning the joins that lead
				// to a parent table. The result is copied into a new list, so joins added later do
				// not show up in a collection already returned.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
				}
			}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
			{
			get
				{
				// The mirror of ParentJoins: keeps joins where this instance is the parent.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
				}
			}

		// Might be a little long, but at least we don't gunk up the main method!
		private void InitialiseFieldList()
			{
			// Adds 16 fields, each with its column name, two identical labels and a data type.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("cj_bin", "Bin Number", "Bin Number", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("cj_cost", "Cost Price", "Cost Price", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_costval", "Cost Value", "Cost Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_date", "Date", "Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cj_lc", "Landed Cost", "Landed Cost", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_loc", "Warehouse Code", "Warehouse Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("cj_quan", "Quantity", "Quantity", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_ref", "Stock Reference", "Stock Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("cj_sell", "Selling Price", "Selling Price", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_sellval", "Selling Value", "Selling Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_wipqty", "Comp. WIP Qty", "Comp. WIP Qty", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("cj_wipval", "Comp. WIP Value", "Comp. WIP Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "ID", "ID", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
			}
	}
}
