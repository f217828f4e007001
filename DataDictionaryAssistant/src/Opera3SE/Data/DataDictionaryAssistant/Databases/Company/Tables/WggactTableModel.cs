using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Data dictionary entry for the payroll "wggact" table; instances are made only inside this
	/// assembly and are tied to one parent database for life.
	/// </summary>
	public class WggactTableModel: IDataDictionaryTable
	{
		List<IDataDictionaryField> _fields = null;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join that names this table, whether as parent or child; ParentJoins and
		/// ChildJoins split it by comparing reference identity with this instance.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal WggactTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate check, so adding the same join twice makes it appear twice in Joins and in
		/// the filtered views.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/**
		 * Parent database property
		 */
		IDataDictionaryDatabase IDataDictionaryTable.Database
			{
			get
			{
				return _database;
			}
		}

		/**
		 * All the joins in which this table appears
		 */
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				// Returns the live list itself, so a caller that casts it back to a List can
				// change it.
				return _joins;
			}
		}

		/**
			 * Code generator module property
			 */
		string IDataDictionaryTable.Module
		{
			get
			{
				return "Payroll";
			}
		}

		/**
		 * Code generator module short code property
		 */
		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "W";
			}
		}

		/**
		 * Code generator model caption property
		 */
		string IDataDictionaryTable.Caption
		{
			get
			{
				return "EE DPS Actions";
			}
		}

		/**
		 * Code generator model table name property
		 */
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "wggact";
			}
		}

		/**
		 * Flag to check whether this data model is available in XRL
		 */
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return true;

			}
		}

		/**
		 * Flag to check whether this data model is available in Reporting Services
		 */
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return true;
			}
		}
		/**
		 * Code generator table fields
		 */
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Built on first read and reused after, so every caller sees the same field
				// objects; there is no locking, so two threads reading first at once may each
				// build a list.
				if (_fields == null) InitialiseFieldList();
				// The wrapper is read-only, but it still reflects the list underneath it.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Outward facing collection of joins in which this table is the child
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// A join counts here when this table is its child; a new list is built on every
				// read, so the result does not follow later AddJoin calls.
				return (from j in _joins where j.ChildTable == this select j).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Outward facing collection of joins in which this table is the parent
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return (from j in _joins where j.ParentTable == this select j).ToList().AsReadOnly();
			}
		}
		/**
		 * Internal method to initialise the field list on first use
		 */
		private void InitialiseFieldList()
		{
			// The names must match the physical columns of "wggact"; the list keeps alphabetical
			// order, with the shared housekeeping columns first and the "wgc_" columns after them.
			_fields = new List<IDataDictionaryField>() 			{
				new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement)
				, new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo)
				, new DataDictionaryAssistantField("wgc_action", "Action", "Action", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgc_effdt", "Date effective", "Date effective", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("wgc_group", "Group Code", "Group Code", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgc_ref", "Employee Ref", "Employee Ref", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgc_srvice", "QUASALIX Service", "QUASALIX Service", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgc_state", "State", "State", FieldDataTypes.Integer)
				, new DataDictionaryAssistantField("wgc_year", "Tax year", "Tax year", FieldDataTypes.Character)
			};
		}

	}
}
