/*
 * Describes the seqpeopl table of the System module to the data dictionary through
 * IDataDictionaryTable. The owning database is supplied once at construction, and joins are
 * appended afterwards through AddJoin into a single list. Joins returns that list as is, while
 * ParentJoins and ChildJoins filter it by which end of a join this instance sits on. The 22 column
 * definitions are built only on the first read of Fields and are kept for every later read.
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
	public class SeqpeoplTableModel : IDataDictionaryTable
	{
		#region Table Fields

		// Lazy loaded. Access through Fields property.
		List<IDataDictionaryField> _fields;

		#endregion

		#region Datasource

		/// <summary>
		/// Set once by the constructor and handed back unchanged through
		/// IDataDictionaryTable.Database; nothing else in the class reads it.
		/// </summary>
		IDataDictionaryDatabase _database = null;

		#endregion

		#region Joins

		/// <summary>
		/// Holds every join registered through AddJoin, whichever end this table is on. It is
		/// created at declaration, so the three join properties return empty collections rather
		/// than failing before any join is added.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so only code in this assembly can build the model and give it its parent
		/// database.
		/// </summary>
		internal SeqpeoplTableModel(IDataDictionaryDatabase parentDatabase)
		{
			// Store parameters

			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			// There is no duplicate check, so adding the same join twice makes it appear twice in
			// Joins and in whichever of ParentJoins or ChildJoins it matches.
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
				// Returns the live list itself, so joins added later through AddJoin also show up
				// in a collection a caller already holds.
				return _joins;
			}
		}

		/// <summary>
		/// These are fixed values: the module is System with short code Y, and this table is
		/// offered both to XRL and to Reporting Services.
		/// </summary>
		string				IDataDictionaryTable.Module						{	get { return "System"; }}
		string				IDataDictionaryTable.ModuleShortCode			{	get { return "Y"; }}
		string				IDataDictionaryTable.Caption					{	get { return "People Table"; } }
		string				IDataDictionaryTable.TableName					{	get { return "seqpeopl"; }}
		bool				IDataDictionaryTable.IsAvailableInXRL			{	get { return true; }}
		bool				IDataDictionaryTable.IsAvailableInReportingServices
																			{	get { return true; }}
		public IReadOnlyCollection<IDataDictionaryField> Fields 
		{ 
			get 
			{
				// The null check means the list is built only on the first read. Each read wraps
				// the same list in a new read-only view.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			} 
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get 
			{
				// Selects joins whose child end is this exact instance, because == on interface
				// types compares references. ToList copies the result, so joins added afterwards
				// are missing from a collection already returned. A join with this table at both
				// ends appears both here and in ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get 
			{
				// Mirrors ParentJoins by keeping joins whose parent end is this instance, copied
				// at the moment of the read.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		void InitialiseFieldList()
		{
			// Each entry gives the column name, two text labels and the data type. The entries are
			// in alphabetical order of column name, and Fields exposes them in this same order.
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated",                       @"Date created",                     @"Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified",                      @"Date modified",                    @"Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id",                                @"Unique ID",                        @"Unique ID", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("pe_addr1",                          @"Address Line 1",                   @"Address Line 1", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_addr2",                          @"Address Line 2",                   @"Address Line 2", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_addr3",                          @"Address Line 3",                   @"Address Line 3", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_addr4",                          @"Address Line 4",                   @"Address Line 4", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_email",                          @"E-Mail",                           @"E-Mail", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_emp",                            @"Employee",                         @"Employee", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("pe_fax",                            @"Fax",                              @"Fax", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_fstnam",                         @"Forename(s)",                      @"Forename(s)", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_mobile",                         @"Mobile",                           @"Mobile", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_phone",                          @"Telephone",                        @"Telephone", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_projl",                          @"Project Leader",                   @"Project Leader", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("pe_pstcde",                         @"Post Code",                        @"Post Code", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_ref",                            @"Reference",                        @"Reference", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_subc",                           @"Sub-Contracter",                   @"Sub-Contracter", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("pe_surnam",                         @"Surname",                          @"Surname", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("pe_title",                          @"Title",                            @"Title", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("sq_memo",                           @"Comments",                         @"Comments", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("state",                             @"State",                            @"State", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("sysid",                             @"System ID",                        @"System ID", FieldDataTypes.Char));
		}
		#endregion IRestrictedTable
	}
}
