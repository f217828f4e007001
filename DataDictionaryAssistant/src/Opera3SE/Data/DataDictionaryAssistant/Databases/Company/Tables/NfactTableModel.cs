/*
 * Describes the nfact factors table of the Nominal Ledger to data dictionary consumers through
 * IDataDictionaryTable, giving its name, caption, module code, fields and joins. The owning
 * database comes in through the constructor, and joins are pushed in later through AddJoin. Joins,
 * ParentJoins and ChildJoins all read that one join list. ParentJoins and ChildJoins filter the
 * list again on each read, so they reflect the joins added up to that moment. The field list is
 * built on the first read of Fields and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NfactTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Null until the first read of Fields. It is filled once by InitialiseFieldList and is
        /// never reset, so later changes to that method's contents are seen only by new instances.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and only grows through AddJoin. Nothing here removes a join.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Fields

        #region Constructors

        internal NfactTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Appends without checking for duplicates or for which side this table is on. Sorting a
        /// join into parent or child happens only when the filtered views are read.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion Methods

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the list itself rather than a filtered copy, so it includes joins that have
            // neither end set to this table.
            get { return _joins; }
        }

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
            get { return "Factors"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nfact"; }
        }

        /// <summary>
        /// Unlike some tables, this one reports true for both availability flags, so it is offered
        /// to XRL and to Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        #endregion IDataDictionaryTable Members

        #region Additional Properties


        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list on first access. Every read then wraps the same cached list in a
                // new read-only view.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        #endregion Additional Properties

        #region IDataDictionaryTable Members


        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Each read runs the filter and copies the matches into a new list, so the result is a
            // snapshot. For example, with joins A (ChildTable is this), B (ParentTable is this)
            // and C (neither), ParentJoins gives [A], ChildJoins gives [B], and Joins gives all
            // three.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Matches by reference equality, because the comparison is made through the interface
            // type. A join that names a different instance describing the same table does not
            // match.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion IDataDictionaryTable Members

        /// <summary>
        /// Builds thirty fields in column-name order. These are the two DateTime timestamps, id,
        /// the nf_desc string and the Bool nf_fact flag. Then come twenty-four Decimal columns,
        /// nf_per01 to nf_per24, and finally the Int state column.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nf_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nf_fact", "Factor", "Factor", FieldDataTypes.Bool));
            // The per-period columns differ only in their two-digit suffix and caption number:
            // nf_per07 carries the caption "Per 07 Factor". Adding or removing a period means
            // keeping name and caption in step.
            _fields.Add(new DataDictionaryAssistantField("nf_per01", "Per 01 Factor", "Per 01 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per02", "Per 02 Factor", "Per 02 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per03", "Per 03 Factor", "Per 03 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per04", "Per 04 Factor", "Per 04 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per05", "Per 05 Factor", "Per 05 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per06", "Per 06 Factor", "Per 06 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per07", "Per 07 Factor", "Per 07 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per08", "Per 08 Factor", "Per 08 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per09", "Per 09 Factor", "Per 09 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per10", "Per 10 Factor", "Per 10 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per11", "Per 11 Factor", "Per 11 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per12", "Per 12 Factor", "Per 12 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per13", "Per 13 Factor", "Per 13 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per14", "Per 14 Factor", "Per 14 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per15", "Per 15 Factor", "Per 15 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per16", "Per 16 Factor", "Per 16 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per17", "Per 17 Factor", "Per 17 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per18", "Per 18 Factor", "Per 18 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per19", "Per 19 Factor", "Per 19 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per20", "Per 20 Factor", "Per 20 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per21", "Per 21 Factor", "Per 21 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per22", "Per 22 Factor", "Per 22 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per23", "Per 23 Factor", "Per 23 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("nf_per24", "Per 24 Factor", "Per 24 Factor", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Int));
        }
    }
}
