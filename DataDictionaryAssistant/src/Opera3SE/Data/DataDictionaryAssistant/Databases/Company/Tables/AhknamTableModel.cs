using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{	
	/// <summary>
	/// This is ECB Hook Names [ahknam]
	/// </summary>
	public class AhknamTableModel : IDataDictionaryTable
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
        internal AhknamTableModel(IDataDictionaryDatabase parentDatabase)
        {   //  Store Database Reference
            _database = parentDatabase;
        }
		
		/// <summary>
		/// As we initialise each of our Tables, we will go through the corresponding XRL Data Dictionary XML to extract Join Information.
		/// We will then add them to a List.
		/// After all the Tables have been initialised, we will Initialise the Joins from this Table...
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// Joins are appended without a duplicate check, so adding the same join twice lists it
			// twice.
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
			// This returns the live list, so joins added later through AddJoin also appear to
			// existing holders of this collection.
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
			// This is the same case-sensitive module code as the other cash-book tables, even
			// though this table's own columns start with "ah_".
			get { return "A"; }
		}
		
		#endregion //	IDataDictionaryTable.ModuleShortCode

		#region - IDataDictionaryTable.Caption - Friendly Caption of Table

		string IDataDictionaryTable.Caption
		{
			get { return "ECB Hook Names"; }
		}
		
		#endregion //	IDataDictionaryTable.Caption

		#region - IDataDictionaryTable.TableName - Table name in the database

		string IDataDictionaryTable.TableName
		{
			get { return "ahknam"; }
		}
		#endregion //	IDataDictionaryTable.TableName

		/// <summary>
		/// Specifies whether this Table is available to add Columns, using the Pegasus.Xrl.QueryDesigner
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			// Hook names are hidden from the XRL query designer, and the next property hides them
			// from Reporting Services too, while the table stays described here.
			get { return false; }
		}

		/// <summary>
		/// Specifies whether this Table is available to add Columns, using Microsoft SQL Server Report Services
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}

        /// <summary>
        /// List of the Fields on this Table
        /// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get 
			{ 
				// The list is built lazily on the first read and then kept for all later reads.
				if (_fields == null)
					//	Build the Field List on first use
					InitialiseFieldList();

				// Each read wraps the same list again, so callers only ever get a read-only view.
				return _fields.AsReadOnly();
			}
		}

		#region - IDataDictionaryTable.ParentJoins - Get list of Parent Joins

        /// <summary>
        /// List of Parent Joins to/from this Table
        /// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// A parent join is one where this table is the child. The match is by reference, and
			// each call returns a fresh snapshot copy.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		#endregion //	IDataDictionaryTable.ParentJoins

		#region - IDataDictionaryTable.ChildJoins - Get list of Child Joins

        /// <summary>
        /// List of Child Joins from this Table
        /// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// A child join is one where this table is the parent. Each call takes a new snapshot,
			// so joins added afterwards are not reflected in a list already returned.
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
			// The fields are listed in column-name order. The id column here is captioned "Id"
			// rather than "Unique ID", so captions are not uniform across tables.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("ah_code", "Hook Code", "Hook Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ah_desc", "Hook Description", "Hook Description", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ah_name", "Hook Name", "Hook Name", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIdentity));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.EntityState));
		}
		
		#endregion //	Internal (For Interrogation) - Initialise List of Fields
		}
}
