/*
 * Supplies the data dictionary's description of the histfields table as an IDataDictionaryTable.
 * It returns a fixed caption, empty Module and ModuleShortCode, and false for both XRL and
 * Reporting Services availability. Joins are fed in through AddJoin, and ParentJoins and
 * ChildJoins then filter that list by which end of each join is this instance. The column list is
 * created lazily on the first read of Fields and reused afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.CodeDom;
using System.Security.Cryptography;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class HistfieldsTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Keeps the given database as passed, without a null check; Database returns it unchanged.
        /// </summary>
        internal HistfieldsTableModel(IDataDictionaryDatabase parentDatabase){
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join){
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
            // Returns the stored list itself rather than a snapshot, so it reflects joins added
            // after the call.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module {
            get {
                return "";
            }
        }

        string IDataDictionaryTable.ModuleShortCode {
            get {
                return "";
            }
        }

        string IDataDictionaryTable.Caption {
            get {
                return "CRM History fields";
            }
        }

        string IDataDictionaryTable.TableName {
            get {
                return "histfields";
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

        public IReadOnlyCollection<IDataDictionaryField> Fields {
            get {
                // Only the first read builds the list; later reads reuse it.
                if(this._fields == null)
                    InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // Joins in which this table is the child; the filtered result is copied into a new
                // list each time.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // Joins in which this table is the parent; a join that names this table at neither
                // end is left out of both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Seven columns, added in alphabetical order of column name, each given a column name, two
        /// display strings and a FieldDataTypes value.
        /// </summary>
        private void InitialiseFieldList(){
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("descname", "Descname", "Descname", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField("fieldname", "Fieldname", "Fieldname", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
            this._fields.Add(new DataDictionaryAssistantField("tablename", "Tablename", "Tablename", FieldDataTypes.Character));
        }
    }
}
