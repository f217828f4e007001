/*
 * Describes one table to the data dictionary: its fixed name, caption, module and availability
 * flags, its fields and the joins attached to it. The field list is built on the first read of
 * Fields and then cached; three of the fields get lists of coded values from helper methods. Code
 * in the same assembly adds joins through AddJoin. The parent and child join views both filter
 * that one shared list, by whether this table is the child or the parent side. Most members are
 * explicit interface implementations, so callers reach them only through IDataDictionaryTable.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	public class SeqnotifTableModel : IDataDictionaryTable
	{
		#region Private Members

		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts as an empty list, not null, so AddJoin and the join views work before any join is
		/// added; with no joins each view is empty.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		/// <summary>
		/// Null means the list has not been built yet; the Fields getter fills it on first read.
		/// </summary>
		private List<IDataDictionaryField> _fields = null;
		#endregion

		#region Constructor

		internal SeqnotifTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// There is no duplicate check: adding the same join twice makes it appear twice in Joins
		/// and in whichever of ParentJoins or ChildJoins it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion

		#region IDataDictionaryTable Members

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the live list as a read-only type, so joins added later through AddJoin show
			// up in a collection the caller already holds.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "System"; }
		}


		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "Y"; }
		}


		string IDataDictionaryTable.Caption
		{
			get { return @"Notification"; }
		}


		string IDataDictionaryTable.TableName
		{
			get { return @"seqnotif"; }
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
		/// Adds 25 fields in alphabetical order of column name. Fields that carry shortlists come
		/// from the helper methods but keep their alphabetical place, and this order is the order
		/// callers see in Fields.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.eDate));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.eDate));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.eAutoID));
			_fields.Add(new DataDictionaryAssistantField("mh_active", "Active", "Active", FieldDataTypes.eBoolean));
			_fields.Add(new DataDictionaryAssistantField("mh_coid", "Company IDs", "Company IDs", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_creator", "Process Created", "Process Created", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_days", "Recur Days", "Recur Days", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_id", "Unique ID", "Unique ID", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_kill", "Terminate Opera", "Terminate Opera", FieldDataTypes.eBoolean));
			// Built by a helper because this field carries a list of coded values.
			_fields.Add(Field_mh_lckunit());
			_fields.Add(new DataDictionaryAssistantField("mh_lockout", "Lock Out Time", "Lock Out Time", FieldDataTypes.eInteger));
			_fields.Add(new DataDictionaryAssistantField("mh_lupdate", "Last Update date", "Last Update date", FieldDataTypes.eDate));
			_fields.Add(new DataDictionaryAssistantField("mh_luptime", "Last Update Time", "Last Update Time", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_mess", "Mesage Text", "Mesage Text", FieldDataTypes.eMemo));
			_fields.Add(new DataDictionaryAssistantField("mh_origin", "Origin", "Origin", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_recur", "Recur Period", "Recur Period", FieldDataTypes.eInteger));
			_fields.Add(Field_mh_repeat());
			_fields.Add(new DataDictionaryAssistantField("mh_shtime", "Show for Duration", "Show for Duration", FieldDataTypes.eInteger));
			_fields.Add(Field_mh_shunit());
			_fields.Add(new DataDictionaryAssistantField("mh_shutd", "Shutdown Message", "Shutdown Message", FieldDataTypes.eBoolean));
			_fields.Add(new DataDictionaryAssistantField("mh_stdate", "Start Date", "Start Date", FieldDataTypes.eDate));
			_fields.Add(new DataDictionaryAssistantField("mh_sttime", "Start Time", "Start Time", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_sysid", "System ID", "System ID", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("mh_title", "Title", "Title", FieldDataTypes.eString));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.eState));
		}

		/// <summary>
		/// Has the same Days, Hours and Minutes entries as Field_mh_shunit, plus a fourth entry for
		/// seconds.
		/// </summary>
		private DataDictionaryAssistantField Field_mh_lckunit()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("mh_lckunit", "Lockout Duration Units", "Lockout Duration Units", FieldDataTypes.eString);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"", "Seconds", @"Seconds", "Seconds"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"D", @"Days", @"Days", "Days"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"H", @"Hours", @"Hours", "Hours"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"M", @"Minutes", @"Minutes", "Minutes"));
			return field;
		}

		/// <summary>
		/// The field is an integer, but its codes are the strings "1" to "4". For example, a stored
		/// 3 corresponds to the entry whose code is "3", captioned Weekly.
		/// </summary>
		private DataDictionaryAssistantField Field_mh_repeat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("mh_repeat", "Repeat Type", "Repeat Type", FieldDataTypes.eInteger);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"NoRepeat", @"No repeat", "No repeat"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"Daily", @"Daily", "Daily"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"3", @"Weekly", @"Weekly", "Weekly"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"4", @"DaysOfMonth", @"Days of Month", "Days of Month"));
			return field;
		}

		private DataDictionaryAssistantField Field_mh_shunit()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("mh_shunit", "Show for Units", "Show for Units", FieldDataTypes.eString);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"D", @"Days", @"Days", "Days"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"H", @"Hours", @"Hours", "Hours"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"M", @"Minutes", @"Minutes", "Minutes"));
			return field;
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Only the first read builds the list; later reads reuse the cached instance.
				if (_fields == null)
					InitialiseFieldList();
				// Each read returns a new read-only wrapper over the same cached list, so callers
				// cannot add or remove fields.
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Parent joins are those where this table is the child side; the comparison is by
			// reference to this instance. ToList takes a snapshot, so the result does not change
			// when AddJoin is called later.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// The mirror of ParentJoins, keeping joins where this table is the parent. A join
			// whose sides are both other tables appears in Joins but in neither view.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		} 

		#endregion
	}
}
