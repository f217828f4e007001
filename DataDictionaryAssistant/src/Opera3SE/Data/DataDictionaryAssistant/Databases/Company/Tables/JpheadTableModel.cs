/*
 * Describes the jphead table, captioned Framework, of the Job Costing module in the same shape as
 * the other table models. Metadata comes from constant getters, the field list is built on the
 * first read of Fields, and a join list filled through AddJoin is filtered by reference into
 * parent and child views.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class JpheadTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until the first Fields read builds it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal JpheadTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate check, so a join added twice is listed twice.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// Builds the thirteen fields on the first call, then wraps the cached list in a new
		/// read-only view on each read.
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
		/// Hands out the live list, so joins added later show through a result obtained earlier.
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
				return @"Framework";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return @"jphead";
			}

		}

		/// <summary>
		/// Both availability flags report true here, unlike the jparm model, where both are false.
		/// </summary>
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
		/// Snapshot of joins whose child table is this same instance, compared by reference.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Snapshot of joins whose parent table is this same instance, compared by reference.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}


		/// <summary>
		/// Kept in alphabetical order of name; sq_memo is the only Memo field and state the only
		/// Blob field.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("jf_desc","Description","Description",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jf_profile","Framework","Framework",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate","Date Last Amendment","Date Last Amendment",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime","Time Last Amendment","Time Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser","User Last Amendment","User Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate","Date Created","Date Created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime","Time Created","Time Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser","User Created","User Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_memo","Memo","Memo",FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Blob));
		}


	}
}
