/*
 * Describes the "frwnrol" table, captioned as auto enrolment sets, with the same shape as
 * FrwnmlTableModel: fixed metadata, a lazily built column list and a single join list. The owning
 * database supplies itself to the internal constructor and registers joins through AddJoin.
 * ParentJoins and ChildJoins are then derived by matching each join's ends against this instance,
 * while Joins exposes the stored list itself.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

	/// <summary>
	/// Apart from Fields, members are explicit interface implementations, so callers reach them
	/// only through an IDataDictionaryTable reference.
	/// </summary>
	public class FrwnrolTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until the first read of Fields, which triggers InitialiseFieldList; after
		/// that the same list is reused.
		/// </summary>
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// Created with the instance, so the join properties never see null and return empty
		/// collections before any AddJoin call.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// The null initialiser is overwritten by the constructor; Database returns whatever the
		/// caller passed in.
		/// </summary>
		IDataDictionaryDatabase _database = null;

		/// <summary>
		/// Internal, so only code in this assembly can create the table model; the database given
		/// here is what Database later returns.
		/// </summary>
		internal FrwnrolTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// There is no duplicate check: adding the same join twice makes it appear twice in Joins
		/// and in whichever of ParentJoins or ChildJoins matches.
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
				// Returns the stored list, so joins added later show through a collection obtained
				// earlier, unlike the copied results of ParentJoins and ChildJoins.
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return "";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Auto enrolment sets";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return @"frwnrol";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The field list is built on first access; each call wraps the same list in a new
				// read-only view.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// A join counts as a parent join when this table is its child end; the match is by
				// reference, and ToList fixes the result at the time of the call.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// A join whose parent and child ends are both this table would appear here and in
				// ParentJoins.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		private void InitialiseFieldList()
		{
			// Builds 33 columns in the order Fields reports them. The first four match the frwnml
			// table; of the wpr_ columns, wpr_frdt and wpr_tranpe are timestamps and every other
			// one is an integer.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Incrementing));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowVersion));
			_fields.Add(new DataDictionaryAssistantField("wpr_aelm", "Wpr_aelm", "Wpr_aelm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_cycpr", "Wpr_cycpr", "Wpr_cycpr", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_ermc", "Wpr_ermc", "Wpr_ermc", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_frdt", "Wpr_frdt", "Wpr_frdt", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("wpr_infolm", "Wpr_infolm", "Wpr_infolm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_lage", "Wpr_lage", "Wpr_lage", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_optolm", "Wpr_optolm", "Wpr_optolm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_optrlm", "Wpr_optrlm", "Wpr_optrlm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_ppplm", "Wpr_ppplm", "Wpr_ppplm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qage", "Wpr_qage", "Wpr_qage", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qelt2", "Wpr_qelt2", "Wpr_qelt2", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qelt4", "Wpr_qelt4", "Wpr_qelt4", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qelta", "Wpr_qelta", "Wpr_qelta", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeltm", "Wpr_qeltm", "Wpr_qeltm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeltw", "Wpr_qeltw", "Wpr_qeltw", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qetr2", "Wpr_qetr2", "Wpr_qetr2", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qetr4", "Wpr_qetr4", "Wpr_qetr4", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qetra", "Wpr_qetra", "Wpr_qetra", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qetrm", "Wpr_qetrm", "Wpr_qetrm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qetrw", "Wpr_qetrw", "Wpr_qetrw", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeut2", "Wpr_qeut2", "Wpr_qeut2", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeut4", "Wpr_qeut4", "Wpr_qeut4", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeuta", "Wpr_qeuta", "Wpr_qeuta", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeutm", "Wpr_qeutm", "Wpr_qeutm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_qeutw", "Wpr_qeutw", "Wpr_qeutw", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_reglm", "Wpr_reglm", "Wpr_reglm", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_totmc", "Wpr_totmc", "Wpr_totmc", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wpr_tranpe", "Wpr_tranpe", "Wpr_tranpe", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("wpr_uage", "Wpr_uage", "Wpr_uage", FieldDataTypes.Integer));
		}
	}
}
