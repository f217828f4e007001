/*
 * Describes one database table to the data dictionary through fixed module, caption and table-name
 * strings, a field list built on first use, and joins supplied through AddJoin. The join views are
 * not stored: ParentJoins and ChildJoins filter the single join list on every read. A join added
 * after a read therefore still appears on the next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class AscrlnTableModel : IDataDictionaryTable
	{
		#region Private variables

		/// <summary>
		/// Stays null until Fields is first read. InitialiseFieldList then fills it once, and every
		/// later read reuses the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join passed to AddJoin, in the order added. Duplicates are kept, so a join
		/// added twice comes back twice from Joins and from the filtered views.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		#endregion
		
		#region Constructor & Internal Methods

		internal AscrlnTableModel(IDataDictionaryDatabase parentDatabase)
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
			// Returns the live list typed as read-only, so joins added later show up through a
			// reference obtained earlier.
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
			get { return "ECB Script Lines"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "ascrln"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}
		
		/// <summary>
		/// Public as well as satisfying the interface, so callers holding the concrete type can
		/// read fields without casting.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the cached list without copying it, so each read returns a new
				// wrapper over the same descriptors.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps the joins whose child is this instance. Because both operands are
				// references, the comparison is by reference. ToList takes a snapshot, so a later
				// AddJoin does not change a collection already returned.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins for joins whose parent is this instance. A join naming
				// this table as both parent and child appears in both views.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		private void InitialiseFieldList()
		{
			// Twelve descriptors sorted by column name. Each one passes the same text as its
			// second and third arguments.
			_fields = new List<IDataDictionaryField>
			{
				new DataDictionaryAssistantField("al_bksoft", "Software", "Software", FieldDataTypes.String),
				new DataDictionaryAssistantField("al_exitcd", "Exit Code List", "Exit Code List", FieldDataTypes.String),
				new DataDictionaryAssistantField("al_func", "Function Code", "Function Code", FieldDataTypes.String),
				new DataDictionaryAssistantField("al_hook", "Hook", "Hook", FieldDataTypes.String),
				new DataDictionaryAssistantField("al_jumpcd", "Jump Code List", "Jump Code List", FieldDataTypes.String),
				new DataDictionaryAssistantField("al_jumpto", "Line No. to Jump To", "Line No. to Jump To", FieldDataTypes.Number),
				new DataDictionaryAssistantField("al_line", "Script Line No.", "Script Line No.", FieldDataTypes.Number),
				new DataDictionaryAssistantField("al_memo", "Opera Commands", "Opera Commands", FieldDataTypes.Memo),
				new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date),
				new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date),
				new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id),
				new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer),
			};
		}

		#endregion
	}
}
