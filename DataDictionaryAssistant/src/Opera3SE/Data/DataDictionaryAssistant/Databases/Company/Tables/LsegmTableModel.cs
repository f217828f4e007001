/*
 * Describes one company table, lsegm, to the data dictionary through the IDataDictionaryTable
 * interface. Its database, module, caption, table name and availability flags are fixed when the
 * object is built. Its join list starts empty and grows only through AddJoin. The parent and child
 * join views filter that list again on every read. Its field list is built once, on the first read
 * of Fields, and that same list is used from then on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    #region Table

    /// <summary>
    /// Most members implement IDataDictionaryTable explicitly, so they are reached only through an
    /// interface reference. Fields is the one public member.
    /// </summary>
    public class LsegmTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds the joins that touch this table in either role, in the order they were added.
        /// AddJoin does no duplicate check, so adding the same join twice lists it twice.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the model. The
        /// parent database is stored exactly as passed.
        /// </summary>
        internal LsegmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the backing list itself rather than a copy, so joins added later still show up
        /// through a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module             { get { return @"Edition"; } }
        string IDataDictionaryTable.ModuleShortCode    { get { return @"9"; } }
        string IDataDictionaryTable.Caption            { get { return @"EDI Segment Details"; } }
        string IDataDictionaryTable.TableName          { get { return @"lsegm"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // A null _fields means the list has not been built yet. The first read fills it, and
            // every later read wraps the same 15 entries in a read-only view that keeps their
            // order.
            get { if (_fields == null) { InitialiseFieldList(); } return _fields.AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Parent joins are the joins in which this table is the child. The == check compares
            // references, so a join counts only if it holds this exact instance. A join that has
            // this table on both sides also appears in ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Child joins are the joins in which this table is the parent. Each read builds a new
            // list, so later AddJoin calls do not change a result that was already returned.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();
            // Entries are added in alphabetical order of column name. Each call passes the column
            // name first and the data type last, and the two text arguments are the same in every
            // entry.
            this._fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.AutoIncrement));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_desc", @"EDI Segment Desc.", @"EDI Segment Desc.", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_dps", @"Field Decimal Places", @"Field Decimal Places", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_field", @"Fields in Segment", @"Fields in Segment", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_length", @"Field Lengths in Seg", @"Field Lengths in Seg", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_mancon", @"Field Mandatory", @"Field Mandatory", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_memo", @"Field Uses Memo?", @"Field Uses Memo?", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_message", @"EDI Message Name", @"EDI Message Name", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_segman", @"Segment Mandatory", @"Segment Mandatory", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_segment", @"EDI Segment Ident.", @"EDI Segment Ident.", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_type", @"Field Types", @"Field Types", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"ls_valid", @"Field Validation Tbl", @"Field Validation Tbl", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Binary));

        }
    }
    #endregion
}
