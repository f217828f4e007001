/*
 * Describes the cmatch table to the data dictionary through IDataDictionaryTable, with the caption
 * "G.R.N. Lines Matched" under the Stock Control module. The parent database is fixed when the
 * object is built, and joins are appended later through AddJoin. The field list is built the first
 * time Fields is read. ParentJoins and ChildJoins filter the single join list by which side of
 * each join this instance is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class CmatchTableModel : IDataDictionaryTable
	{
		#region :::: Fields ::::
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList then fills it, and later reads
		/// reuse it.
		/// </summary>
		private List<IDataDictionaryField>									_fields;
		private IDataDictionaryDatabase													_database			=	null;
		private List<IDataDictionaryJoin>												_joins				=	new List<IDataDictionaryJoin>();
		#endregion
		#region :::: Constructor ::::
		internal CmatchTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database			=	parentDatabase;
		}
		#endregion

		#region :::: Internal Methods ::::
		/// <summary>
		/// Internal, so only code in this assembly can register joins. Nothing checks for
		/// duplicates, so adding the same join twice lists it twice.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		#endregion


		#region :::: Public Properties ::::
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				// Returns the live list, so joins added after this read still show up through the
				// returned collection.
				return _joins;
			}
		}
		string IDataDictionaryTable.Module
		{
			get { return "Stock Control"; }
		}
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "C"; }
		}
		string IDataDictionaryTable.Caption
		{
			get { return "G.R.N. Lines Matched"; }
		}
		string IDataDictionaryTable.TableName
		{
			get { return "cmatch"; }
		}
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Lazy initialisation with no locking: two threads reading at once could both
				// build the list.
				if (_fields == null)
					InitialiseFieldList();
				// AsReadOnly wraps the list without copying, so callers can't add fields but still
				// see the same entries.
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Compares by reference: a join is a parent join when this instance is its child
				// table. Each read builds a new snapshot list.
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

		#region :::: Private Methods ::::
		/// <summary>
		/// The order of Add calls here is the order in which Fields returns the entries.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields		=	new List<IDataDictionaryField>();
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("cm_chref",									"GRN Reference",										"GRN Reference",										 FieldDataTypes.Char));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("cm_ciline",									"Delivery Line No.",								"Delivery Line No.",								 FieldDataTypes.Integer));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("cm_dcline",									"Order Line",												"Order Line",												 FieldDataTypes.Integer));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("cm_dcref",										"Order Reference",											"Order Reference",											 FieldDataTypes.Char));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("cm_qty",											"Matched Quantity",								"Matched Quantity",									 FieldDataTypes.Integer));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated",						"Date created",										"Date created",											 FieldDataTypes.Date));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified",						"Date modified",										"Date modified",											 FieldDataTypes.Date));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("id",															"Id",																"Id",																		 FieldDataTypes.Guid));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("sq_crdate",									"Date Created",											"Date Created",											 FieldDataTypes.Date));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("sq_crtime",									"Time Created",											"Time Created",											 FieldDataTypes.Char));
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("sq_cruser",									"User Created",											"User Created",											 FieldDataTypes.Char));
			// Typed as a row version, unlike the date and text audit columns above it.
			_fields.Add(new Databases.Core.DataDictionaryAssistantField("state",											"State",																"State",																 FieldDataTypes.RowVersion));
		}
		#endregion
	}
}
