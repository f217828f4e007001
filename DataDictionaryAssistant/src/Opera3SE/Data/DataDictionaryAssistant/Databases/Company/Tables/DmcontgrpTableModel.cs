/*
 * Describes the dmcontgrp table of the company database to the data dictionary. It exposes fixed
 * metadata through explicit IDataDictionaryTable members, builds its field list lazily on the
 * first read of Fields, and keeps the joins that AddJoin registers after construction. ParentJoins
 * and ChildJoins filter that join list again on each read, so they only see joins added before the
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmcontgrpTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once and later
		/// reads reuse it.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join registered through AddJoin, whichever end this table is on; Joins
		/// exposes this list itself, while ParentJoins and ChildJoins return filtered copies.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		internal DmcontgrpTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }
		string IDataDictionaryTable.Caption { get { return "Contacts/Group"; } }
		string IDataDictionaryTable.TableName { get { return "dmcontgrp"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if(_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Compares by reference, so a join counts only when its ChildTable is this very instance;
		/// each read builds a fresh list.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			// Columns are added in alphabetical order of column name, and Fields returns them in
			// that order.
			_fields.Add(new DataDictionaryAssistantField("contgrpid","Contact Group ID","Contact Group ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("contid","Contact ID","Contact ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("groupid","Group ID","Group ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.BINARY));
		}
	}
}
