/*
 * Describes the dmphase table, captioned Project Phase, to the data dictionary. The table name,
 * module, caption and availability flags are fixed values, and twenty-three column descriptions
 * are built once, on the first read of Fields. Joins reach the table only through AddJoin, which
 * other code calls after construction. The Joins, ParentJoins and ChildJoins views all read that
 * single join list, the last two filtering it on each read by which end of the join is this
 * instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmphaseTableModel : IDataDictionaryTable
    {
        #region Private Members

        /// <summary>
        /// Null until the first read of Fields, which fills it once through InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty with the object. Only AddJoin adds to it, with no duplicate check and no
        /// removal, so each call adds one more entry to every view that includes it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion
        #region Constructor

        /// <summary>
        /// The parent database is stored as passed, null included, and the Database property
        /// returns it.
        /// </summary>
        internal DmphaseTableModel(IDataDictionaryDatabase parentDatabase) : base()
        {
            _database = parentDatabase;

        }
        #endregion
        #region Joins/Relationships

        /// <summary>
        /// Add a join to the _joins collection. The join is anticipated and isn't
        /// available on the table by default.
        /// </summary>
        /// <param name="join">Join</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends in call order, which is the order the join views list the joins in.
            _joins.Add(join);
        }

        #endregion
        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // No copy is made here, so a caller holding this reference sees joins added later
            // through AddJoin.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; ; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; ; }
        }

        string IDataDictionaryTable.Caption
        {
            // Caption, name, module and short code are literals; changing TableName changes the
            // name this model reports for the table.
            get { return "Project Phase"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmphase"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both flags report true on every call.
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        #endregion
        #region Fields

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the field list lazily, so a table model that is never asked for its
                // fields never allocates it.
                if (_fields == null)
                    InitialiseFieldList();

                // A new read-only wrapper is returned on each call, over the same underlying list.
                return _fields.AsReadOnly();
            }
        }

        #endregion
        #region Parent/Child Joins

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // ToList copies the matching joins, so this result stays fixed even if AddJoin
                // runs later. The match is by reference with this instance, and each read walks
                // the whole join list again.
                return
                    _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Keeps the joins whose parent end is this table. A join with this instance at
                // neither end appears in Joins but in neither of these views.
                return
                    _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        #region Private Methods

        private void InitialiseFieldList()
        {
            // Starting from a new list means the build cannot add any field twice. The entries use
            // eight data types: Date, Numeric, Time, Char, Integer, String, Memo and Logical.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("actcomp", "Actual Completion", "Actual Completion", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("budget", "Budget", "Budget", FieldDataTypes.Numeric));
            // The changedon and createdon columns are typed Time, while the datecreated and
            // datemodified columns further down are typed Date.
            _fields.Add(new DataDictionaryAssistantField("changedon", "changedon", "changedon", FieldDataTypes.Time));
            _fields.Add(new DataDictionaryAssistantField("comments", "Comments", "Comments", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("createdid", "createdid", "createdid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("createdon", "createdon", "createdon", FieldDataTypes.Time));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("jccode", "Costing Cost Code", "Costing Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jid", "Costing Line Id", "Costing Line Id", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("jjob", "Costing Job", "Costing Job", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jline", "Costing Line", "Costing Line", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jphase", "Costing Phase", "Costing Phase", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lcomplete", "Complete", "Complete", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("ownerid", "ownerid", "ownerid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("percentage", "Percentage Complete", "Percentage Complete", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("phasedesc", "Phase Description", "Phase Description", FieldDataTypes.String));
            // The phaseid column is captioned Item rather than taking its column name as the
            // caption.
            _fields.Add(new DataDictionaryAssistantField("phaseid", "Item", "Item", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("plancomp", "Planned Completion", "Planned Completion", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sprojid", "Project Id", "Project Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }
        #endregion
    }
}
