/*
 * Supplies data dictionary metadata for the dmcmpet table, filed under Service Management with
 * short code T and exposed to both XRL and Reporting Services. The owning database is passed to
 * the internal constructor and joins arrive through AddJoin, so only code in the same assembly can
 * build and wire the model. Its seventeen columns are created only when Fields is first read. The
 * join lookups filter the shared join list each time they are called.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmcmpetTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList is the only place that assigns it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal DmcmpetTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// Appends without a duplicate check, so adding the same join twice makes it appear twice
		/// in Joins and in whichever of ParentJoins or ChildJoins it matches.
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
				// Returns the live list rather than a copy, so joins added afterwards through
				// AddJoin also show up in a collection returned earlier.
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
				return "Competitive Products";
			}
		}
		
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "dmcmpet";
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
				if(_fields == null)
					InitialiseFieldList();
				
				return _fields.AsReadOnly();
			}
		}
				
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps joins whose ChildTable is this instance. Because == on an interface type
				// compares references, a different object describing the same table does not
				// match.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins; a join with this table on both sides is returned by both
				// properties.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			// Most columns here use their own name for both display strings; only datecreated,
			// datemodified, id and state carry different text.
			_fields.Add(new DataDictionaryAssistantField("annqty", "annqty", "annqty", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("calldate", "calldate", "calldate", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("competid", "competid", "competid", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("compid", "compid", "compid", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("date", "date", "date", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("notes", "notes", "notes", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("nxtorddue", "nxtorddue", "nxtorddue", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("priceper", "priceper", "priceper", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("pstk", "pstk", "pstk", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("reason", "reason", "reason", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("thierdesc", "thierdesc", "thierdesc", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("thierpstk", "thierpstk", "thierpstk", FieldDataTypes.String));
		}
	}
}
