/*
 * Describes one company table to the data dictionary: its name, caption, owning module,
 * availability flags, a fixed list of typed columns, and the joins that link it to other tables.
 * The owning database is set at construction and joins are registered later through AddJoin. The
 * column list is built only when Fields is first read, then kept for the life of the object.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class HsltrnTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields fills it; later reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Every join involving this table, in the order AddJoin received them; the parent and
        /// child views below are filtered from it on each read.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal HsltrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check, so a join added twice appears twice in Joins and in whichever
        /// filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands back the live list itself, so joins added later through AddJoin are visible
            // through a reference taken earlier.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Personnel"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "H"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Salary History"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "hsltrn"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (this._fields == null)
                    InitialiseFieldList();

                // Each read wraps the cached list in a new read-only view, so callers cannot add
                // or remove fields through it.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Joins whose child side is this object, compared by reference and copied at the
            // moment of the call; a join with this table on both sides appears here and in
            // ChildJoins.
            get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Joins whose parent side is this object, copied into a fresh list on every read.
            get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
          // Columns are added in alphabetical order of name, which is the order Fields exposes;
          // each entry passes the column name, the same label twice, then its data type.
          this._fields = new List<IDataDictionaryField>();
          this._fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("hl_fdate","Date Effective","Date Effective", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("hl_group","Group Code","Group Code", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("hl_memo","Memo","Memo", FieldDataTypes.HugeText));
          this._fields.Add(new DataDictionaryAssistantField("hl_oldsal","Old Salary","Old Salary", FieldDataTypes.Numeric));
          this._fields.Add(new DataDictionaryAssistantField("hl_reason","Reason Code Text","Reason Code Text", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("hl_ref","Employee Reference","Employee Reference", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("hl_review","Next Review Date","Next Review Date", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("hl_salary","Salary","Salary", FieldDataTypes.Numeric));
          this._fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID", FieldDataTypes.Autoinc));
          this._fields.Add(new DataDictionaryAssistantField("pwxid","PWX Unique ID","PWX Unique ID", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_amdate","Amendment Date","Amendment Date", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("sq_amtime","Amendment Time","Amendment Time", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_amuser","Amendment User","Amendment User", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_crdate","Creation Date","Creation Date", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("sq_crtime","Creation Time","Creation Time", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_cruser","Creation User","Creation User", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("state","State","State", FieldDataTypes.Binary));
        }
    }
}
