/*
 * Describes one Payroll table, wsqddt, to data dictionary consumers through the
 * IDataDictionaryTable interface. Its name, caption and module are fixed strings, and its field
 * list is built once, on demand. Joins are not defined here: code in the same assembly pushes them
 * in through AddJoin. The ParentJoins and ChildJoins views filter that single list by which end of
 * each join is this table. Fields has no setter and is filled by InitialiseFieldList the first
 * time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WsqddtTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Assigned only in the constructor, so a table model stays tied to the database it was
        /// created with.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join passed to AddJoin, in the order added, with no duplicate check; Joins,
        /// ParentJoins and ChildJoins all read from it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region constructor(s)

        /// <summary>
        /// Internal, so only code in this assembly can create the table model.
        /// </summary>
        internal WsqddtTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region join management

        /// <summary>
        /// A join added twice is listed twice. A join whose ParentTable and ChildTable are both
        /// other tables still shows in Joins, but in neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region properties

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the live list rather than a copy, so joins added later also appear
                // through a reference taken earlier.
                return this._joins;
            }
        }

        string IDataDictionaryTable.Module
        {
        get
        {
            return "Payroll";
        }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
        get
        {
            return "W";
        }
        }

        string IDataDictionaryTable.Caption
        {
        get
        {
            return "SSP QDs Prof Details";
        }
        }

        string IDataDictionaryTable.TableName
        {
        get
        {
            return "wsqddt";
        }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
        get
        {
            return true;
        }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The list is built on the first read and reused after that. Each read returns a new
        /// read-only wrapper over the same list.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            { 
                if (this._fields == null)
                    InitialiseFieldList();

                return this._fields.AsReadOnly(); 
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child side, compared by reference.
                // ToList takes a snapshot, so later AddJoin calls do not change a result already
                // returned.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same filter for the joins where this table is the parent side.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

     
        #region Internal data structures

        // Collection of this table's fields.
        private List<IDataDictionaryField> _fields;

        #endregion

        #region initialisation
        /// <summary>
        /// Builds 20 fields in alphabetical order of column name, and that is the order Fields
        /// returns them in. Each entry gives the column name, the same caption text twice, and a
        /// FieldDataTypes value.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
            // wo_code has the same caption as wj_code in the wsqdhr table model, but no join
            // between the two is set up here.
            _fields.Add(new Core.DataDictionaryAssistantField("wo_code", "SSP QD Pattern Code", "SSP QD Pattern Code", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_qdays", "Qualifying Days", "Qualifying Days", FieldDataTypes.Integer));
            // The seven weekday indicators are typed Decimal, not Boolean. They are listed
            // alphabetically by suffix rather than Monday to Sunday.
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdfr", "SSP QD Ind Fri", "SSP QD Ind Fri", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdmo", "SSP QD Ind Mon", "SSP QD Ind Mon", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdsa", "SSP QD Ind Sat", "SSP QD Ind Sat", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdsu", "SSP QD Ind Sun", "SSP QD Ind Sun", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdth", "SSP QD Ind Thu", "SSP QD Ind Thu", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdtu", "SSP QD Ind Tue", "SSP QD Ind Tue", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_sspqdwe", "SSP QD Ind Wed", "SSP QD Ind Wed", FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("wo_weekno", "Week Number", "Week Number", FieldDataTypes.Integer));

        }
        #endregion
    }
}
