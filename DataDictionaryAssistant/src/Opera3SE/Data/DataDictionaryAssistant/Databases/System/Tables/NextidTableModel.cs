/*
 * Describes the nextid table to the data dictionary as fixed metadata: its module, caption, table
 * name and six typed fields. The owning database passes itself to the internal constructor and
 * then registers joins through AddJoin. Every join getter reads that one list, and ParentJoins and
 * ChildJoins filter it by which end of each join is this table. The field list is built on the
 * first read of Fields and kept for later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables {
	public class NextidTableModel : IDataDictionaryTable {
		private List < IDataDictionaryField > _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty rather than null, so AddJoin and the join getters work before any join has
		/// been registered.
		/// </summary>
		private List < IDataDictionaryJoin > _joins = new List < IDataDictionaryJoin >();
		internal NextidTableModel( IDataDictionaryDatabase parentDatabase ) {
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
			// Returns the live list typed as read-only, so joins added later also show through a
			// reference taken earlier; the filtered getters below return copies instead.
			get{ return _joins; }
		}
		string IDataDictionaryTable.Module {
			get{ return "System";  }

		}
		string IDataDictionaryTable.ModuleShortCode {
			get{ return "Y";  }

		}
		string IDataDictionaryTable.Caption {
			get{ return "Next ID";  }

		}
		string IDataDictionaryTable.TableName {
			get{ return "nextid";  }

		}
		bool IDataDictionaryTable.IsAvailableInXRL {
			get{ return false; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get{ return false; }
		}
		public IReadOnlyCollection<IDataDictionaryField> Fields {
			// The list is built once, on first access, and reused after that; AsReadOnly wraps it
			// without copying.
			get{ if(_fields == null)InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			// Keeps joins whose child end is this very instance, compared by reference, so these
			// are the joins that lead up to parent tables.
			get{ return _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly(); }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get{ return _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();}
		}
		#endregion
		private void InitialiseFieldList() {
			// Fields are added in tag order, and Fields returns them in that order.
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
				dictionaryTag: "id",
				caption: "Id",
				description: "Id",
				fieldType: FieldDataTypes.Integer 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "nextid",
				caption: "NEXTID",
				description: "NEXTID",
				fieldType: FieldDataTypes.Integer 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "state",
				caption: "State",
				description: "State",
				fieldType: FieldDataTypes.Boolean 
			));
			_fields.Add( new DataDictionaryAssistantField(
				dictionaryTag: "tablename",
				caption: "TABLENAME",
				description: "TABLENAME",
				fieldType: FieldDataTypes.String 
			));
		}//InitialiseFieldList
	}//class
}//namespace
