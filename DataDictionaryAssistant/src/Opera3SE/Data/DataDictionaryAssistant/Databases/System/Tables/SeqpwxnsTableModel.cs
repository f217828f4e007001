/*
 * Describes the seqpwxns table of the System module to the data dictionary through
 * IDataDictionaryTable. It works the same way as the people table model: the database is stored at
 * construction, joins are appended through AddJoin and filtered by end, and the eight column
 * definitions are built on the first read of Fields.
 */
using System;
using System.Linq;
using System.Dynamic;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	public class SeqpwxnsTableModel : IDataDictionaryTable
	{
		#region Table Fields

		// Lazy loaded. Access through Fields property.
		List<IDataDictionaryField> _fields;

		#endregion

		#region Datasource

		IDataDictionaryDatabase _database = null;

		#endregion

		#region Joins

		/// <summary>
		/// Every join registered through AddJoin, at either end. It starts empty, so the join
		/// properties return empty collections until a join is added.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal SeqpwxnsTableModel(IDataDictionaryDatabase parentDatabase)
		{
			// Store parameters

			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion Joins

		#region IRestrictedTable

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
				// Returns the live list, so later AddJoin calls are visible through a collection
				// obtained earlier.
				return _joins;
			}
		}

		string				IDataDictionaryTable.Module						{	get { return "System"; }}
		string				IDataDictionaryTable.ModuleShortCode			{	get { return "Y"; }}
		string				IDataDictionaryTable.Caption					{	get { return "PWX PSS Notification"; } }
		string				IDataDictionaryTable.TableName					{	get { return "seqpwxns"; }}
		/// <summary>
		/// This table is hidden from both XRL and Reporting Services, unlike seqpeopl, which is
		/// offered to both.
		/// </summary>
		bool				IDataDictionaryTable.IsAvailableInXRL			{	get { return false; }}
		bool				IDataDictionaryTable.IsAvailableInReportingServices
																			{	get { return false; }}
		public IReadOnlyCollection<IDataDictionaryField> Fields 
		{ 
			get 
			{
				// The list is built once on the first read and then reused; each read returns a
				// fresh read-only view over it.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			} 
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get 
			{
				// Compares references, so only joins whose child end is this very instance are
				// kept. The copy made by ToList does not track joins added later.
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

		void InitialiseFieldList()
		{
			// The entries are alphabetical by column name: four shared columns (datecreated,
			// datemodified, id, state) followed by the four sw_ columns.
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated",                       @"Date created",                     @"Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified",                      @"Date modified",                    @"Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id",                                @"Id",                               @"Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state",                             @"State",                            @"State", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("sw_groups",                         @"Group List",                       @"Group List", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("sw_service",                        @"PSS Service Code",                 @"PSS Service Code", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("sw_system",                         @"Opera 3 System",                   @"Opera 3 System", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("sw_users",                          @"User List",                        @"User List", FieldDataTypes.Char));
		}
		#endregion IRestrictedTable
	}
}
