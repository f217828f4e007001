/*
 * Describes the frwsspt table to the data dictionary through IDataDictionaryTable by returning
 * fixed metadata: a caption, empty module strings, and false for both XRL and Reporting Services.
 * Joins come in from outside through AddJoin. They are later split into parent and child views
 * according to which end of each join holds this instance. The columns are built once, on the
 * first read of Fields.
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
    public class FrwssptTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the same list for the object's
        /// lifetime.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal FrwssptTableModel(IDataDictionaryDatabase parentDatabase){
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate or ownership check: a join added twice is listed twice, and a join
        /// that does not touch this table shows up only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join){
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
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
                return "SSP rates and bands";
            }
        }

        string IDataDictionaryTable.TableName {
            get {
                return "frwsspt";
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
                if(this._fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list rather than copying it.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // Builds a new list on every read, so a result already handed out does not grow
                // with later AddJoin calls.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // A join with this table at both ends appears here and in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Adds the columns in alphabetical order of column name, each as a column name, two
        /// display strings and a FieldDataTypes value.
        /// </summary>
        private void InitialiseFieldList(){
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
            this._fields.Add(new DataDictionaryAssistantField("ws_number", "Ws_number", "Ws_number", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("ws_ssprg", "Ws_ssprg", "Ws_ssprg", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("ws_ssprt", "Ws_ssprt", "Ws_ssprt", FieldDataTypes.Integer));
        }
    }
}
