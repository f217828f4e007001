/*
 * Describes one table to the data dictionary through the IDataDictionaryTable interface. It
 * combines fixed identity strings and flags, a list of 141 column descriptions built on first use,
 * and a list of joins filled through AddJoin. Code with internal access creates the model with its
 * parent database and then adds joins one at a time; consumers read everything else through the
 * interface. The joins list is the one piece of shared state behind Joins, ParentJoins and
 * ChildJoins, which differ only in how they filter it. The column list is created on the first
 * read of Fields and reused after that.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Holds no row data; every member returns metadata. Apart from Fields, AddJoin and the
    /// constructor, the members are explicit interface implementations. They can therefore only be
    /// reached through an IDataDictionaryTable reference, not through a variable typed as
    /// NacntTableModel.
    /// </summary>
    public class NacntTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields. InitialiseFieldList then replaces it with a
        /// filled list, and the null test in Fields is what keeps the list from being rebuilt on
        /// later reads.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Parent database supplied to the constructor. The null initialiser is overwritten there,
        /// and no null check is made, so Database returns whatever reference was passed in.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created with the object, so AddJoin and the three join properties never meet a null
        /// list. Every join recorded for this table lives here, whichever side of the join the
        /// table is on. The properties work out the side at read time by comparing references.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region Constructor

        /// <summary>
        /// Internal, so only code with internal access to this assembly builds the model. It stores
        /// the parent and nothing else: fields are built later on demand, and joins start empty
        /// until AddJoin is called.
        /// </summary>
        internal NacntTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends with no checks for null, for duplicates, or for whether this table takes part in
        /// the join. A join added twice shows up twice in Joins and in whichever filtered list
        /// matches it. A join that names neither end as this table shows up in Joins only. Entries
        /// must be non-null, because ParentJoins and ChildJoins read ChildTable and ParentTable on
        /// each one.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the reference given to the constructor. It does not change afterwards, because
        /// nothing else in the class assigns _database.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get 
            {
                return _database;
            }
        }

        /// <summary>
        /// Hands out the backing list itself, typed as a read-only collection rather than copied.
        /// Joins added later through AddJoin therefore appear in a collection a caller already
        /// holds. Unlike the two filtered properties below, it includes every join regardless of
        /// side.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get 
            {
                return _joins;
            }
        }

        /// <summary>
        /// Module and ModuleShortCode return constant strings, so every instance reports the same
        /// module and short code whichever database it was created for.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get 
            {
                return "Nominal Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get 
            {
                return "N";
            }
        }

        /// <summary>
        /// Caption is display text with spaces and parentheses, while TableName returns the bare
        /// table identifier. Both are constants and do not depend on the parent database.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get 
            {
                return "Accounts (NL)";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get 
            {
                return "nacnt";
            }
        }

        /// <summary>
        /// Both availability flags are hard-coded to true; there is no per-instance or per-database
        /// switch for them.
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

        /// <summary>
        /// The only property declared public, so it can be reached on a NacntTableModel variable as
        /// well as through the interface. It builds the list on first access and returns a
        /// ReadOnlyCollection wrapper over that same list. Each call allocates a new wrapper, but
        /// all wrappers see the same 141 entries in the order InitialiseFieldList added them.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields 
        {
            get 
            {
                // Lazy build: the first read pays for creating all entries. If the list already
                // exists from an earlier call, the existing entries are reused.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly stops callers from adding or removing entries through the returned
                // collection. The entry objects themselves are the same ones on every read.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins in which this table is the child, that is, joins that lead to a parent
        /// table. The == comparison on interface-typed operands is reference equality, so a join
        /// must hold this exact instance, not another model of the same table. ToList takes a
        /// snapshot, so joins added afterwards are missing from a collection already returned.
        /// Example: with join A (parent this, child X) and join B (parent Y, child this),
        /// ParentJoins yields [B].
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get 
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: keeps joins whose parent side is this instance, so in the same
        /// example ChildJoins yields [A]. A join with this table on both ends appears in both
        /// lists. One that names neither end appears in neither, though Joins still lists it. The
        /// result is a fresh copy on each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get 
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Fills _fields with one entry per column, 141 in all, and is called only from the Fields
        /// getter while _fields is null. Each entry receives the column name, two text values that
        /// are identical in every entry here, and a FieldDataTypes value. Entries are added in
        /// ascending column-name order, from datecreated to state, and Fields exposes them in that
        /// order.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning a new list first means a second call would discard the earlier entries
            // rather than add duplicates; the null test in Fields prevents that second call
            // anyway.
            this._fields = new List<IDataDictionaryField>();

            // None of this file's using directives imports the Core namespace, so each constructor
            // call spells out the full namespace. The first three columns carry no na_ prefix and
            // sort ahead of the na_ columns, because 'd' and 'i' come before 'n'.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
            // Columns with the na_ prefix start here and run through na_ytddr. The two unprefixed
            // columns sq_private and state close the list.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_acnt", "Account Code", "Account Code", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_allwjob", "Allow Department", "Allow Department", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_allwprj", "Allow Project", "Allow Project", FieldDataTypes.Bool));
            // First block of 24 numbered columns. Names use two-digit suffixes while captions do
            // not, so na_balc01 is captioned Bal.Period 1 and na_balc24 is captioned Bal.Period
            // 24. The zero padding keeps name order equal to number order, since na_balc09 sorts
            // before na_balc10.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc01", "Bal.Period 1", "Bal.Period 1", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc02", "Bal.Period 2", "Bal.Period 2", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc03", "Bal.Period 3", "Bal.Period 3", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc04", "Bal.Period 4", "Bal.Period 4", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc05", "Bal.Period 5", "Bal.Period 5", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc06", "Bal.Period 6", "Bal.Period 6", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc07", "Bal.Period 7", "Bal.Period 7", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc08", "Bal.Period 8", "Bal.Period 8", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc09", "Bal.Period 9", "Bal.Period 9", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc10", "Bal.Period 10", "Bal.Period 10", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc11", "Bal.Period 11", "Bal.Period 11", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc12", "Bal.Period 12", "Bal.Period 12", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc13", "Bal.Period 13", "Bal.Period 13", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc14", "Bal.Period 14", "Bal.Period 14", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc15", "Bal.Period 15", "Bal.Period 15", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc16", "Bal.Period 16", "Bal.Period 16", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc17", "Bal.Period 17", "Bal.Period 17", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc18", "Bal.Period 18", "Bal.Period 18", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc19", "Bal.Period 19", "Bal.Period 19", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc20", "Bal.Period 20", "Bal.Period 20", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc21", "Bal.Period 21", "Bal.Period 21", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc22", "Bal.Period 22", "Bal.Period 22", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc23", "Bal.Period 23", "Bal.Period 23", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balc24", "Bal.Period 24", "Bal.Period 24", FieldDataTypes.Bool));
            // Second block of 24, with the same numbering scheme, the na_balp prefix and LY in the
            // captions. It follows na_balc24 because 'p' sorts after 'c'.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp01", "Bal.LY.Per. 1", "Bal.LY.Per. 1", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp02", "Bal.LY.Per. 2", "Bal.LY.Per. 2", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp03", "Bal.LY.Per. 3", "Bal.LY.Per. 3", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp04", "Bal.LY.Per. 4", "Bal.LY.Per. 4", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp05", "Bal.LY.Per. 5", "Bal.LY.Per. 5", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp06", "Bal.LY.Per. 6", "Bal.LY.Per. 6", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp07", "Bal.LY.Per. 7", "Bal.LY.Per. 7", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp08", "Bal.LY.Per. 8", "Bal.LY.Per. 8", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp09", "Bal.LY.Per. 9", "Bal.LY.Per. 9", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp10", "Bal.LY.Per. 10", "Bal.LY.Per. 10", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp11", "Bal.LY.Per. 11", "Bal.LY.Per. 11", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp12", "Bal.LY.Per. 12", "Bal.LY.Per. 12", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp13", "Bal.LY.Per. 13", "Bal.LY.Per. 13", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp14", "Bal.LY.Per. 14", "Bal.LY.Per. 14", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp15", "Bal.LY.Per. 15", "Bal.LY.Per. 15", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp16", "Bal.LY.Per. 16", "Bal.LY.Per. 16", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp17", "Bal.LY.Per. 17", "Bal.LY.Per. 17", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp18", "Bal.LY.Per. 18", "Bal.LY.Per. 18", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp19", "Bal.LY.Per. 19", "Bal.LY.Per. 19", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp20", "Bal.LY.Per. 20", "Bal.LY.Per. 20", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp21", "Bal.LY.Per. 21", "Bal.LY.Per. 21", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp22", "Bal.LY.Per. 22", "Bal.LY.Per. 22", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp23", "Bal.LY.Per. 23", "Bal.LY.Per. 23", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_balp24", "Bal.LY.Per. 24", "Bal.LY.Per. 24", FieldDataTypes.Bool));
            // Single columns resume here in name order, with na_cntr after the na_balp block
            // because 'c' follows 'b'. Each entry's FieldDataTypes value (Text, Number, Bool,
            // Date, Memo or RecordState) is set only at this point; nothing else in the class maps
            // a column to a type.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_comm", "Mandatory Comment", "Mandatory Comment", FieldDataTypes.Number));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_desc", "Description", "Description", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_extcode", "External Nominal A/c", "External Nominal A/c", FieldDataTypes.Text));
            // The na_fbalc and na_fbalp blocks repeat the 24-period pattern of na_balc and na_balp
            // with captions prefixed F., so na_fbalc07 is captioned F.Bal.Period 7. Together the
            // four numbered blocks account for 96 of the 141 entries.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc01", "F.Bal.Period 1", "F.Bal.Period 1", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc02", "F.Bal.Period 2", "F.Bal.Period 2", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc03", "F.Bal.Period 3", "F.Bal.Period 3", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc04", "F.Bal.Period 4", "F.Bal.Period 4", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc05", "F.Bal.Period 5", "F.Bal.Period 5", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc06", "F.Bal.Period 6", "F.Bal.Period 6", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc07", "F.Bal.Period 7", "F.Bal.Period 7", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc08", "F.Bal.Period 8", "F.Bal.Period 8", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc09", "F.Bal.Period 9", "F.Bal.Period 9", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc10", "F.Bal.Period 10", "F.Bal.Period 10", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc11", "F.Bal.Period 11", "F.Bal.Period 11", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc12", "F.Bal.Period 12", "F.Bal.Period 12", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc13", "F.Bal.Period 13", "F.Bal.Period 13", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc14", "F.Bal.Period 14", "F.Bal.Period 14", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc15", "F.Bal.Period 15", "F.Bal.Period 15", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc16", "F.Bal.Period 16", "F.Bal.Period 16", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc17", "F.Bal.Period 17", "F.Bal.Period 17", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc18", "F.Bal.Period 18", "F.Bal.Period 18", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc19", "F.Bal.Period 19", "F.Bal.Period 19", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc20", "F.Bal.Period 20", "F.Bal.Period 20", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc21", "F.Bal.Period 21", "F.Bal.Period 21", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc22", "F.Bal.Period 22", "F.Bal.Period 22", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc23", "F.Bal.Period 23", "F.Bal.Period 23", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalc24", "F.Bal.Period 24", "F.Bal.Period 24", FieldDataTypes.Bool));
            // Fourth and last numbered block. na_fbalp24 is followed by na_fcdec because 'c' sorts
            // after 'b'.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp01", "F.Bal.LY.Per. 1", "F.Bal.LY.Per. 1", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp02", "F.Bal.LY.Per. 2", "F.Bal.LY.Per. 2", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp03", "F.Bal.LY.Per. 3", "F.Bal.LY.Per. 3", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp04", "F.Bal.LY.Per. 4", "F.Bal.LY.Per. 4", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp05", "F.Bal.LY.Per. 5", "F.Bal.LY.Per. 5", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp06", "F.Bal.LY.Per. 6", "F.Bal.LY.Per. 6", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp07", "F.Bal.LY.Per. 7", "F.Bal.LY.Per. 7", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp08", "F.Bal.LY.Per. 8", "F.Bal.LY.Per. 8", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp09", "F.Bal.LY.Per. 9", "F.Bal.LY.Per. 9", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp10", "F.Bal.LY.Per. 10", "F.Bal.LY.Per. 10", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp11", "F.Bal.LY.Per. 11", "F.Bal.LY.Per. 11", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp12", "F.Bal.LY.Per. 12", "F.Bal.LY.Per. 12", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp13", "F.Bal.LY.Per. 13", "F.Bal.LY.Per. 13", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp14", "F.Bal.LY.Per. 14", "F.Bal.LY.Per. 14", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp15", "F.Bal.LY.Per. 15", "F.Bal.LY.Per. 15", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp16", "F.Bal.LY.Per. 16", "F.Bal.LY.Per. 16", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp17", "F.Bal.LY.Per. 17", "F.Bal.LY.Per. 17", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp18", "F.Bal.LY.Per. 18", "F.Bal.LY.Per. 18", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp19", "F.Bal.LY.Per. 19", "F.Bal.LY.Per. 19", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp20", "F.Bal.LY.Per. 20", "F.Bal.LY.Per. 20", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp21", "F.Bal.LY.Per. 21", "F.Bal.LY.Per. 21", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp22", "F.Bal.LY.Per. 22", "F.Bal.LY.Per. 22", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp23", "F.Bal.LY.Per. 23", "F.Bal.LY.Per. 23", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fbalp24", "F.Bal.LY.Per. 24", "F.Bal.LY.Per. 24", FieldDataTypes.Bool));
            // The na_fc columns and the pairs that follow are sorted by full name. That is why
            // na_fcurr comes before na_fprycr, and why each pair lists its cr column before its dr
            // column.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Number));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fcurr", "Currency", "Currency", FieldDataTypes.Text));
            // Six F.-captioned totals come in credit and debit pairs for previous year, period to
            // date and year to date. Their unprefixed counterparts appear further down under
            // na_prycr, na_ptdcr and na_ytdcr.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fprycr", "F.Credit Prev.Yr", "F.Credit Prev.Yr", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fprydr", "F.Debit Prev.Yr", "F.Debit Prev.Yr", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fptdcr", "F.Credit Per.T.D.", "F.Credit Per.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fptddr", "F.Debit Per.T.D.", "F.Debit Per.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fytdcr", "F.Credit Yr.T.D.", "F.Credit Yr.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_fytddr", "F.Debit Yr.T.D.", "F.Debit Yr.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_job", "Department", "Department", FieldDataTypes.Text));
            // na_key1 to na_key4, and further down na_repkey1 to na_repkey5, use single-digit
            // suffixes. With fewer than ten columns in each group, name order still matches number
            // order.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.Text));
            // The only entry typed FieldDataTypes.Memo.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_memo", "Memo", "Memo", FieldDataTypes.Memo));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_open", "Open Item ?", "Open Item ?", FieldDataTypes.Number));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_post", "Summary Transfer ?", "Summary Transfer ?", FieldDataTypes.Number));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_project", "Project", "Project", FieldDataTypes.Text));
            // Unlike the F. group, the unprefixed credit and debit totals are split in two.
            // na_prycr to na_ptddr sit here and na_ytdcr and na_ytddr sit near the end, because
            // na_redist, the report keys and the type columns sort between 'pt' and 'yt'.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_prycr", "Credit Prev.Yr", "Credit Prev.Yr", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_prydr", "Debit Prev.Yr", "Debit Prev.Yr", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_ptdcr", "Credit Per.T.D.", "Credit Per.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_ptddr", "Debit Per.T.D.", "Debit Per.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_redist", "Distribution A/c ?", "Distribution A/c ?", FieldDataTypes.Number));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_repkey1", "Report Key 1", "Report Key 1", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_repkey2", "Report Key 2", "Report Key 2", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_repkey3", "Report Key 3", "Report Key 3", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_repkey4", "Report Key 4", "Report Key 4", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_repkey5", "Report Key 5", "Report Key 5", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_subt", "SubType", "SubType", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_type", "Type", "Type", FieldDataTypes.Text));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_ytdcr", "Credit Yr.T.D.", "Credit Yr.T.D.", FieldDataTypes.Bool));
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("na_ytddr", "Debit Yr.T.D.", "Debit Yr.T.D.", FieldDataTypes.Bool));
            // sq_private follows every na_ column because 's' sorts after 'n'. It precedes state
            // because 'q' sorts before 't'.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_private", "Private A/c", "Private A/c", FieldDataTypes.Number));
            // Last entry and the only one typed RecordState. It brings the list to 141 entries,
            // the count Fields exposes.
            this._fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
        }

    }
}
