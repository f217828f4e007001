using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
	/// <summary>
	/// Describes the pdbufs table; both availability flags are false, so reporting tools that
	/// honour them leave this table out even though its fields are still listed.
	/// </summary>
	public class PdbufsTableModel : IDataDictionaryTable {
	
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal PdbufsTableModel(IDataDictionaryDatabase parentDatabase) {
			_database = parentDatabase;
		}

		/// <summary>
		/// Joins are stored exactly as passed, so the same join added twice is listed twice and
		/// counted in both the parent and child views it matches.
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
				return "Reporter";
			}
		}

		string IDataDictionaryTable.ModuleShortCode {
			get {
				return "R";
			}
		}
		
		string IDataDictionaryTable.Caption {
			get {
				return "Dashboard Filters D";
			}
		}
		
		string IDataDictionaryTable.TableName {
			get {
				return "pdbufs";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL {
			get {
				return false;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get {
				return false;
			}
		}

		/// <summary>
		/// The field list is created only when it is first read; until then _fields stays null, and
		/// after that the same eight fields are returned each time.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields {
			get {
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Each read filters _joins again into a new list, so the result reflects any joins added
		/// since the last read; matching uses reference equality with this instance.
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
		/// The text column db_choices is described as FieldDataTypes.Text rather than String,
		/// keeping it apart from the fixed-width char columns; the char columns default to an empty
		/// string in the database.
		/// </summary>
		private void InitialiseFieldList() {
			_fields = new List<IDataDictionaryField>();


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

			//[db_chart] [char](60) NOT NULL DEFAULT (''),
			//Value		= db_chart
			//Caption	= Chart
			//Comment	= Chart
			//Type		= Char
			//Size		= 60
			_fields.Add(new DataDictionaryAssistantField(
					"db_chart", 
					"Chart", 
					"Chart", 
					FieldDataTypes.String));

			//[db_choices] [text]  NULL,
			//Value		= db_choices
			//Caption	= Choices
			//Comment	= Choices
			//Type		= Notes
			//Size		= 65535
			_fields.Add(new DataDictionaryAssistantField(
					"db_choices", 
					"Choices", 
					"Choices", 
					FieldDataTypes.Text));

			//[db_field] [char](30) NOT NULL DEFAULT (''),
			//Value		= db_field
			//Caption	= Field
			//Comment	= Field
			//Type		= Char
			//Size		= 30
			_fields.Add(new DataDictionaryAssistantField(
					"db_field", 
					"Field", 
					"Field", 
					FieldDataTypes.String));

			//[db_user] [char](10) NOT NULL DEFAULT (''),
			//Value		= db_user
			//Caption	= User
			//Comment	= User
			//Type		= Char
			//Size		= 10
			_fields.Add(new DataDictionaryAssistantField(
					"db_user", 
					"User", 
					"User", 
					FieldDataTypes.String));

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
