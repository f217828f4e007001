/*
 * Describes the "crhead" table to the data dictionary through IDataDictionaryTable. It supplies
 * fixed module, caption and availability values, a field list that is built on first read, and a
 * join list that other code in the assembly fills through AddJoin. ParentJoins and ChildJoins are
 * both filtered from that one shared join list by comparing each join's ChildTable or ParentTable
 * with this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    /// <summary>
    /// RTV Header file model
    /// </summary>
    public class CrheadTableModel : IDataDictionaryTable {
        /// <summary>
        /// Null until Fields is first read; from then on it holds the list InitialiseFieldList
        /// built, and later reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added for this table, whether this table is the parent or the child;
        /// ParentJoins and ChildJoins split it again on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly creates the table, passing in the database it
        /// belongs to; Database returns that same value.
        /// </summary>
        internal CrheadTableModel(IDataDictionaryDatabase parentDatabase) {
            _database = parentDatabase; 
        }
        
        /// <summary>
        /// There is no check for null or duplicates, so a join added twice shows up twice in Joins,
        /// ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Stock Control";

        string IDataDictionaryTable.ModuleShortCode => "C";

        string IDataDictionaryTable.Caption => "R.T.V. Header";

        string IDataDictionaryTable.TableName => "crhead";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Builds the list the first time it is read, then returns a fresh read-only wrapper over
        /// that same list on every read.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields {
            get {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
            get {
                // Keeps the joins where this table is the child, which describe its parent
                // relations. ToList copies the matches, so the returned collection does not change
                // if AddJoin is called afterwards.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
            get {
                // Mirrors ParentJoins, keeping only the joins where this table is the parent.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The order of the Add calls sets the order of Fields, which here runs alphabetically by
        /// column name. Each entry passes a column name, two text labels and a data type.
        /// </summary>
        private void InitialiseFieldList() {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("rh_account", "Supplier Account", "Supplier Account", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_date", "Delivery Date", "Delivery Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("rh_dcref", "Carrier Reference", "Carrier Reference", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_delchg", "Delivery Charge", "Delivery Charge", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("rh_dref", "Delivery Ref.", "Delivery Ref.", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_ref", "RTV Reference", "RTV Reference", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_status", "Status", "Status", FieldDataTypes.CharacterString));
            // Like sq_amtime and sq_crtime, this time column is a CharacterString, so each date
            // and its time are held in two separate columns.
            _fields.Add(new DataDictionaryAssistantField("rh_time", "Delivery Time", "Delivery Time", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_user", "Receiver's User Id", "Receiver's User Id", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("rh_vat", "Delivery VAT", "Delivery VAT", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.CharacterString));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.CharacterString));
            // The only LongCharacterString in the list.
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.LongCharacterString));
            // The state column is a small integer, as in crline.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.SmallInteger));
        }
    }
}
