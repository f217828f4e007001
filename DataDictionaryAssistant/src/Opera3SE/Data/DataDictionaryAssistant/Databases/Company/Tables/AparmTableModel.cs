/*
 * Describes the "aparm" table (caption "Options", Cashbook module, short code "A") as an
 * IDataDictionaryTable, mostly through explicit interface members that return fixed values. The
 * owning database is passed to the internal constructor, and joins are added afterwards through
 * AddJoin. All joins go into one list, and ParentJoins and ChildJoins filter it by which side of
 * each join is this instance. The column list is built only on the first read of Fields and reused
 * after that, so building it costs nothing until someone asks for the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Only Fields is public; every other interface member is implemented explicitly, so callers
    /// reach them only through an IDataDictionaryTable reference, not through an AparmTableModel
    /// variable.
    /// </summary>
    public class AparmTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which calls InitialiseFieldList; that null
        /// check is the only thing marking the list as unbuilt.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The null initialiser is always overwritten by the constructor, so Database returns
        /// whatever the caller passed, including null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        internal AparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Created up front, unlike _fields, so AddJoin can be called right after construction
        /// without a null check.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Appends without checking for duplicates, so a join added twice appears twice in Joins
        /// and in whichever of ParentJoins or ChildJoins it matches.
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

        /// <summary>
        /// Returns every stored join whichever side this table is on. This is the list itself typed
        /// as a read-only collection, not a copy, so a join added later is visible through a
        /// reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
    
        string IDataDictionaryTable.Module
        {
            get
            {
                return @"Cashbook";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return @"A";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return @"Options";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return @"aparm";
            }
        }

        /// <summary>
        /// Both availability flags are fixed at false for this table, whatever the database holds.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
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

        /// <summary>
        /// The first read fills _fields, and later reads reuse that same list. Each read returns a
        /// new read-only wrapper over the list, not a copy of its entries.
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
        /// Picks joins in which this table is the child, i.e. the joins that lead up to its
        /// parents. The match uses == on interface references, which compares references, so only
        /// joins holding this exact instance match. Example: a join with ParentTable X and
        /// ChildTable this is returned here and not by ChildJoins. ToList takes a snapshot, so a
        /// join added later is missing from a collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: joins where this instance is the ParentTable. A join with this
        /// table on both sides would be returned by both properties.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds the column descriptors in alphabetical order by column name. Each one gets the
        /// column name, the same caption text twice, and a FieldDataTypes value. Called only from
        /// the Fields getter when _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning the new list first means the null check in Fields fails from here on, so
            // later reads do not rebuild it.
            _fields = new List<IDataDictionaryField>();
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_alog",
                "Retain A. Log (Mths)",
                "Retain A. Log (Mths)",
                FieldDataTypes.DataTypeWholeNumber));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bacs",
                "BACS Software",
                "BACS Software",
                FieldDataTypes.DataTypeText));
    
            // Many ap_ columns come in pairs, where the second name adds a trailing "a" and its
            // caption starts with "Add.", as with ap_bacs and ap_bacsa here.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bacsa",
                "Add. BACS Sys.",
                "Add. BACS Sys.",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bacsref",
                "BACS Payment Reference",
                "BACS Payment Reference",
                FieldDataTypes.DataTypeText));
    
            // The batch, category-purpose, priority and test-file settings are declared as bit
            // fields, while the codes and references next to them are text.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bbtch",
                "Specify Batch Book.",
                "Specify Batch Book.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bbtcha",
                "Add. Spec. Batch Book.",
                "Add. Spec. Batch Book.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bbtcht",
                "Batch Book. Type",
                "Batch Book. Type",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bbtchta",
                "Add. SEPA Batch Type",
                "Add. SEPA Batch Type",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcatp",
                "Specify Cat. Purp.",
                "Specify Cat. Purp.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcatpa",
                "Add. Spec. Cat. Purp.",
                "Add. Spec. Cat. Purp.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcatpc",
                "SEPA Cat. Purp. Code",
                "SEPA Cat. Purp. Code",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcatpca",
                "Add. SEPA Cat. Purp.",
                "Add. SEPA Cat. Purp.",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcautid",
                "BACS Auth.Id (Irish)",
                "BACS Auth.Id (Irish)",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bcvolid",
                "BACS Vol. ID (Irish)",
                "BACS Vol. ID (Irish)",
                FieldDataTypes.DataTypeText));
    
            // The two SEPA ID type columns are whole numbers, unlike the other SEPA settings,
            // which are text or bit fields.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bidt",
                "SEPA ID Type",
                "SEPA ID Type",
                FieldDataTypes.DataTypeWholeNumber));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bidta",
                "Add. SEPA ID Type",
                "Add. SEPA ID Type",
                FieldDataTypes.DataTypeWholeNumber));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bintid",
                "SEPA Init. ID",
                "SEPA Init. ID",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bintida",
                "Add. SEPA Init. ID",
                "Add. SEPA Init. ID",
                FieldDataTypes.DataTypeText));
    
            // The "Retain ... (Mths)" columns, such as this one, ap_alog, ap_outpy and ap_stent,
            // are all whole numbers, matching their month captions.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bkbal",
                "Retain Bal's (Mths)",
                "Retain Bal's (Mths)",
                FieldDataTypes.DataTypeWholeNumber));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bprty",
                "Specify Pay Priority.",
                "Specify Pay Priority.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bprtya",
                "Add. Spec. Pay Priority.",
                "Add. Spec. Pay Priority.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bprtyt",
                "SEPA Pay. Priority Type",
                "SEPA Pay. Priority Type",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bprtyta",
                "Add SEPA Priority Type",
                "Add SEPA Priority Type",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bpyref",
                "SEPA Pay. Ref.",
                "SEPA Pay. Ref.",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_bpyrefa",
                "Add. SEPA Pay. Ref.",
                "Add. SEPA Pay. Ref.",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_btest",
                "SEPA Test Setting",
                "SEPA Test Setting",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_btesta",
                "Add. SEPA Test Setting",
                "Add. SEPA Test Setting",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_btfile",
                "SEPA Test File Ind.",
                "SEPA Test File Ind.",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_btfilea",
                "Add. SEPA Test File Ind.",
                "Add. SEPA Test File Ind.",
                FieldDataTypes.DataTypeBitField));
    
            // ap_keeptrn is a whole number like the month-retention columns, though its caption
            // gives no unit.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_keeptrn",
                "Retain Transactions",
                "Retain Transactions",
                FieldDataTypes.DataTypeWholeNumber));
    
            // ap_nextrec is declared as text even though its caption names a recurring entry.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_nextrec",
                "Next Recurring Entry",
                "Next Recurring Entry",
                FieldDataTypes.DataTypeText));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_outpy",
                "Retain Paym's (Mths)",
                "Retain Paym's (Mths)",
                FieldDataTypes.DataTypeWholeNumber));
    
            // ap_prnpost is the one bit-field setting here outside the BACS/SEPA group.
            _fields.Add(new DataDictionaryAssistantField(
                "ap_prnpost",
                "Print Postings",
                "Print Postings",
                FieldDataTypes.DataTypeBitField));
    
            _fields.Add(new DataDictionaryAssistantField(
                "ap_stent",
                "Retain Stat's (Mths)",
                "Retain Stat's (Mths)",
                FieldDataTypes.DataTypeWholeNumber));
    
            // The last four columns drop the ap_ prefix: two dates, a Guid id and a state entry
            // typed as a blob. They follow the ap_ columns in the same alphabetical order.
            _fields.Add(new DataDictionaryAssistantField(
                "datecreated",
                "Date created",
                "Date created",
                FieldDataTypes.DataTypeDate));
    
            _fields.Add(new DataDictionaryAssistantField(
                "datemodified",
                "Date modified",
                "Date modified",
                FieldDataTypes.DataTypeDate));
    
            _fields.Add(new DataDictionaryAssistantField(
                "id",
                "Id",
                "Id",
                FieldDataTypes.DataTypeGuid));
    
            // state is the last field added, so it is the final entry of Fields.
            _fields.Add(new DataDictionaryAssistantField(
                "state",
                "State",
                "State",
                FieldDataTypes.DataTypeBlobEntry));
    
        }

    }
}
