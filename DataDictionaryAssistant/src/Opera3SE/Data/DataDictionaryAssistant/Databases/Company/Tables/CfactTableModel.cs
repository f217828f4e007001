/*
 * Describes the cfact Stock Control profiles table as a data dictionary entry: fixed metadata such
 * as its name, caption, module code and availability flags, a lazily built list of field
 * definitions, and the joins that link it to other tables. The owning database passes itself in
 * through the constructor, and joins are attached afterwards through AddJoin. Field definitions
 * are built on the first read of Fields and then cached. Parent and child joins are filtered from
 * the one shared join list each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so Database, Joins, captions and flags
    /// are reachable only through an IDataDictionaryTable reference; Fields alone is public.
    /// </summary>
    public class CfactTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds each join touching this table, on either side; ParentJoins and ChildJoins split it
        /// by comparing each join's tables with this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal CfactTableModel(IDataDictionaryDatabase parentDatabase) : base()
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Internal, so joins are attached from within this assembly; the list does no duplicate
        /// check, so a join added twice appears twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Stock Control";
        string IDataDictionaryTable.ModuleShortCode => "C";
        string IDataDictionaryTable.Caption => "Profiles";
        string IDataDictionaryTable.TableName => "cfact";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        /// <summary>
        /// Each read wraps the cached list in a new read-only view, so callers cannot add or remove
        /// fields.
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
        /// Joins in which this table is the child, found by reference comparison with this
        /// instance; the result is a fresh snapshot, so joins added later appear only on the next
        /// read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Mirror of ParentJoins: the joins in which this table is the parent.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Adds the field definitions in a fixed order; cf_factdp comes from a helper so its
        /// shortlist values are attached before it is added.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("cf_adjfifo", "FIFO Adjustment", "FIFO Adjustment", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_aver", "Average Cost", "Average Cost", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_batch", "Batch Traceable", "Batch Traceable", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_code", "Profile Code", "Profile Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cf_desc", "Unit Description", "Unit Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cf_dfprice", "Default Issue Price", "Default Issue Price", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cf_dps", "Q.Decimal Places", "Q.Decimal Places", FieldDataTypes.WholeNumber));
            _fields.Add(Field_cf_factdp());
            _fields.Add(new DataDictionaryAssistantField("cf_factor", "Factor", "Factor", FieldDataTypes.WholeNumber));
            _fields.Add(new DataDictionaryAssistantField("cf_fifo", "FIFO", "FIFO", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_isqty", "Issue Qty Default", "Issue Qty Default", FieldDataTypes.WholeNumber));
            _fields.Add(new DataDictionaryAssistantField("cf_labour", "Labour Item", "Labour Item", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_moddate", "Last Modified", "Last Modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("cf_name", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cf_selldps", "P.Decimal Places", "P.Decimal Places", FieldDataTypes.WholeNumber));
            _fields.Add(new DataDictionaryAssistantField("cf_sellupl", "SP.Up Lift", "SP.Up Lift", FieldDataTypes.WholeNumber));
            _fields.Add(new DataDictionaryAssistantField("cf_serial", "Serial Traceable", "Serial Traceable", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_split", "Split Pack", "Split Pack", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_stock", "Stock Item", "Stock Item", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("cf_takepr", "Stocktake Profile", "Stocktake Profile", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cf_uplift", "Split Pack Surcharge", "Split Pack Surcharge", FieldDataTypes.WholeNumber));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        /// <summary>
        /// Builds cf_factdp as a text field limited to a shortlist of two codes, D for Decimal and
        /// F for Factor, each with its display labels.
        /// </summary>
        private DataDictionaryAssistantField Field_cf_factdp()
        {
            var fld = new DataDictionaryAssistantField("cf_factdp", "F.Decimal or Factor", "F.Decimal or Factor", FieldDataTypes.Text);
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"D", "Decimal", "Decimal", @"Decimal"));
            fld.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"F", "Factor", "Factor", @"Factor"));
            return fld;
        }
    }
}
