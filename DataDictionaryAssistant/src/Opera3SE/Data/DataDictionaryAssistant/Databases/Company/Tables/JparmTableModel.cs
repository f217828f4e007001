/*
 * Describes the jparm table of the Job Costing module to a data dictionary. Fixed metadata such as
 * module, caption, table name and the two availability flags comes from constant getters. The
 * field list is built the first time Fields is read and reused after that, while joins are
 * supplied from outside through AddJoin. All joins sit in one list, which ParentJoins and
 * ChildJoins filter on every read by whether this instance is the join's child or parent table.
 * The owning database is passed in at construction and handed back unchanged through Database.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class JparmTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList then fills it once and every later
		/// read reuses the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Every join involving this table, whichever side it is on; it starts empty, so Joins,
		/// ParentJoins and ChildJoins all return empty collections until AddJoin is called.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so instances are created within this assembly; the database is stored as
		/// given, null included, and returned as is by Database.
		/// </summary>
		internal JparmTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends with no duplicate check, so adding the same join twice makes it appear twice in
		/// Joins and in whichever filtered view matches it.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// Public, unlike the other members, which are explicit interface implementations reachable
		/// only through an IDataDictionaryTable reference. Each read wraps the same cached list in
		/// a new read-only view.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Returns the backing list itself rather than a copy, so joins added later through AddJoin
		/// are visible to a caller already holding this result.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return @"Job Costing";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return @"J";
			}

		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return @"Parameters";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return @"jparm";
			}

		}

		/// <summary>
		/// Both availability flags are fixed at false for this table.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}

		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}

		}

		/// <summary>
		/// Joins whose child table is this very instance, compared by reference; ToList takes a
		/// snapshot, so later AddJoin calls do not change a collection already returned. A join
		/// naming this table as both parent and child appears here and in ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Joins whose parent table is this instance, using the same reference test and snapshot as
		/// ParentJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}


		/// <summary>
		/// Fields are added in alphabetical order of name, and Fields returns them in that order;
		/// each passes the name, the same text twice, and a data type.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("jp_backdat","Backdate Overheads","Backdate Overheads",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_batchc","Use Cost Batches","Use Cost Batches",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_batchno","Next Batch No.","Next Batch No.",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jp_batcht","Use Timesheet Batch","Use Timesheet Batch",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_cntract","Use Contracts","Use Contracts",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_crcodes","Create New Cst Codes","Create New Cst Codes",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_cstprn","Print Costs on Entry","Print Costs on Entry",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_headbud","Header Budgets","Header Budgets",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_hrsmins","Hours & Minutes","Hours & Minutes",FieldDataTypes.YesNo));
			// Built by a separate method because this field carries a shortlist of allowed values.
			_fields.Add(Field_jp_invmeth());
			_fields.Add(new DataDictionaryAssistantField("jp_maxhrs","Maximum Hours","Maximum Hours",FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("jp_pctcomp","Percentage Completed","Percentage Completed",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jp_periods","Periods in Year","Periods in Year",FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("jp_phase","Use Phases","Use Phases",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_specrtn","Special Routine Name","Special Routine Name",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jp_tperiod","Current Period No.","Current Period No.",FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("jp_useper","Use Period Numbers","Use Period Numbers",FieldDataTypes.YesNo));
			_fields.Add(new DataDictionaryAssistantField("jp_year","Current Year","Current Year",FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate","Date Last Amendment","Date Last Amendment",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime","Time Last Amendment","Time Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser","User Last Amendment","User Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate","Date Created","Date Created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime","Time Created","Time Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser","User Created","User Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Blob));
		}
		/// <summary>
		/// Creates jp_invmeth as a Number field and attaches six shortlist entries in code order,
		/// with codes 1 to 6, each followed by three strings; for example code 1 is paired with
		/// DirectInvoice.
		/// </summary>
		private DataDictionaryAssistantField Field_jp_invmeth()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("jp_invmeth","Default Inv. Method","Default Inv. Method",FieldDataTypes.Number);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1","DirectInvoice","Direct Invoice","Direct Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2","ByTotalCost","by Total Cost","by Total Cost"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3","ByEachLine","by Each Line","by Each Line"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4","ByCode","by Code","by Code"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5","ByType","by Type","by Type"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6","ByFramework","by Framework","by Framework"));
			return field;

		}


	}
}
