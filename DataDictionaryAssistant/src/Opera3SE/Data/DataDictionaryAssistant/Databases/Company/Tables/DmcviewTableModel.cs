/*
 * Describes the dmcview table to the data dictionary: a constant module, caption, table name and
 * availability flags; a column list built once on first request; and joins supplied from outside
 * through AddJoin. The owning database is passed in at construction and held for the object's
 * lifetime. All added joins live in one list. The parent and child join views are filtered from
 * that list afresh on each read, so they reflect every join added up to that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Model for dmcview.dbf
    /// </summary>
    public class DmcviewTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and handed back unchanged by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin in arrival order, whichever side of the join this
        /// table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the model;
        /// parentDatabase is stored as given, with no null check.
        /// </summary>
        internal DmcviewTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// No duplicate check is made, so a join added twice shows up twice in Joins and in
        /// whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable

        /// <summary>
        /// These members are explicit interface implementations, so unlike the public Fields
        /// property they can only be reached through an IDataDictionaryTable reference; the text
        /// and flag values are fixed constants.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live list rather than a copy, so joins added afterwards are visible through
        /// an earlier result.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }
        string IDataDictionaryTable.Caption { get { return "Contact Views"; } }
        string IDataDictionaryTable.TableName { get { return "dmcview"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The column list is built on the first read only, so no field objects exist until
                // the columns are first asked for.
                if (_fields == null)
                {
                    InitialiseFieldList();
                }

                // AsReadOnly wraps the existing list rather than copying it, giving callers a view
                // they cannot add to.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child, and builds a new list on each
                // read. Example: after AddJoin(A) with A.ChildTable set to this table and
                // AddJoin(B) with B.ParentTable set to this table, ParentJoins gives [A],
                // ChildJoins gives [B] and Joins gives [A, B].
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins by keeping the joins where this table is the parent. A join
                // naming this table on both sides appears in both views, and one naming it on
                // neither side appears in neither.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Model Definition

        private void InitialiseFieldList()
        {
            // Starts from a new list, so the fourteen columns below are the whole field set, kept
            // in alphabetical order of column name.
            _fields = new List<IDataDictionaryField>();

            // Each field is given the column name, two identical strings and a data type from
            // FieldDataTypes.
            _fields.Add(new DataDictionaryAssistantField("ct_code", "Contact View Code", "Contact View Code",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_default", "Default View", "Default View",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.LogicalTrueFalse));

            // ct_lvl1 to ct_lvl6 are six Character columns of the same shape, differing only in
            // their digit.
            _fields.Add(new DataDictionaryAssistantField("ct_lvl1", "Level 1", "Level 1",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_lvl2", "Level 2", "Level 2",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_lvl3", "Level 3", "Level 3",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_lvl4", "Level 4", "Level 4",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_lvl5", "Level 5", "Level 5",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_lvl6", "Level 6", "Level 6",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            _fields.Add(new DataDictionaryAssistantField("ct_name", "Contact View Name", "Contact View Name",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));

            // Like ct_default, this is a LogicalTrueFalse column.
            _fields.Add(new DataDictionaryAssistantField("ct_sysview", "System View", "System View",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.LogicalTrueFalse));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            // id is typed Double, while state below is Integer.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State",
                                                        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
        }

        #endregion
    }
}
