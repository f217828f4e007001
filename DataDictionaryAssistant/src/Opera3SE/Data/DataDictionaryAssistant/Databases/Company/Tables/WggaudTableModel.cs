using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Data dictionary entry for the payroll "wggaud" audit table; it follows the same pattern as
	/// the other table models, with only its names, caption and fields differing.
	/// </summary>
	public class WggaudTableModel: IDataDictionaryTable
	{
		List<IDataDictionaryField> _fields = null;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Joins are added by the assembly after the table is built; the same list backs Joins,
		/// ParentJoins and ChildJoins.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal WggaudTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate or null check is made, and an added join cannot be taken out again.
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
				// Hands out the underlying list, not a copy, so a later AddJoin shows up in any
				// collection already returned.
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
				return "DPS Audit";
			}
		}

		/**
		 * Code generator model table name property
		 */
		string IDataDictionaryTable.TableName
		{
			get
			{
				return "wggaud";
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
				// Lazy set-up on first read; the fields are built once per instance and shared,
				// with no guard against two threads building them at the same moment.
				if (_fields == null) InitialiseFieldList();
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
				// Matching is by reference, so a join must hold this exact instance to be found;
				// each read takes a fresh snapshot.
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
			// The column names must match the physical "wggaud" table; the high water mark, the
			// more data indicator and the record count are stored per retrieval.
			_fields = new List<IDataDictionaryField>() 			{
				new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement)
				, new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date)
				, new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo)
				, new DataDictionaryAssistantField("wgd_dttime", "Date and Time", "Date and Time", FieldDataTypes.DateTime)
				, new DataDictionaryAssistantField("wgd_highw", "High water mark", "High water mark", FieldDataTypes.Integer)
				, new DataDictionaryAssistantField("wgd_mdat", "More data indicator", "More data indicator", FieldDataTypes.Boolean)
				, new DataDictionaryAssistantField("wgd_norec", "Number of records", "Number of records", FieldDataTypes.Integer)
				, new DataDictionaryAssistantField("wgd_srvice", "QUASALIX Service", "QUASALIX Service", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgd_timest", "DPS Timestamp", "DPS Timestamp", FieldDataTypes.Character)
				, new DataDictionaryAssistantField("wgd_usrid", "Gov. Gateway User", "Gov. Gateway User", FieldDataTypes.Character)
			};
		}

	}
}
