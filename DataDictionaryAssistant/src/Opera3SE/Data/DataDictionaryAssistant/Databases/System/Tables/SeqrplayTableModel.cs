/*
 * Describes one fixed table for the data dictionary: its getters return constant module, caption
 * and table name strings, and its column list is built on the first read of Fields and kept for
 * later reads. Joins are pushed in from inside the assembly through AddJoin. The ParentJoins and
 * ChildJoins getters split that one shared list by whether this instance is the child or the
 * parent of each join. The parent database is supplied once at construction and only handed back.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Apart from Fields, the interface members are implemented explicitly, so they are reachable
    /// only through an IDataDictionaryTable reference.
    /// </summary>
    public class SeqrplayTableModel : IDataDictionaryTable
    {
        #region [ Fields ]

        /// <summary>
        /// Stays null until the first Fields read, and that null is what tells the getter to build
        /// the list.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty along with the object, so AddJoin and the join getters work before any
        /// join is added and return empty collections until then.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region [ Ctor ]

        internal SeqrplayTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored with no check, so Database returns exactly what was passed, null included.
            this._database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        #endregion

        #region [ IDataDictionaryTable Interface ]

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list itself rather than a copy, so joins added later through
            // AddJoin show up to anyone still holding this collection.
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return @"System"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return @"Y"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return @"Report Printer Table"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return @"seqrplay"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion

        #region [ IDataDictionaryTable Accessors ]

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read fills _fields and later reads skip this step; each read gets a
                // new read-only wrapper over the same list.
                if (this._fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Parent joins are those where this instance is the child. ToList takes a snapshot, so
            // unlike Joins the result does not change after later AddJoin calls. A join whose
            // parent and child are both this table appears here and in ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion

        #region [ Field Initialisation ]

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, 23 in all, and Fields
            // returns them in that order. For every column the second and third constructor
            // arguments are the same text.
            _fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField(@"do_chain", @"Chained Report", @"Chained Report", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"do_default", @"Default Report", @"Default Report", FieldDataTypes.Logical));
            this._fields.Add(new DataDictionaryAssistantField(@"do_docid", @"Document", @"Document", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"do_maildef", @"Default E-Mail Report", @"Default E-Mail Report", FieldDataTypes.Logical));
            this._fields.Add(new DataDictionaryAssistantField(@"do_margin", @"Left Margin", @"Left Margin", FieldDataTypes.Decimal));
            this._fields.Add(new DataDictionaryAssistantField(@"do_ncopies", @"No of Copies", @"No of Copies", FieldDataTypes.Decimal));
            this._fields.Add(new DataDictionaryAssistantField(@"do_plength", @"Paper Length", @"Paper Length", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField(@"do_printername", @"Printer Name", @"Printer Name", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"do_psize", @"Paper Size Code", @"Paper Size Code", FieldDataTypes.Integer));
            // An integer column whose caption gives tenths of a millimetre, so a stored 2100 would
            // mean 210 mm.
            this._fields.Add(new DataDictionaryAssistantField(@"do_pwidth", @"Paper Width (.1 millimetre)", @"Paper Width (.1 millimetre)", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField(@"do_quality", @"Print Quality", @"Print Quality", FieldDataTypes.Decimal));
            this._fields.Add(new DataDictionaryAssistantField(@"do_repdesc", @"Description", @"Description", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"do_repfunc", @"Report Functions", @"Report Functions", FieldDataTypes.Memo));
            this._fields.Add(new DataDictionaryAssistantField(@"do_reptid", @"Report", @"Report", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"do_source", @"Paper Source", @"Paper Source", FieldDataTypes.Decimal));
            this._fields.Add(new DataDictionaryAssistantField(@"do_yres", @"YResolution", @"YResolution", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField(@"id", @"Unique ID", @"Unique ID", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_date", @"Date", @"Date", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField(@"sq_time", @"Time", @"Time", FieldDataTypes.Time));
            this._fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.BinaryData));
            this._fields.Add(new DataDictionaryAssistantField(@"sysid", @"System ID", @"System ID", FieldDataTypes.Character));
        }
        #endregion
    }
}
