using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{	
	/// <summary>
	/// This is ECB Entries [aentry]
	/// </summary>
	public class AentryTableModel : IDataDictionaryTable
	{		
		#region -	Property - _fields - A List of Fields on this Table

        /// <summary>
        /// List of Fields on this Table
        /// </summary>
		private List<IDataDictionaryField> _fields;

        #endregion  //  _fields
		
		#region -	Property - _database - A reference to the Database that this Table belongs to

        /// <summary>
        /// A reference to the Database that this Table belongs to
        /// </summary>
		private IDataDictionaryDatabase _database = null;

        #endregion  //  _database

		#region -	Property - _joins - List of Joins to this Table

        /// <summary>
        /// List of Joins to this Table
        /// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion  //  _joins
		
		#region - Initialisation Code -

        /// <summary>
        /// Constructor which sets the Database reference for this Table
        /// </summary>
        internal AentryTableModel(IDataDictionaryDatabase parentDatabase)
        {   //  Store Database Reference
            // The parent database is stored as given and is not checked for null. The Database
            // property returns exactly this reference.
            _database = parentDatabase;
        }
		
		/// <summary>
		/// As we initialise each of our Tables, we will go through the corresponding XRL Data Dictionary XML to extract Join Information.
		/// We will then add them to a List.
		/// After all the Tables have been initialised, we will Initialise the Joins from this Table...
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// Joins are only appended, with no check for duplicates. Adding the same join twice
			// makes it appear twice in Joins, ParentJoins and ChildJoins.
			_joins.Add(join);
		}

        #endregion  //  Initialisation Code

        #region -	Public Properties

		#region -	Database

        /// <summary>
        /// The reference to the Database that this Table exists in
        /// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

        #endregion  //  Database

	
		#region - Public Properties - Joins - A list of Joins to this Table

        /// <summary>
        /// List of Joins to this Table
        /// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// This returns the live join list rather than a copy, so joins added later through
			// AddJoin are visible to anyone already holding this collection.
			get { return _joins; }
		}

        #endregion	//	Public Properties - Joins

	
		#region - IDataDictionaryTable.Module - Module that this Table is part of

		string IDataDictionaryTable.Module
		{
			get { return "Cashbook"; }
		}
		
		#endregion //	IDataDictionaryTable.Module

		#region - IDataDictionaryTable.ModuleShortCode - Short Code (Case Sensitive) used to prefix Columns in this Table

		string IDataDictionaryTable.ModuleShortCode
		{
			// This code is case sensitive, so "a" would not match columns prefixed for this
			// module.
			get { return "A"; }
		}
		
		#endregion //	IDataDictionaryTable.ModuleShortCode

		#region - IDataDictionaryTable.Caption - Friendly Caption of Table

		string IDataDictionaryTable.Caption
		{
			get { return "Entries"; }
		}
		
		#endregion //	IDataDictionaryTable.Caption

		#region - IDataDictionaryTable.TableName - Table name in the database

		string IDataDictionaryTable.TableName
		{
			get { return "aentry"; }
		}
		#endregion //	IDataDictionaryTable.TableName

		/// <summary>
		/// Specifies whether this Table is available to add Columns, using the Pegasus.Xrl.QueryDesigner
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			// Entries can be offered both in the XRL query designer and in Reporting Services.
			// Setting either flag to false hides the table in that tool only.
			get { return true; }
		}

		/// <summary>
		/// Specifies whether this Table is available to add Columns, using Microsoft SQL Server Report Services
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

        /// <summary>
        /// List of the Fields on this Table
        /// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get 
			{ 
				// The field list is built only on the first read, so building a table model stays
				// cheap until its fields are asked for. Later reads reuse the same list.
				if (_fields == null)
					//	Build the Field List on first use
					InitialiseFieldList();

				// Each read returns a new read-only wrapper over the same list, so callers cannot
				// add or remove fields through it.
				return _fields.AsReadOnly();
			}
		}

		#region - IDataDictionaryTable.ParentJoins - Get list of Parent Joins

        /// <summary>
        /// List of Parent Joins to/from this Table
        /// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// A parent join is one where this table is the child, so the filter matches on
			// ChildTable. The == on the interface compares references, so only joins that hold
			// this exact instance are returned. The result is copied into a new list on every
			// call, so joins added later do not appear in a list already handed out.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		#endregion //	IDataDictionaryTable.ParentJoins

		#region - IDataDictionaryTable.ChildJoins - Get list of Child Joins

        /// <summary>
        /// List of Child Joins from this Table
        /// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// A child join is one where this table is the parent. Like ParentJoins, this takes a
			// fresh snapshot on each read, found by reference, so callers should not cache it
			// while joins are still being added.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		#endregion //	IDataDictionaryTable.ChildJoins

        #endregion  //	Public Properties - Database Properties

		#region - Internal (For Interrogation) - Initialise List of Fields

		/// <summary>
		/// Builds the List of Fields on this Table
		/// </summary>
		private void InitialiseFieldList()
		{	//	Code Auto-generated by DataDictionary Export Method
			// The fields are added in the order the generator wrote them, which is by column name
			// rather than by meaning. Anything that lists fields in order will show them in this
			// sequence.
			_fields = new List<IDataDictionaryField>();
			// Columns specific to this table start with "ae_". The shared audit and identity
			// columns (datecreated, id, sq_*, state) keep their own names.
			_fields.Add(new DataDictionaryAssistantField("ae_acnt", "Account", "Account", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_batchid", "Batch ID - ECB", "Batch ID - ECB", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_brwptr", "Reconcile Pointer", "Reconcile Pointer", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_cbtype", "Cashbook Type", "Cashbook Type", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_comment", "Comment", "Comment", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_complet", "Completed Batch", "Completed Batch", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("ae_entref", "Entry Reference", "Entry Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_entry", "Entry Number", "Entry Number", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ae_frstat", "From Statement", "From Statement", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_lstdate", "Last Posting Date", "Last Posting Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ae_nlpdate", "NLP Date Importer Use Only", "NLP Date Importer Use Only", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ae_payid", "Payment ID - ECB", "Payment ID - ECB", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_postgrp", "Group Posting", "Group Posting", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_recbal", "Reconciled Balance", "Reconciled Balance", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_recdate", "Reconcile Date", "Reconcile Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ae_reclnum", "Reconcile Number", "Reconcile Number", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_remove", "Remove Flag", "Remove Flag", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("ae_statln", "Statement Line", "Statement Line", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_tmpstat", "Temp Statement Line", "Temp Statement Line", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_tostat", "To Statement", "To Statement", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("ae_value", "Value", "Value", FieldDataTypes.NumericInteger));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			// This is the only AutoIdentity column, so it is the key that joins to this table are
			// expected to use.
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIdentity));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.EntityState));
		}
		
		#endregion //	Internal (For Interrogation) - Initialise List of Fields
		}
}
