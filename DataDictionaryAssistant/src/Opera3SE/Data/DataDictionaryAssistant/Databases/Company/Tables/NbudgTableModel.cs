/*
 * Describes one database table, "nbudg", to a data dictionary through the IDataDictionaryTable
 * interface. It holds fixed identity values, a list of joins and a list of column definitions that
 * is built only when first needed. The owning database is passed in at construction, and joins are
 * pushed in afterwards through AddJoin, so ParentJoins and ChildJoins only see joins added before
 * they are read. The column list is built on the first read of Fields by InitialiseFieldList. That
 * method calls Field_nb_meth for the one column that carries a fixed set of allowed values, and
 * every later read of Fields reuses the same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference. Fields is the exception and is also public on the class. The
    /// class holds no data rows, only metadata about columns and relationships.
    /// </summary>
    public class NbudgTableModel : IDataDictionaryTable
    {
        //----------------------------
        // MEMORY VARIABLES
        //----------------------------
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Back-reference to the database that created this table, returned unchanged by the
        /// Database property. It is set only in the constructor, which stores whatever it receives,
        /// including null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered with this table, whichever side of the join this table is
        /// on. ParentJoins and ChildJoins both filter this one list, so a join must be added here
        /// to appear in either of them.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        /// <summary>
        /// Internal, so only code in the same assembly can create the table model. No fields are
        /// built here; the column list waits until Fields is first read.
        /// </summary>
        internal NbudgTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Appends without checking for duplicates or checking that this table is a parent or child
        /// of the join. Adding the same join twice makes it appear twice in Joins and in whichever
        /// filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        //----------------------------
        // PROPERTIES
        //----------------------------
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }


        /// <summary>
        /// Returns the internal list itself, typed as a read-only collection, not a copy. Joins
        /// added later through AddJoin therefore also show up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }



        /// <summary>
        /// This and the identity values below are constant strings and flags. They do not depend on
        /// the parent database or on any join.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        /// <summary>
        /// Caption returns the readable label, while TableName returns the short name "nbudg". Most
        /// column names below share the "nb_" prefix.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Budgets"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nbudg"; }
        }

        /// <summary>
        /// Both availability flags are hard-coded to true, so this table is always reported as
        /// usable from XRL and from Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        

        /// <summary>
        /// The first read triggers InitialiseFieldList. Every later read returns a new read-only
        /// wrapper around that same list of 157 fields, so all callers share the same field
        /// objects.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                // _fields is null only until the first read and is never cleared afterwards. Edits
                // to InitialiseFieldList therefore take effect only in table instances whose
                // Fields has not yet been read.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps rather than copies. This stops callers adding or removing
                // columns through the returned collection, but it still hands out the same field
                // objects each time.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the joins in which this table is the child. Matching uses reference equality
        /// against this instance, so a join whose ChildTable is a different NbudgTableModel object,
        /// even one with identical metadata, is not counted.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Unlike Joins, ToList takes a snapshot at the moment of the read, so joins added
            // afterwards need a fresh read. A join that names this table on both sides appears
            // here and in ChildJoins. A join that names it on neither side appears only in Joins.
            get { return _joins.Where(j => object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Returns the joins in which this table is the parent, tested against ParentTable. For
        /// example, if three joins are added and this table is the parent in two and the child in
        /// one, ChildJoins returns two items, ParentJoins one and Joins three.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
        }




        #region "Initialisation of Field List"


        /// <summary>
        /// Builds the full column list in a fixed order, sorted by column name from datecreated
        /// through state. Each entry passes a column name, two text labels and a FieldDataTypes
        /// value to the field constructor. The list ends with 157 entries: the four columns
        /// datecreated, datemodified, id and state, nine single "nb_" columns, and six groups of 24
        /// numbered period columns (4 + 9 + 144 = 157).
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning a fresh list means any earlier contents would be discarded rather than
            // appended to. The Fields getter only calls this method while _fields is null, so in
            // practice it runs once per instance.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // id is the only Guid column. The two columns above are the only Date columns.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            // nb_account is Text. The percentage and total columns that follow are Currency, as
            // are all 144 numbered period columns.
            _fields.Add(new DataDictionaryAssistantField("nb_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nb_aperc", "Percentage", "Percentage", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_budg", "Tot.Budget", "Tot.Budget", FieldDataTypes.Currency));
            // First of the 24 "cbp" columns, periods 01 to 24. The two-digit suffix in each name
            // matches the "Per NN" text in its labels, so changing the number of periods means
            // editing both the names and the labels in every group.
            _fields.Add(new DataDictionaryAssistantField("nb_cbp01", "Per 01 Cur.Budget", "Per 01 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp02", "Per 02 Cur.Budget", "Per 02 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp03", "Per 03 Cur.Budget", "Per 03 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp04", "Per 04 Cur.Budget", "Per 04 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp05", "Per 05 Cur.Budget", "Per 05 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp06", "Per 06 Cur.Budget", "Per 06 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp07", "Per 07 Cur.Budget", "Per 07 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp08", "Per 08 Cur.Budget", "Per 08 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp09", "Per 09 Cur.Budget", "Per 09 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp10", "Per 10 Cur.Budget", "Per 10 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp11", "Per 11 Cur.Budget", "Per 11 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp12", "Per 12 Cur.Budget", "Per 12 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp13", "Per 13 Cur.Budget", "Per 13 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp14", "Per 14 Cur.Budget", "Per 14 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp15", "Per 15 Cur.Budget", "Per 15 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp16", "Per 16 Cur.Budget", "Per 16 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp17", "Per 17 Cur.Budget", "Per 17 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp18", "Per 18 Cur.Budget", "Per 18 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp19", "Per 19 Cur.Budget", "Per 19 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp20", "Per 20 Cur.Budget", "Per 20 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp21", "Per 21 Cur.Budget", "Per 21 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp22", "Per 22 Cur.Budget", "Per 22 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp23", "Per 23 Cur.Budget", "Per 23 Cur.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_cbp24", "Per 24 Cur.Budget", "Per 24 Cur.Budget", FieldDataTypes.Currency));
            // nb_fact, and its counterpart nb_nfact further down, are typed Text rather than
            // Currency, even though they sit among Currency columns.
            _fields.Add(new DataDictionaryAssistantField("nb_fact", "Factor", "Factor", FieldDataTypes.Text));
            // nb_meth is the only column built by a helper, because it also carries a list of
            // allowed values. Adding it here keeps the whole list in alphabetical order by column
            // name.
            _fields.Add(Field_nb_meth());
            _fields.Add(new DataDictionaryAssistantField("nb_naperc", "N.Yr Percentage", "N.Yr Percentage", FieldDataTypes.Currency));
            // First of the 24 "nb" columns, numbered 01 to 24 like the "cbp" group. A missing or
            // repeated number would leave the group with other than 24 entries.
            _fields.Add(new DataDictionaryAssistantField("nb_nb01", "Per 01 N.Yr.Budget", "Per 01 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb02", "Per 02 N.Yr.Budget", "Per 02 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb03", "Per 03 N.Yr.Budget", "Per 03 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb04", "Per 04 N.Yr.Budget", "Per 04 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb05", "Per 05 N.Yr.Budget", "Per 05 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb06", "Per 06 N.Yr.Budget", "Per 06 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb07", "Per 07 N.Yr.Budget", "Per 07 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb08", "Per 08 N.Yr.Budget", "Per 08 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb09", "Per 09 N.Yr.Budget", "Per 09 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb10", "Per 10 N.Yr.Budget", "Per 10 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb11", "Per 11 N.Yr.Budget", "Per 11 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb12", "Per 12 N.Yr.Budget", "Per 12 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb13", "Per 13 N.Yr.Budget", "Per 13 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb14", "Per 14 N.Yr.Budget", "Per 14 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb15", "Per 15 N.Yr.Budget", "Per 15 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb16", "Per 16 N.Yr.Budget", "Per 16 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb17", "Per 17 N.Yr.Budget", "Per 17 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb18", "Per 18 N.Yr.Budget", "Per 18 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb19", "Per 19 N.Yr.Budget", "Per 19 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb20", "Per 20 N.Yr.Budget", "Per 20 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb21", "Per 21 N.Yr.Budget", "Per 21 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb22", "Per 22 N.Yr.Budget", "Per 22 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb23", "Per 23 N.Yr.Budget", "Per 23 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nb24", "Per 24 N.Yr.Budget", "Per 24 N.Yr.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nbudg", "Tot.N.Yr Budget", "Tot.N.Yr Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nfact", "Factor N.Yr Budget", "Factor N.Yr Budget", FieldDataTypes.Text));
            // Unlike nb_meth, nb_nmeth is added as a plain Text field, so it has no allowed values
            // attached.
            _fields.Add(new DataDictionaryAssistantField("nb_nmeth", "Method N.Yr Budget", "Method N.Yr Budget", FieldDataTypes.Text));
            // First of the 24 "nr" columns, again periods 01 to 24, all Currency.
            _fields.Add(new DataDictionaryAssistantField("nb_nr01", "Per 01 N.YrRv.Budget", "Per 01 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr02", "Per 02 N.YrRv.Budget", "Per 02 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr03", "Per 03 N.YrRv.Budget", "Per 03 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr04", "Per 04 N.YrRv.Budget", "Per 04 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr05", "Per 05 N.YrRv.Budget", "Per 05 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr06", "Per 06 N.YrRv.Budget", "Per 06 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr07", "Per 07 N.YrRv.Budget", "Per 07 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr08", "Per 08 N.YrRv.Budget", "Per 08 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr09", "Per 09 N.YrRv.Budget", "Per 09 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr10", "Per 10 N.YrRv.Budget", "Per 10 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr11", "Per 11 N.YrRv.Budget", "Per 11 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr12", "Per 12 N.YrRv.Budget", "Per 12 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr13", "Per 13 N.YrRv.Budget", "Per 13 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr14", "Per 14 N.YrRv.Budget", "Per 14 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr15", "Per 15 N.YrRv.Budget", "Per 15 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr16", "Per 16 N.YrRv.Budget", "Per 16 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr17", "Per 17 N.YrRv.Budget", "Per 17 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr18", "Per 18 N.YrRv.Budget", "Per 18 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr19", "Per 19 N.YrRv.Budget", "Per 19 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr20", "Per 20 N.YrRv.Budget", "Per 20 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr21", "Per 21 N.YrRv.Budget", "Per 21 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr22", "Per 22 N.YrRv.Budget", "Per 22 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr23", "Per 23 N.YrRv.Budget", "Per 23 N.YrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_nr24", "Per 24 N.YrRv.Budget", "Per 24 N.YrRv.Budget", FieldDataTypes.Currency));
            // First of the 24 "pb" columns, numbered in the same way and all Currency.
            _fields.Add(new DataDictionaryAssistantField("nb_pb01", "Per 01 Prv.Budget", "Per 01 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb02", "Per 02 Prv.Budget", "Per 02 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb03", "Per 03 Prv.Budget", "Per 03 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb04", "Per 04 Prv.Budget", "Per 04 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb05", "Per 05 Prv.Budget", "Per 05 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb06", "Per 06 Prv.Budget", "Per 06 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb07", "Per 07 Prv.Budget", "Per 07 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb08", "Per 08 Prv.Budget", "Per 08 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb09", "Per 09 Prv.Budget", "Per 09 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb10", "Per 10 Prv.Budget", "Per 10 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb11", "Per 11 Prv.Budget", "Per 11 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb12", "Per 12 Prv.Budget", "Per 12 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb13", "Per 13 Prv.Budget", "Per 13 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb14", "Per 14 Prv.Budget", "Per 14 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb15", "Per 15 Prv.Budget", "Per 15 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb16", "Per 16 Prv.Budget", "Per 16 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb17", "Per 17 Prv.Budget", "Per 17 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb18", "Per 18 Prv.Budget", "Per 18 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb19", "Per 19 Prv.Budget", "Per 19 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb20", "Per 20 Prv.Budget", "Per 20 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb21", "Per 21 Prv.Budget", "Per 21 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb22", "Per 22 Prv.Budget", "Per 22 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb23", "Per 23 Prv.Budget", "Per 23 Prv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pb24", "Per 24 Prv.Budget", "Per 24 Prv.Budget", FieldDataTypes.Currency));
            // First of the 24 "pr" columns. The alphabetical order puts them between "pb" and
            // "rbp", which is why the groups do not follow their label wording.
            _fields.Add(new DataDictionaryAssistantField("nb_pr01", "Per 01 PrRv.Budget", "Per 01 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr02", "Per 02 PrRv.Budget", "Per 02 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr03", "Per 03 PrRv.Budget", "Per 03 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr04", "Per 04 PrRv.Budget", "Per 04 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr05", "Per 05 PrRv.Budget", "Per 05 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr06", "Per 06 PrRv.Budget", "Per 06 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr07", "Per 07 PrRv.Budget", "Per 07 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr08", "Per 08 PrRv.Budget", "Per 08 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr09", "Per 09 PrRv.Budget", "Per 09 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr10", "Per 10 PrRv.Budget", "Per 10 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr11", "Per 11 PrRv.Budget", "Per 11 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr12", "Per 12 PrRv.Budget", "Per 12 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr13", "Per 13 PrRv.Budget", "Per 13 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr14", "Per 14 PrRv.Budget", "Per 14 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr15", "Per 15 PrRv.Budget", "Per 15 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr16", "Per 16 PrRv.Budget", "Per 16 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr17", "Per 17 PrRv.Budget", "Per 17 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr18", "Per 18 PrRv.Budget", "Per 18 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr19", "Per 19 PrRv.Budget", "Per 19 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr20", "Per 20 PrRv.Budget", "Per 20 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr21", "Per 21 PrRv.Budget", "Per 21 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr22", "Per 22 PrRv.Budget", "Per 22 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr23", "Per 23 PrRv.Budget", "Per 23 PrRv.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_pr24", "Per 24 PrRv.Budget", "Per 24 PrRv.Budget", FieldDataTypes.Currency));
            // First of the 24 "rbp" columns, the last of the six numbered groups, all Currency.
            _fields.Add(new DataDictionaryAssistantField("nb_rbp01", "Per 01 Rev.Budget", "Per 01 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp02", "Per 02 Rev.Budget", "Per 02 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp03", "Per 03 Rev.Budget", "Per 03 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp04", "Per 04 Rev.Budget", "Per 04 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp05", "Per 05 Rev.Budget", "Per 05 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp06", "Per 06 Rev.Budget", "Per 06 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp07", "Per 07 Rev.Budget", "Per 07 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp08", "Per 08 Rev.Budget", "Per 08 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp09", "Per 09 Rev.Budget", "Per 09 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp10", "Per 10 Rev.Budget", "Per 10 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp11", "Per 11 Rev.Budget", "Per 11 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp12", "Per 12 Rev.Budget", "Per 12 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp13", "Per 13 Rev.Budget", "Per 13 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp14", "Per 14 Rev.Budget", "Per 14 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp15", "Per 15 Rev.Budget", "Per 15 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp16", "Per 16 Rev.Budget", "Per 16 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp17", "Per 17 Rev.Budget", "Per 17 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp18", "Per 18 Rev.Budget", "Per 18 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp19", "Per 19 Rev.Budget", "Per 19 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp20", "Per 20 Rev.Budget", "Per 20 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp21", "Per 21 Rev.Budget", "Per 21 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp22", "Per 22 Rev.Budget", "Per 22 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp23", "Per 23 Rev.Budget", "Per 23 Rev.Budget", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("nb_rbp24", "Per 24 Rev.Budget", "Per 24 Rev.Budget", FieldDataTypes.Currency));
            // state is the only Binary column and the last one added. A column appended after it
            // would have to sort after "state" to keep the list in name order.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        /// <summary>
        /// Creates the nb_meth Text field and attaches its five allowed values in alphabetical
        /// order of their one-letter codes: A, B, F, M and R.
        /// </summary>
        private DataDictionaryAssistantField Field_nb_meth()
        {
            // The field is created with the same argument pattern as the columns in
            // InitialiseFieldList, so only its attached values set it apart.
            DataDictionaryAssistantField retVal = new DataDictionaryAssistantField("nb_meth", "Method", "Method", FieldDataTypes.Text);

            // Each entry passes a one-letter value, then a name without spaces, then two display
            // strings. The order of these calls sets the order in which the values are stored, and
            // nothing here checks that the letters differ.
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Actual", "Actual", "Actual"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BudgetPrior", "Budget Prior", "Budget Prior"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Factored", "Factored", "Factored"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Manual", "Manual", "Manual"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "RevisedPrior", "Revised Prior", "Revised Prior"));

            // The field is returned with all five values already attached, so InitialiseFieldList
            // adds it to the column list complete.
            return retVal;
        }


        #endregion
    }
}
