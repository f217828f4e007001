/*
 * Describes the seqerpt table to the data dictionary, following the same pattern as the other
 * table models. Its descriptive properties return constants, and its columns are only created the
 * first time Fields is read. Joins are collected through AddJoin after construction. Reads of
 * ParentJoins and ChildJoins filter that list by whether this instance is the child or the parent,
 * so the two views reflect whatever joins exist at the moment of the read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Holds per-instance state only: the owning database, the joins handed to it and the lazily
    /// built column list.
    /// </summary>
    public class SeqerptTableModel : IDataDictionaryTable
    {
        #region Variables

        /// <summary>
        /// Left null by the constructor; the first Fields read fills it, and it is reused from then
        /// on.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructors

        /// <summary>
        /// Captures the parent database only; nothing else is built until asked for.
        /// </summary>
        internal SeqerptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Joins are appended as given, so duplicates and nulls are kept.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Interface Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Gives out the backing list directly, so callers see joins added after they took the
        /// reference.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "System"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
        string IDataDictionaryTable.Caption { get { return "Report email details"; } }
        string IDataDictionaryTable.TableName { get { return "seqerpt"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        /// <summary>
        /// Public and also the interface member; after the first build each read returns a new
        /// read-only view over the same list.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Filters for joins naming this instance as child, comparing by reference; the result is a
        /// new list each time.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }


        #endregion

        #region Private Methods

        /// <summary>
        /// Creates twelve columns: the eleven named ones sorted alphabetically, with state appended
        /// last.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("er_attname", "Attachment Filename", "Attachment Filename", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_body", "Body", "Body", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("er_modules", "Modules", "Modules", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_recpnt", "Recipient", "Recipient", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_reptid", "Report", "Report", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_reptnam", "Report name", "Report name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_subject", "Subject", "Subject", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("er_verdgts", "Attachment file version digits", "Attachment file version digits", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }

        #endregion
    }
}
