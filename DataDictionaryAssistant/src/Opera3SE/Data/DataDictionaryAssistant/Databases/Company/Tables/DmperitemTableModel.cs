/*
 * Describes the dmperitem table to the data dictionary. It supplies a fixed table name, caption,
 * module and availability flags, a list of nineteen column descriptions built on first use, and a
 * set of joins that other code registers through AddJoin. The owning database is passed in at
 * construction and handed back unchanged by the Database property. The parent and child join views
 * are recomputed from the one join list on every read, by comparing each join's ends with this
 * instance, so joins added at any time are reflected on the next read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmperitemTableModel : IDataDictionaryTable
    {
        #region Private Members

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and every
        /// later read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty; AddJoin is the only code here that adds to it, nothing removes entries and
        /// duplicates are not checked, so a join added twice shows up twice in each join view.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion
        #region Constructor

        /// <summary>
        /// Takes the database this table belongs to and stores it as given, without a null check.
        /// </summary>
        internal DmperitemTableModel(IDataDictionaryDatabase parentDatabase) : base()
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
            // Returns the live list typed as read-only, so joins added after this read still show
            // through the returned reference.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            // Module, short code and caption are constant strings, identical for every instance of
            // this table model.
            get { return "Service Management"; ; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; ; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Period / Item links"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmperitem"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both availability flags are hard-coded true for this table.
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
                // The null test makes InitialiseFieldList run only on the first read.
                if (_fields == null)
                    InitialiseFieldList();

                // Each read wraps the same list in a new read-only wrapper, so callers cannot add
                // or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        #endregion
        #region Parent/Child Joins

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // A join is a parent join when this table is its child end. The test compares
                // references with this instance, and ToList takes a copy, so the returned
                // collection does not change when joins are added afterwards.
                return
                    _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins, keeping joins whose parent end is this instance; a join
                // naming this table at both ends would appear in both views.
                return
                    _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        #region Private Methods

        private void InitialiseFieldList()
        {
            // Replaces _fields with a new list. Each entry gives the column name, two display
            // texts and a data type, and callers see the fields in the order they are added here.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("billdate", "Billing Date", "Billing Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("billedby", "Billed By", "Billed By", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("billnote", "Billing Note", "Billing Note", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("crref", "Credit Reference", "Credit Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fcdec", "Foreign Currency Decimals", "Foreign Currency Decimals", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("fcrate", "Foreign Currency Rate", "Foreign Currency Rate", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("fcurr", "Foreign Currency Code", "Foreign Currency Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("fcvalue", "Foreign Currency Value", "Foreign Currency Value", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("invdesc", "Invoice Description", "Invoice Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("invref", "Invoice Reference", "Invoice Reference", FieldDataTypes.String));
            // The three id link columns use the column name itself for both display texts.
            _fields.Add(new DataDictionaryAssistantField("peritemid", "peritemid", "peritemid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sanalysis", "Sales Analysis Code", "Sales Analysis Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("servitemid", "servitemid", "servitemid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("servperid", "servperid", "servperid", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("value", "Value", "Value", FieldDataTypes.Numeric));
        }
        #endregion
    }
}
