using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
	/// <summary>
	/// Describes the pcontattr table to the data dictionary as a fixed set of captions, flags and
	/// fields; joins are not built here and arrive later through AddJoin.
	/// </summary>
	public class PcontattrTableModel : IDataDictionaryTable {
	
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal PcontattrTableModel(IDataDictionaryDatabase parentDatabase) {
			_database = parentDatabase;
		}

		/// <summary>
		/// Joins are appended as given, with no check for duplicates, so adding the same join twice
		/// makes it appear twice in Joins and in the parent or child lists.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) {
			_joins.Add(join);
		}

		#region IDataDictionaryTable implementation

		IDataDictionaryDatabase IDataDictionaryTable.Database {
			get {
				return _database;
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
			get {
				return _joins;
			}
		}
		
		string IDataDictionaryTable.Module {
			get {
				return "Purchase Ledger";
			}
		}

		string IDataDictionaryTable.ModuleShortCode {
			get {
				return "P";
			}
		}
		
		string IDataDictionaryTable.Caption {
			get {
				return "Supplier Attributes";
			}
		}
		
		string IDataDictionaryTable.TableName {
			get {
				return "pcontattr";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL {
			get {
				return true;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get {
				return true;
			}
		}

		/// <summary>
		/// The field list is built on first read and then kept, so every later read returns a view
		/// of the same six fields in the order they are added below.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields {
			get {
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// A join counts as a parent join when this table is its child side; the filter compares
		/// references, so a join must point at this same instance to be found.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			get {
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get {
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#endregion
		
		#region Methods



		#endregion
		
		#region Database structure and initialisation
		
		/// <summary>
		/// Field order here is the order callers see; a nullable State column still maps to
		/// FieldDataTypes.State, so nullability is not carried into the field description.
		/// </summary>
		private void InitialiseFieldList() {
			_fields = new List<IDataDictionaryField>();


			//[Code] [char](4) NOT NULL,
			//Value		= ca_code
			//Caption	= Code
			//Comment	= Code
			//Type		= Char
			//Size		= 4
			_fields.Add(new DataDictionaryAssistantField(
					"ca_code", 
					"Code", 
					"Code", 
					FieldDataTypes.String));

			//[Description] [char](35) NOT NULL,
			//Value		= ca_desc
			//Caption	= Description
			//Comment	= Description
			//Type		= Char
			//Size		= 35
			_fields.Add(new DataDictionaryAssistantField(
					"ca_desc", 
					"Description", 
					"Description", 
					FieldDataTypes.String));

			//[DateCreated] [datetime] NOT NULL,
			//Value		= datecreated
			//Caption	= Date created
			//Comment	= Date created
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"datecreated", 
					"Date created", 
					"Date created", 
					FieldDataTypes.DateTime));

			//[DateModified] [datetime] NOT NULL,
			//Value		= datemodified
			//Caption	= Date modified
			//Comment	= Date modified
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"datemodified", 
					"Date modified", 
					"Date modified", 
					FieldDataTypes.DateTime));

			//[id] [int] IDENTITY(1,1) NOT NULL,
			//Value		= id
			//Caption	= Id
			//Comment	= Id
			//Type		= Integer
			_fields.Add(new DataDictionaryAssistantField(
					"id", 
					"Id", 
					"Id", 
					FieldDataTypes.Integer));

			//[State] [int] NULL,
			//Value		= state
			//Caption	= State
			//Comment	= State
			//Type		= State
			_fields.Add(new DataDictionaryAssistantField(
					"state", 
					"State", 
					"State", 
					FieldDataTypes.State));

		}


		#endregion
	}
}
