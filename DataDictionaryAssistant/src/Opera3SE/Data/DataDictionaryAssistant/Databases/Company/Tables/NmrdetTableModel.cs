/*
 * Describes the nmrdet table of the company database as data dictionary metadata, holding its
 * identity strings, two availability flags, eleven lazily built field definitions and the joins
 * the owning database registers. The parent database is fixed at construction. Joins come in later
 * through AddJoin and are exposed whole or split by whether this table is the parent or the child.
 * Most members are explicit implementations of IDataDictionaryTable, so they are reachable only
 * through that interface. Fields is the one public property.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NmrdetTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null means the field list has not been built yet, and Fields uses that as its trigger
        /// for InitialiseFieldList.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty at construction. A table with no registered joins gives empty collections
        /// from Joins, ParentJoins and ChildJoins rather than null.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the model and tie it to a database.
        /// </summary>
        internal NmrdetTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Accepts any join without checking that this table is its parent or child. A join
        /// involving neither side shows in Joins but in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the underlying list itself, so it always reflects joins added after the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        #region Table info        


        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Matrix Report Detail"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nmrdet"; }
        }

        /// <summary>
        /// Both availability flags are constant false for this table, and callers reading them get
        /// the same answer on every call.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion

        #region Field Definitions

        /// <summary>
        /// Builds the list on first access. The first read creates 11 entries, and every later read
        /// wraps that same list in a read-only view instead of rebuilding it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins whose ChildTable is this instance by reference, which puts the other table
        /// on the parent side. The result is a new snapshot list on each call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Selects joins whose ParentTable is this instance, again as a fresh snapshot per call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Assigns _fields before adding entries. The list order, alphabetical by column code from
        /// datecreated through state, is the order callers see.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "datecreated", 
                caption: "Date created", 
                description: "Date created", 
                dataType: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "datemodified", 
                caption: "Date modified", 
                description: "Date modified",
                dataType: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "id", 
                caption: "Id",
                description: "Id", 
                dataType: FieldDataTypes.Internal));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_al", 
                caption: "Cell Alignment", 
                description: "Cell Alignment", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_col", 
                caption: "Column", 
                description: "Column", 
                dataType: FieldDataTypes.Text));
            // Comment, content and print format are Memo typed, while alignment, format, row and
            // column codes are Text.
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_commnt", 
                caption: "Field Comment", 
                description: "Field Comment", 
                dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_con", 
                caption: "Cell Content (Formu)", 
                description: "Cell Content (Formu)", 
                dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_fmt", 
                caption: "Cell Format", 
                description: "Cell Format", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_print", 
                caption: "Print Format", 
                description: "Print Format", 
                dataType: FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_report", 
                caption: "Report Code", 
                description: "Report Code", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "nmd_row", 
                caption: "Row", 
                description: "Row", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "state", 
                caption: "State", 
                description: "State", 
                dataType: FieldDataTypes.ConstantValue));
        }
        #endregion

    }
}
