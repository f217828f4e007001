/*
 * Describes the dmcontprps table of the company database, captioned Processing Purpose, in the
 * same shape as the contact group model: constant metadata, fields created on demand, and a join
 * list filled by AddJoin.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmcontprpsTableModel : IDataDictionaryTable
	{
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		/// <summary>
		/// Only stores the parent database, so no fields exist until Fields is read and the join
		/// list stays empty until AddJoin runs.
		/// </summary>
		internal DmcontprpsTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Adds without checking for duplicates, so adding the same join twice makes it appear
		/// twice in Joins and in whichever filtered view matches it.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }
		string IDataDictionaryTable.Caption { get { return "Processing Purpose"; } }
		string IDataDictionaryTable.TableName { get { return "dmcontprps"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		/// <summary>
		/// Builds the list on the first read, then on every read returns a read-only wrapper over
		/// that same list, so callers cannot add or remove fields.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if(_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		/// <summary>
		/// Keeps joins whose ParentTable is this instance; a join that names this table at neither
		/// end shows up in Joins but in neither filtered view.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

		void InitialiseFieldList()
		{
			// Assigned before the adds, so any later read of Fields finds a non-null list and
			// skips this method.
			_fields = new List<IDataDictionaryField>();

			// Fifteen columns, added in alphabetical order of column name, which is the order
			// Fields returns them in.
			_fields.Add(new DataDictionaryAssistantField("cnsntgby","Consent Given By ID","Consent Given By ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("cnsntgdate","Consent Given Date","Consent Given Date",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("cnsntgrec","Consent Given Recorded ID","Consent Given Recorded ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("cnsntwby","Consent Withdrawn By Id","Consent Withdrawn By Id",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("cnsntwdate","Consent Withdrawn Date","Consent Withdrawn Date",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("cnsntwrec","Consent Withdrawn Recorded ID","Consent Withdrawn Recorded ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("contid","Contact ID","Contact ID",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.DATE));
			// Unlike the other fields, the second and third text arguments differ here.
			_fields.Add(new DataDictionaryAssistantField("details","Processing Purpose Details","Details",FieldDataTypes.CHARACTER));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.NUMERIC));
			_fields.Add(new DataDictionaryAssistantField("procprps","Processing Purpose Code","Processing Purpose Code",FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("reviewdate","Review Date","Review Date",FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("speccnd","Special Condition","Special Condition",FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.BINARY));
		}
	}
}
