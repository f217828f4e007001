/*
 * Describes a Cashbook table to the data dictionary in the same shape as its sibling models. It
 * holds constant metadata, seven field descriptors created lazily, and a join list that AddJoin
 * extends and that the parent and child views filter by this instance's role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class AscrptTableModel : IDataDictionaryTable
	{
		#region Private variables

		/// <summary>
		/// Null until the first Fields read triggers InitialiseFieldList. After that the one list
		/// is reused for the lifetime of the object.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created at construction, so AddJoin and the join views never see null. The list starts
		/// empty and only grows.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		#endregion
		
		#region Constructor & Internal Methods

		internal AscrptTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		
		#endregion
		
		#region IDataDictionaryTable

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Exposes the backing list itself rather than a copy.
			get { return _joins; }
		}

		#endregion
		#region Model

		string IDataDictionaryTable.Module
		{
			get { return "Cashbook"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "A"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "ECB Scripts"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "ascrpt"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Builds the descriptors only once, on first access; later reads skip this branch.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Reference comparison against this instance selects joins where this table is the
				// child. The result is copied into a new list on every call.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Selects joins where this table is the parent. An empty join list yields an empty
				// collection, not null.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		private void InitialiseFieldList()
		{
			// Seven descriptors, alphabetical by column name, with caption and description given
			// the same text.
			_fields = new List<IDataDictionaryField>
			{
				new DataDictionaryAssistantField("ac_bksoft", "Software", "Software", FieldDataTypes.String),
				new DataDictionaryAssistantField("ac_desc", "Description", "Description", FieldDataTypes.String),
				new DataDictionaryAssistantField("ac_hook", "Hook", "Hook", FieldDataTypes.String),
				new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date),
				new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date),
				new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id),
				new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer),
			};
		}

		#endregion
	}
}
