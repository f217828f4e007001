/*
 * Describes one table to a data dictionary. Fixed properties report its name, caption, module, a
 * backslash short code and two false availability flags. Fields builds a fifteen-column list on
 * first access and caches it. Joins are supplied from outside through AddJoin and kept in one
 * list. ParentJoins and ChildJoins filter that list on every read by comparing each join's
 * ChildTable or ParentTable with this instance. Because the joins live in the instance rather than
 * in a static field, each table object built for a database carries its own join set.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class ZwxtskmpTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is read; InitialiseFieldList then assigns it, and the null check
		/// stops any later rebuild.
		/// </summary>
		private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
		private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
      /// <summary>
      /// Created together with the object, so AddJoin and the join properties never see a null
      /// list; an empty list simply yields empty join collections.
      /// </summary>
      private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
		/// <summary>
		/// The caller supplies the owning database. Nothing here checks it, so Database returns
		/// whatever was passed in.
		/// </summary>
		internal ZwxtskmpTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		/// <summary>
		/// No validation or duplicate check. A join that names neither this table as parent nor as
		/// child is still kept, appears in Joins, and is left out of both filtered views.
		/// </summary>
		internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
		{
			get
			{
				// The list itself is returned, so its contents track later AddJoin calls.
				return _joins;
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
		{
			get
			{
				return "Web Xchange";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				// A one-character string holding a backslash, because the escape sequence in the
				// literal stands for one character.
				return "\\";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
		{
			get
			{
				return "Task Mapping";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
		{
			get
			{
				return "zwxtskmp";
			}
		}
		/// <summary>
		/// Both availability flags are fixed at false for this table.
		/// </summary>
		bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}
		bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}
		public System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
		{
			get
			{
				// Lazy build: the first read fills the list, and every later read reuses it.
				if (_fields == null)
					InitialiseFieldList();
				// The wrapper is read-only, but it views the cached list rather than a copy.
				return _fields.AsReadOnly();
			}
		}
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Selects joins where this table is the child; reference comparison means only
				// this exact object matches, not another instance describing the same table name.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins, keeping joins where this instance is the parent; ToList
				// makes each call return a fresh snapshot.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		private void InitialiseFieldList()
		{
			// The Add calls below set the order of Fields: datecreated, datemodified, id, the sq_
			// audit columns, state, then the ztm_ mapping columns.
			_fields = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrementID));
			// Audit data for updates and creation is split into three columns each: the date typed
			// Date, the time typed String, and the user typed String.
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amdate", "Update date", "Update date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amtime", "Update time", "Update time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amuser", "Update user", "Update user", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_crtime", "Creation time", "Creation time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_cruser", "Creation user", "Creation user", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Blob));
			// The mapping columns pair each name with an Integer ID column: ztm_shift with
			// ztm_shiftid and ztm_task with ztm_taskid, plus one payment/deduction code.
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ztm_payded", "Payment/Deduction Code", "Payment/Deduction Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ztm_shift", "Shift Name", "Shift Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ztm_shiftid", "Shift ID", "Shift ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ztm_task", "Task Name", "Task Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ztm_taskid", "Task ID", "Task ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
		}
	}
}
