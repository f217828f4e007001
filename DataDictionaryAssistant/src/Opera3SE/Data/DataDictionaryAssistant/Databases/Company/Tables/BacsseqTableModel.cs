/*
 * Describes the bacsseq table to the data dictionary: a fixed caption and table name, six columns
 * built on first request, and the joins that other code passes in through AddJoin. All joins are
 * kept in one list. On each read, that list is split into joins where this table is the child and
 * joins where it is the parent. Most members are explicit interface implementations, so callers
 * reach them through IDataDictionaryTable; only Fields is public.
 */
#region Usings
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class BacsseqTableModel : IDataDictionaryTable
	{
		#region Member Variables
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// The parent database is only stored here and handed back by Database; it is not checked
		/// for null.
		/// </summary>
		IDataDictionaryDatabase _database = null;
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		#endregion

		#region Constructors
		internal BacsseqTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		/// <summary>
		/// Appends with no duplicate check, so adding the same join twice makes it appear twice in
		/// Joins and in whichever filtered list it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		#endregion

		#region [IDataDictionaryTable] members
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return ""; }
		}
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return ""; }
		}
		string IDataDictionaryTable.Caption
		{
			get { return "Bacs Sequence"; }
		}
		string IDataDictionaryTable.TableName
		{
			get { return "bacsseq"; }
		}
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}
		/// <summary>
		/// The list is built on the first read and reused afterwards. Each read returns a read-only
		/// wrapper over that same list, keeping the order in which the columns were added.
		/// </summary>
		public System.Collections.Generic.IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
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
		#endregion

		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("bcs_bnkcde", "Bank Code", "Bank Code", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("bcs_seqno", "Bacs Unique Number", "Bacs Unique Number", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
		}
	}
}
