/*
 * Describes the "admap" table to the data dictionary, giving its module, caption and availability
 * flags as fixed values. The owning database is passed in when the table is created. Joins are
 * added from outside through AddJoin and split into parent and child views by comparing each
 * join's tables with this instance. The field list is built on the first read of Fields and reused
 * after that.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class AdmapTableModel : IDataDictionaryTable
	{		
		/// <summary>
		/// Stays null until Fields is first read, which then calls InitialiseFieldList to fill it.
		/// </summary>
		List<IDataDictionaryField> _fields = null;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins in both directions, and ParentJoins and ChildJoins filter it by reference to
		/// this instance.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>Intializes a new instance of the <see cref="AdmapTableModel"/> class.</summary>
		internal AdmapTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		// add a join between this instance and a join instance
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// There is no duplicate check, so adding the same join twice makes it appear twice in
			// Joins and in whichever filtered view matches.
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		// IDataDictionaryTable
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the list itself, so joins added later through AddJoin show up here too.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Cashbook"; } 
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "A"; } 
		}

		string IDataDictionaryTable.Caption
		{
			get { return "ECB Data Mapping"; } 
		}

		string IDataDictionaryTable.TableName
		{
			get { return "admap"; } 
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; } 
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; } 
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get 
			{ 
				// load fields the first time they are needed
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly makes a new wrapper on each call, but every wrapper views the same
				// cached list.
				return _fields.AsReadOnly(); 
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Lists joins where this table is the child. ToList takes a snapshot, so joins added
			// later are not in a result already returned. A join whose parent and child are both
			// this table appears in both views.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Lists joins where this table is the parent, using the same snapshot rule as
			// ParentJoins.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		// initialise the list of database fields
		private void InitialiseFieldList()
		{
			// Fields are returned in the order they are added here: 18 in all, the ad_ fields
			// first, then the two dates, id and state. Each field gets the same text for both of
			// its labels.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("ad_bksoft", "Banking Software", "Banking Software", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_csend", "Process Source Data", "Process Source Data", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_cstore", "Process Target Data", "Process Target Data", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_dps", "Component Decimals", "Component Decimals", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ad_dsend", "Opera Data To Send", "Opera Data To Send", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_dstore", "ECB Data To Store", "ECB Data To Store", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_func", "Function Code", "Function Code", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_name", "Component Name", "Component Name", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_padding", "No.of Padding Chars", "No.of Padding Chars", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ad_parm", "Parameter ID", "Parameter ID", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ad_part", "Component ID", "Component ID", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ad_size", "Component Size", "Component Size", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ad_type", "Component Type", "Component Type", FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("ad_version", "Function Version No.", "Function Version No.", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Numeric));
		}
	}
}
