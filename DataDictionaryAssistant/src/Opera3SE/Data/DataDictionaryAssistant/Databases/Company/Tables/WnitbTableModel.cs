/*
 * Describes one fixed payroll table to the data dictionary: constant module, caption and table
 * name, flags that exclude it from XRL and Reporting Services, a lazily built field list, and
 * joins supplied after construction. The owning database passes itself to the internal constructor
 * and then registers joins through AddJoin. ParentJoins and ChildJoins split that one join list by
 * checking whether this instance is the join's child or parent table. The field list is built on
 * the first read of Fields and reused on every later read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every member except Fields is an explicit interface implementation, so it can only be
    /// reached through an IDataDictionaryTable reference.
    /// </summary>
    public class WnitbTableModel : IDataDictionaryTable
    {
        #region Table fields
        /// <summary>
        /// Stays null until Fields is first read; from then on it holds the list that
        /// InitialiseFieldList built.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        #endregion

        /// <summary>
        /// Stored as given and returned unchanged by Database; nothing here checks it for null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, so Joins, ParentJoins and ChildJoins all return empty collections until
        /// AddJoin has been called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WnitbTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so a join added twice appears twice in Joins and in
        /// whichever filtered list matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Hands out the live list rather than a copy, so joins added later also show up
                // through a reference obtained earlier.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                // Module and ModuleShortCode are constants, identical for every instance.
                return "Payroll";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "W";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "NI Tables";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wnitb";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                // This flag and IsAvailableInReportingServices both return the constant false, so
                // any consumer filtering on them leaves this table out.
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        #region Fields
        /// <summary>
        /// Returns the set of available fields in this table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy initialisation: only the first read builds the list.
                if (_fields == null)
                    InitialiseFieldList();
                // Each read creates a new read-only wrapper around the same underlying list, so
                // callers cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }
        #endregion

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child. The object casts force a
                // reference comparison instead of any overloaded equality. ToList takes a snapshot
                // at read time, unlike Joins. A join whose parent and child are both this table
                // appears here and in ChildJoins.
                return _joins.Where(j => (object)j.ChildTable == (object)this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins: it keeps the joins in which this table is the parent,
                // using the same reference comparison and snapshot.
                return _joins.Where(j => (object)j.ParentTable == (object)this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Builds a fresh list of 42 fields, one per column, added in ascending order of column
            // name. Each call replaces any earlier list.
            this._fields = new List<IDataDictionaryField>();
            // For every field the caption and description arguments are the same text. The first
            // four columns are general record columns; all later ones carry the wt_ prefix.
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Unsigned));
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.LogicDataType));
            // From here the rate columns come in pairs per letter code: the one ending in ee is
            // captioned EES and the one ending in er is captioned ERS. The letters are A to N,
            // then S, V and Z.
            this._fields.Add(new DataDictionaryAssistantField("wt_aee", "EES Code A Rate", "EES Code A Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_aer", "ERS Code A Rate", "ERS Code A Rate", FieldDataTypes.Float));
            // The annual, monthly and weekly earnings-level columns sit among the rate pairs only
            // because the list follows column-name order.
            this._fields.Add(new DataDictionaryAssistantField("wt_annual", "Annual Earnings Lvl", "Annual Earnings Lvl", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_bee", "EES Code B Rate", "EES Code B Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ber", "ERS Code B Rate", "ERS Code B Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_cee", "EES Code C Rate", "EES Code C Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_cer", "ERS Code C Rate", "ERS Code C Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_dee", "EES Code D Rate", "EES Code D Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_der", "ERS Code D Rate", "ERS Code D Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_eee", "EES Code E Rate", "EES Code E Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_eer", "ERS Code E Rate", "ERS Code E Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_fee", "EES Code F Rate", "EES Code F Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_fer", "ERS Code F Rate", "ERS Code F Rate", FieldDataTypes.Float));
            // Letter G follows the same pair pattern, but its captions mark it as spare rather
            // than as a code rate.
            this._fields.Add(new DataDictionaryAssistantField("wt_gee", "Spare EE 3", "Spare EE 3", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ger", "Spare ER 3", "Spare ER 3", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_hee", "EES Code H Rate", "EES Code H Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_her", "ERS Code H Rate", "ERS Code H Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_iee", "EES Code I Rate", "EES Code I Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ier", "ERS Code I Rate", "ERS Code I Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_jee", "EES Code J Rate", "EES Code J Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_jer", "ERS Code J Rate", "ERS Code J Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_kee", "EES Code K Rate", "EES Code K Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ker", "ERS Code K Rate", "ERS Code K Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_lee", "EES Code L Rate", "EES Code L Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ler", "ERS Code L Rate", "ERS Code L Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_mee", "EES Code M Rate", "EES Code M Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_mer", "ERS Code M Rate", "ERS Code M Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_monthly", "Monthly Earnings Lvl", "Monthly Earnings Lvl", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_nee", "EES Code N Rate", "EES Code N Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ner", "ERS Code N Rate", "ERS Code N Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_number", "NI Number", "NI Number", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_see", "EES Code S Rate", "EES Code S Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ser", "ERS Code S Rate", "ERS Code S Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_vee", "EES Code V Rate", "EES Code V Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_ver", "ERS Code V Rate", "ERS Code V Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_weekly", "Weekly Earnings Lvl", "Weekly Earnings Lvl", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_zee", "EES Code Z Rate", "EES Code Z Rate", FieldDataTypes.Float));
            this._fields.Add(new DataDictionaryAssistantField("wt_zer", "ERS Code Z Rate", "ERS Code Z Rate", FieldDataTypes.Float));
        }
    }
}
