/*
 * Supplies the data dictionary with fixed metadata for the search table: its caption, table name,
 * availability flags and nine typed fields. The owning database constructs it through the internal
 * constructor, passing itself as the parent, and adds joins one at a time with AddJoin. The Joins,
 * ParentJoins and ChildJoins getters all draw from that single join list, and the last two filter
 * it by this table's role in each join. Field definitions are created lazily and cached after the
 * first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables {
	public class SearchTableModel : IDataDictionaryTable {
		private List < IDataDictionaryField > _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Initialised at declaration, so the list exists before any AddJoin call and the filters
		/// never see null.
		/// </summary>
		private List < IDataDictionaryJoin > _joins = new List < IDataDictionaryJoin >();
		internal SearchTableModel( IDataDictionaryDatabase parentDatabase ) {
			_database = parentDatabase;
		}
		internal void AddJoin( IDataDictionaryJoin join ) {
			_joins.Add( join );
		}
		# region IDataDictionaryTable Members
		IDataDictionaryDatabase IDataDictionaryTable.Database {
			get{ return this._database; }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
			// Returns the underlying list itself rather than a copy, so later AddJoin calls change
			// what an earlier caller sees.
			get{ return _joins; }
		}
		string IDataDictionaryTable.Module {
			get{ return "";  }

		}
		string IDataDictionaryTable.ModuleShortCode {
			get{ return "";  }

		}
		string IDataDictionaryTable.Caption {
			get{ return "search";  }

		}
		string IDataDictionaryTable.TableName {
			get{ return "search";  }

		}
		bool IDataDictionaryTable.IsAvailableInXRL {
			get{ return false; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get{ return false; }
		}
		public IReadOnlyCollection<IDataDictionaryField> Fields {
			// The first read builds the cached list, and later reads return a fresh read-only
			// wrapper over the same list.
			get{ if(_fields == null)InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			// Matches by reference to this instance: a join counts as a parent join when this
			// table is its child end. For example, a join registered with this table as
			// ParentTable appears only in ChildJoins.
			get{ return _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly(); }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get{ return _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();}
		}
		#endregion
		private void InitialiseFieldList() {
			// Tags are added alphabetically. The two sequence fields are Double and ticked is
			// Decimal, so the field types do not all follow from the field names.
			_fields = new List< IDataDictionaryField >();
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "datecreated",
				caption: "Date created",
				description: "Date created",
				fieldType: FieldDataTypes.DateTime 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "datemodified",
				caption: "Date modified",
				description: "Date modified",
				fieldType: FieldDataTypes.DateTime 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "field_name",
				caption: "Field_name",
				description: "Field_name",
				fieldType: FieldDataTypes.String 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "id",
				caption: "Id",
				description: "Id",
				fieldType: FieldDataTypes.Integer 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "list_seq",
				caption: "List_seq",
				description: "List_seq",
				fieldType: FieldDataTypes.Double 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "result_seq",
				caption: "Result_seq",
				description: "Result_seq",
				fieldType: FieldDataTypes.Double 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "state",
				caption: "State",
				description: "State",
				fieldType: FieldDataTypes.Boolean 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "table_name",
				caption: "Table_name",
				description: "Table_name",
				fieldType: FieldDataTypes.String 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "ticked",
				caption: "Ticked",
				description: "Ticked",
				fieldType: FieldDataTypes.Decimal 
			));
		}//InitialiseFieldList
	}//class
}//namespace
