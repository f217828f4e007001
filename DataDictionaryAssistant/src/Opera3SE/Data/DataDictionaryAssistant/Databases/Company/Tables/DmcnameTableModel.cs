/*
 * Presents the dmcname table to the data dictionary under Service Management with short code T,
 * returning the caption and flags as constants through explicit interface members. Only Fields is
 * public; the other members are reached through IDataDictionaryTable. The eight columns are built
 * on the first read of Fields. The join properties derive parent and child views from the list
 * that AddJoin fills.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmcnameTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		/// <summary>
		/// Internal, so instances come only from this assembly; the parent database is stored as
		/// given and later returned by Database.
		/// </summary>
		internal DmcnameTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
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
		
		
		string IDataDictionaryTable.Module
		{
			get
			{
				return "Service Management";
			}

		}
		
		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "T";
			}
		}
		
		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Stock ";
			}
		}
		
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "dmcname";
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
				// A null check decides whether to build; once built, the list is never rebuilt, so
				// later reads of Fields return the same columns.
				if(_fields == null)
					InitialiseFieldList();
				
				return _fields.AsReadOnly();
			}
		}
				
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Filtered afresh on every read; the result is a copied list, so it does not
				// change when AddJoin is called later.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			// The four cn_ columns come first in alphabetical order, followed by datecreated,
			// datemodified, id and state.
			_fields.Add(new DataDictionaryAssistantField("cn_eimport", "Equipment Register Import", "Equipment Register Import", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cn_modcode", "Equipment Model Code", "Equipment Model Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_prodtpe", "Equipment Product Type", "Equipment Product Type", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_ref", "Stock Code", "Stock Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Decimal));
		}
	}
}
