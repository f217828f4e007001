/*
 * Describes one company table, lsheet, to the data dictionary through the IDataDictionaryTable
 * interface, in the same way as the other table models in this namespace. Identity and flags are
 * constants: the table belongs to module Edition (short code 9) and is switched off for both XRL
 * and Reporting Services. AddJoin fills a shared join list, and the Joins, ParentJoins and
 * ChildJoins views are all read from that list. Fields builds its 22 column descriptions the first
 * time it is read and reuses them on every later read.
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
    /// Apart from the public Fields property, every member implements IDataDictionaryTable
    /// explicitly and is reached through an interface reference.
    /// </summary>
    public class LsheetTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields. After that it is never replaced.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Joins are appended in the order they arrive, with no check for duplicates. The same list
        /// serves both the parent and the child views.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Keeps the database reference as passed. Nothing here checks it for null.
        /// </summary>
        internal LsheetTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Internal, so only code inside this assembly can link joins to the table.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Exposes the live backing list, so callers see later additions without asking again.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module             { get { return @"Edition"; } }
        string IDataDictionaryTable.ModuleShortCode    { get { return @"9"; } }
        string IDataDictionaryTable.Caption            { get { return @"EDI P.Sheet Defaults"; } }
        string IDataDictionaryTable.TableName          { get { return @"lsheet"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // The list is built on the first call and reused afterwards. Each call returns a fresh
            // read-only wrapper over the same 22 ordered entries.
            get { if (_fields == null) { InitialiseFieldList(); } return _fields.AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Selects the joins whose child side is this exact instance, compared by reference.
            // The result is a new snapshot list on each read.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Selects the joins whose parent side is this instance. A join that names this table
            // on neither side appears only in Joins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        
        private void InitialiseFieldList()
        {
            // Column types are set here: the lp_codes and lp_memo entries are Memo, lp_from and
            // lp_to are Numeric, the date columns are DateTime, id is AutoIncrement, and state is
            // Binary.
            this._fields = new List<IDataDictionaryField>();
            // Entries follow alphabetical order of column name, from datecreated through state.
            // Each call gives the column name first and the type last, and the two text arguments
            // are identical in every call.
            this._fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.AutoIncrement));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_codes", @"Report Codes", @"Report Codes", FieldDataTypes.Memo));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_dbasis", @"Date Basis", @"Date Basis", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_export", @"Export Type", @"Export Type", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_feature", @"Feature Identifier", @"Feature Identifier", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_from", @"Report Start", @"Report Start", FieldDataTypes.Numeric));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_heading", @"Report Heading", @"Report Heading", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_locrept", @"Location Report?", @"Location Report?", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_memo", @"Additional Rep Head.", @"Additional Rep Head.", FieldDataTypes.Memo));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_ordtype", @"Report Order Type", @"Report Order Type", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_rdate", @"Report Revision Date", @"Report Revision Date", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_ref", @"Production Sheet Ref", @"Production Sheet Ref", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"lp_to", @"Report End", @"Report End", FieldDataTypes.Numeric));
            // The sq_ columns keep each date, time and user value in its own field. Only the two
            // date columns are DateTime, while the time and user columns are Character.
            this._fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Amendment Date", @"Amendment Date", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Amendment Time", @"Amendment Time", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"Amendment User", @"Amendment User", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Creation Date", @"Creation Date", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Creation Time", @"Creation Time", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"Creation User", @"Creation User", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Binary));

        }
    }
    #endregion
}
