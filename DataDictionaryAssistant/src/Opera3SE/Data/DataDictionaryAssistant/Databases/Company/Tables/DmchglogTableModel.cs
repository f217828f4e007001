/*
 * Describes the dmchglog table to the data dictionary through fixed metadata strings and flags, a
 * column list built on first request, and the joins handed in by the code that builds the model.
 * Joins are kept in one list and split on demand into those where this table is the child and
 * those where it is the parent. The split compares each join's table against this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmchglogTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set once by the constructor; Database returns this same reference.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty, so AddJoin and the join properties work before any join is added, and an
		/// empty list gives empty results.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal DmchglogTableModel(IDataDictionaryDatabase parentDatabase)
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
				return "Sales Pipeline Management";
			}

		}
		
		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "X";
			}
		}
		
		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Rem, Contact Change";
			}
		}
		
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "dmchglog";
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
				// The field list is built lazily on first access and then reused; each read wraps
				// the same list in a new read-only view.
				if(_fields == null)
					InitialiseFieldList();
				
				return _fields.AsReadOnly();
			}
		}
				
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// ToList takes a snapshot, so joins added later through AddJoin do not appear in a
				// collection that was already returned.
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
			
			// Columns are added in alphabetical order of name, and Fields returns them in that
			// order; each entry gives the column name, two display strings and a data type.
			_fields.Add(new DataDictionaryAssistantField("contid", "Contact ID", "Contact ID", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("timestamp", "Last Updated Time Stamp", "Last Updated Time Stamp", FieldDataTypes.Timestamp));
		}
	}
}
