/*
 * Maps one row of the wpayd table onto a record object with a typed property per column, and puts
 * computed enum and display-text views over the coded columns. New records come from the
 * context-aware constructor, which binds the context, then optionally fills defaults, then
 * optionally assigns a fresh id, in that order. A nested copy request, started by CopyRecord,
 * filters the 32 copyable columns through include and exclude lists and writes them into an
 * existing record or a freshly built one. The Enum properties translate stored letter or numeric
 * codes both ways, while the DisplayText properties only read. A null string column makes both
 * kinds of getter throw on Trim, which SetDefaultValues prevents for new records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The Table attribute binds the class to wpayd, the same literal that both table-name methods
    /// return. DebuggerDisplay shows Code and Description when a record is inspected.
    /// </summary>
    [Table("wpayd")]
    [System.Diagnostics.DebuggerDisplay("PayrollPaymentsDeductn [Code={Code}, Description={Description}]")]
    public class PayrollPaymentsDeductn : CoreModelClass
    {

        // Return the table name
        public override string GetTableName() { return "wpayd"; }
        /// <summary>
        /// Static twin of GetTableName for callers without an instance. Both methods return the
        /// literal separately from the Table attribute, so a rename must touch all three places or
        /// they disagree.
        /// </summary>
        public static string GetDatabaseTableName() { return "wpayd"; }

        // =============================================================
        // CONSTRUCTORS
        // =============================================================

        public PayrollPaymentsDeductn()
        {
        }

        /// <summary>
        /// Sets ParentContext before the other steps, in case SetDefaultValues or SetNewRecordId
        /// rely on it through the base class. Both flags false gives an empty record bound to the
        /// context.
        /// </summary>
        public PayrollPaymentsDeductn(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored even when null. AsPayrollPaymentsDeductn later tests this for null to choose
            // between the context factory and the plain constructor, so a copy made from a record
            // whose context is null gets no id from this code.
            ParentContext = parentContext;

            // Defaults come before the id, and SetDefaultValues never touches RecordId, so it
            // cannot disturb the id assigned next. With this flag false every string column stays
            // null, and the Enum and DisplayText getters then throw on Trim.
            if (setDefaultValues)
                SetDefaultValues();

            // The last step. With this flag false the constructor leaves RecordId unassigned.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Every string column that the Enum and DisplayText getters Trim gets "" here, so those
        /// getters do not throw on a new record. The empty string reads back as PaymentOrDeduction
        /// for Type and as the lowercase "no" member for the Y/N flags. Decimal and bool columns
        /// keep their C# defaults of 0 and false; for AttachOrderType and SalSacType, 0 reads as
        /// nonAO and NotSalSac.
        /// </summary>
        public void SetDefaultValues()
        {


                    // Code and Description feed no computed property here, but they are set to ""
                    // as well, so no string column of a defaulted record is left null.
                    Code = "";
        Description = "";
        Type = "";
        // NominalLedgerAccountCode, like BaseForRate and PensionSchemeCode further down, has no
        // computed view; the empty string only keeps it non-null.
        NominalLedgerAccountCode = "";
        // Of the strings set from here down to NegHol, ten are Y/N flags with Enum and DisplayText
        // getters. BalanceDescription and InpAlignment have neither and are blanked only so they
        // are not null.
        PrtIfZero = "";
        MultHoliday = "";
        PrintBalance = "";
        BalanceDescription = "";
        InpAlignment = "";
        Retain = "";
        Taxable = "";
        Niable = "";
        Pensable = "";
        Sspable = "";
        Holable = "";
        NegHol = "";
        BaseForRate = "";
        PensionSchemeCode = "";
        // Both dates are set here because they are OperaRequired and have no non-default value
        // otherwise.
        RecordCreationDate = Now();
        // Taken from a second Now() call, so it may not equal the creation date exactly. The copy
        // request never overwrites either date afterwards.
        RecordLastModifiedDate = Now();
        // 1 reads back as RecordStatusTypes.Active.
        RecordStatus = 1;
            }

        /// <summary>
        /// Gives the record a fresh RecordId, overwriting any id it held; the copy helpers never
        /// copy RecordId.
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId is inherited from the base class. The context constructor calls this after
            // SetDefaultValues, and AsPayrollPaymentsDeductn asks the context factory for a record
            // with a new id.
            RecordId = NewId();
        }


        /// <summary>
        /// Fluent copy request: name the fields with WithFields or ExceptFields, then finish with
        /// Into for an existing record or AsPayrollPaymentsDeductn for a new one. The
        /// TemplateSalesAccount property is never read or written here.
        /// </summary>
        public class PayrollPaymentsDeductnCopyRecordRequest
        {

            /// <summary>
            /// The source record, held by reference. Into reads its values when Into is called, not
            /// when the request is made, so edits to the source after CopyRecord still reach the
            /// copy.
            /// </summary>
            private PayrollPaymentsDeductn ParentEntity { get; set; }
            private PayrollPaymentsDeductn TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty means no include filter, so every field passes this test. WithFields is the
            /// only method that fills it, and nothing empties it again.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Empty means nothing is excluded. Both lists start empty, so CopyRecord().Into(x)
            /// copies all 32 fields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A null entity is accepted here. It then throws a NullReferenceException when
            /// AsPayrollPaymentsDeductn reads its context, or when Into reads its first field; Into
            /// does not throw only if every field is excluded.
            /// </summary>
            public PayrollPaymentsDeductnCopyRecordRequest(PayrollPaymentsDeductn entity)
            {
                ParentEntity = entity;
            }

            public PayrollPaymentsDeductnCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole include list, so chained WithFields calls keep only
                // the last set. The required first argument means the list is never empty after
                // this call, so the empty-list "copy everything" rule no longer applies.
                // Duplicates are harmless because only Contains is checked.
                IncludedFields = fields.ToList();
                // The first argument is appended after the params array. Example: WithFields(Code,
                // Type, Code) yields [Type, Code, Code]; order and duplicates do not affect
                // Contains.
                IncludedFields.Add(field);
                // Returning the same request lets WithFields, ExceptFields and the finishing call
                // be chained in one expression.
                return this;
            }

            public PayrollPaymentsDeductnCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole exclude list; a later ExceptFields call discards
                // the fields named earlier. Exclusion wins over inclusion: a field named in both
                // lists is not copied.
                ExcludedFields = fields.ToList();
                // Example: ExceptFields(RecordStatus, Code) builds [Code, RecordStatus], so Into
                // then copies the other 30 fields.
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the chosen fields from ParentEntity onto the given record, overwriting
            /// whatever it held. RecordId, RecordCreationDate, RecordLastModifiedDate and the
            /// related collections are never copied, so the target keeps its own identity and audit
            /// dates.
            /// </summary>
            public void Into(PayrollPaymentsDeductn template)
            {
                // Each field is copied only when it is not excluded and either no include list was
                // given or the field is in it. With neither list set, all 32 fields are copied,
                // LastModified and RecordStatus among them.
                if (!ExcludedFields.Contains(Fields.Aeable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Aeable)))
                    template.Aeable = ParentEntity.Aeable;

                // Bool and decimal values are copied by value and strings are immutable, so the
                // source and target stay independent once the copy is done.
                if (!ExcludedFields.Contains(Fields.Attachable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Attachable)))
                    template.Attachable = ParentEntity.Attachable;

                // AttachOrderType is copied as the raw decimal. A value outside 0 to 11 that reads
                // as Unknown on the source reads as Unknown on the target too, and no Range check
                // runs here.
                if (!ExcludedFields.Contains(Fields.AttachOrderType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AttachOrderType)))
                    template.AttachOrderType = ParentEntity.AttachOrderType;

                // BalanceDescription is copied as text only. BalanceNumber and PrintBalance have
                // their own entries, so a filter can take the description without the number.
                if (!ExcludedFields.Contains(Fields.BalanceDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceDescription)))
                    template.BalanceDescription = ParentEntity.BalanceDescription;

                // BalanceNumber moves without its -99 to 999 Range check; validation, if run on
                // the target later, sees whatever the source held.
                if (!ExcludedFields.Contains(Fields.BalanceNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceNumber)))
                    template.BalanceNumber = ParentEntity.BalanceNumber;

                // BaseForRate and PercentageOnBase are separate entries, so a filter can copy one
                // without the other.
                if (!ExcludedFields.Contains(Fields.BaseForRate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BaseForRate)))
                    template.BaseForRate = ParentEntity.BaseForRate;

                if (!ExcludedFields.Contains(Fields.Class1aNiable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aNiable)))
                    template.Class1aNiable = ParentEntity.Class1aNiable;

                // Code is copied by default like every other column. Pass it to ExceptFields when
                // the target should keep its own code.
                if (!ExcludedFields.Contains(Fields.Code) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;

                if (!ExcludedFields.Contains(Fields.Description) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.FlexiblePension) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexiblePension)))
                    template.FlexiblePension = ParentEntity.FlexiblePension;

                if (!ExcludedFields.Contains(Fields.Holable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Holable)))
                    template.Holable = ParentEntity.Holable;

                if (!ExcludedFields.Contains(Fields.InpAlignment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InpAlignment)))
                    template.InpAlignment = ParentEntity.InpAlignment;

                // LastModified is the nullable wy_moddate column, not RecordLastModifiedDate. A
                // null on the source overwrites a value on the target.
                if (!ExcludedFields.Contains(Fields.LastModified) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastModified)))
                    template.LastModified = ParentEntity.LastModified;

                // Each of the ten Y/N flag strings has its own entry; copying MultHoliday does not
                // bring Holable or NegHol with it.
                if (!ExcludedFields.Contains(Fields.MultHoliday) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultHoliday)))
                    template.MultHoliday = ParentEntity.MultHoliday;

                if (!ExcludedFields.Contains(Fields.NegHol) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NegHol)))
                    template.NegHol = ParentEntity.NegHol;

                if (!ExcludedFields.Contains(Fields.Niable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Niable)))
                    template.Niable = ParentEntity.Niable;

                if (!ExcludedFields.Contains(Fields.NominalLedgerAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerAccountCode)))
                    template.NominalLedgerAccountCode = ParentEntity.NominalLedgerAccountCode;

                if (!ExcludedFields.Contains(Fields.NominalLedgerMaskFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerMaskFlag)))
                    template.NominalLedgerMaskFlag = ParentEntity.NominalLedgerMaskFlag;

                if (!ExcludedFields.Contains(Fields.Pensable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Pensable)))
                    template.Pensable = ParentEntity.Pensable;

                if (!ExcludedFields.Contains(Fields.PensionSchemeCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionSchemeCode)))
                    template.PensionSchemeCode = ParentEntity.PensionSchemeCode;

                // PercentageOnBase is copied without its Range check, so a value the Range would
                // reject, such as 100000000, arrives unchanged.
                if (!ExcludedFields.Contains(Fields.PercentageOnBase) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageOnBase)))
                    template.PercentageOnBase = ParentEntity.PercentageOnBase;

                if (!ExcludedFields.Contains(Fields.PrintBalance) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintBalance)))
                    template.PrintBalance = ParentEntity.PrintBalance;

                if (!ExcludedFields.Contains(Fields.PrtIfZero) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrtIfZero)))
                    template.PrtIfZero = ParentEntity.PrtIfZero;

                if (!ExcludedFields.Contains(Fields.PwxTimesheetsIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxTimesheetsIndicator)))
                    template.PwxTimesheetsIndicator = ParentEntity.PwxTimesheetsIndicator;

                // RecordStatus is the only audit column in the list. A source holding 3 gives the
                // target 3, which reads as Transaction even though the RecordStatusType setter
                // cannot write 3.
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Retain) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Retain)))
                    template.Retain = ParentEntity.Retain;

                // SalSac and SalSacType are separate entries, so including one without the other
                // can leave the target with a flag and a type taken from different records.
                if (!ExcludedFields.Contains(Fields.SalSac) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalSac)))
                    template.SalSac = ParentEntity.SalSac;

                // SalSacType arrives as the raw decimal; values outside 0 to 2 keep reading as
                // Unknown on the target.
                if (!ExcludedFields.Contains(Fields.SalSacType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalSacType)))
                    template.SalSacType = ParentEntity.SalSacType;

                if (!ExcludedFields.Contains(Fields.Sspable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sspable)))
                    template.Sspable = ParentEntity.Sspable;

                if (!ExcludedFields.Contains(Fields.Taxable) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Taxable)))
                    template.Taxable = ParentEntity.Taxable;

                // TrivCommType has no enum or display mapping, so the copied number is checked
                // only if validation runs on the target.
                if (!ExcludedFields.Contains(Fields.TrivCommType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrivCommType)))
                    template.TrivCommType = ParentEntity.TrivCommType;

                // Type is copied as the raw string, padding included, so "A " stays "A " and still
                // reads as Accumul through the trimming getters.
                if (!ExcludedFields.Contains(Fields.Type) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type)))
                    template.Type = ParentEntity.Type;
                            }

            /// <summary>
            /// Builds a fresh record and copies the chosen fields into it. With a context, the
            /// context factory is asked for a record with a new id and without defaults. Without a
            /// context, the plain constructor runs, so nothing is defaulted and no id is set.
            /// Uncopied string fields stay null in that case, and the Enum and DisplayText getters
            /// will then throw on Trim.
            /// </summary>
            public PayrollPaymentsDeductn AsPayrollPaymentsDeductn()
            {
                PayrollPaymentsDeductn newRecord;
                // ParentContext is cast to CompanyDatabase; a context of any other type makes this
                // cast throw.
                if (ParentEntity.ParentContext != null)
                    newRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollPaymentsDeductn(false, true);
                else
                    newRecord = new PayrollPaymentsDeductn();

                // The copy runs after the factory call, so copied values win over anything the
                // factory set.
                Into(newRecord);
                // Returned even if every field was filtered out; in that case it holds only what
                // the factory or the plain constructor gave it.
                return newRecord;
            }
        }

        /// <summary>
        /// Starts a fluent copy with this record as the source. Nothing is copied until Into or
        /// AsPayrollPaymentsDeductn runs.
        /// </summary>
        public PayrollPaymentsDeductnCopyRecordRequest CopyRecord()
        {
            // Each call makes a new request with its own empty lists, so filters set on one
            // request never carry over to another.
            return new PayrollPaymentsDeductnCopyRecordRequest(this);
        }


        /// <summary>
        /// One member per copyable column, used only to pick fields for CopyRecordRequest. A new
        /// mapped column is copied only once it has a member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
    /// <summary>
    /// Members take implicit values 0 to 31 in alphabetical order. Into tests list membership by
    /// member, so reordering them changes nothing there, though the number behind each member would
    /// change.
    /// </summary>
    Aeable,
    Attachable,
    AttachOrderType,
    BalanceDescription,
    BalanceNumber,
    BaseForRate,
    Class1aNiable,
    Code,
    Description,
    FlexiblePension,
    Holable,
    InpAlignment,
    /// <summary>
    /// LastModified names the wy_moddate column. The datemodified column behind
    /// RecordLastModifiedDate has no member and cannot be copied.
    /// </summary>
    LastModified,
    MultHoliday,
    NegHol,
    Niable,
    NominalLedgerAccountCode,
    NominalLedgerMaskFlag,
    Pensable,
    PensionSchemeCode,
    PercentageOnBase,
    PrintBalance,
    PrtIfZero,
    PwxTimesheetsIndicator,
    /// <summary>
    /// RecordStatus is the only member for the shared audit columns; datecreated and datemodified
    /// have none.
    /// </summary>
    RecordStatus,
    Retain,
    SalSac,
    SalSacType,
    Sspable,
    Taxable,
    TrivCommType,
    /// <summary>
    /// The trailing comma after Type is legal C# and adds no member.
    /// </summary>
    Type,
        }


        // =============================================================
        // FIELDS
        // =============================================================


        [Column("wy_cde"), Display(Name = ("Code"))]
        public virtual string Code { get; set; }
        /// <summary>
        /// Each underscore property keeps a raw column name as a compile-time error that points to
        /// the typed property. These are NotMapped, so they never read or write the column.
        /// </summary>
        [NotMapped, Obsolete("Use property 'Code' instead.", true)]
        public virtual string _wy_cde { get; set; }

        /// <summary>
        /// Description is plain text with no Range and no computed view; it appears in the debugger
        /// display beside Code.
        /// </summary>
        [Column("wy_desc"), Display(Name = ("Description"))]
        public virtual string Description { get; set; }
        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _wy_desc { get; set; }

        /// <summary>
        /// Holds a one-letter code, or blank, that TypeEnum and TypeDisplayText translate. Any
        /// value outside their table reads as Unknown and displays as "".
        /// </summary>
        [Column("wy_type"), Display(Name = ("Type"))]
        public virtual string Type { get; set; }
        [NotMapped, Obsolete("Use property 'Type' instead.", true)]
        public virtual string _wy_type { get; set; }
        /// <summary>
        /// NominalLedgerAccountCode carries no validation attribute here, so this class accepts any
        /// string for it.
        /// </summary>
        [Column("wy_nlcd"), Display(Name = ("NL Account"))]
        public virtual string NominalLedgerAccountCode { get; set; }
        [NotMapped, Obsolete("Use property 'NominalLedgerAccountCode' instead.", true)]
        public virtual string _wy_nlcd { get; set; }

        /// <summary>
        /// One of ten string flags that take blank, "N" or "Y". The same three-way mapping is
        /// repeated for each flag further down.
        /// </summary>
        [Column("wy_pzero"), Display(Name = ("Prt If Zero"))]
        public virtual string PrtIfZero { get; set; }
        [NotMapped, Obsolete("Use property 'PrtIfZero' instead.", true)]
        public virtual string _wy_pzero { get; set; }
        [Column("wy_mhol"), Display(Name = ("Mult. Holiday"))]
        public virtual string MultHoliday { get; set; }
        [NotMapped, Obsolete("Use property 'MultHoliday' instead.", true)]
        public virtual string _wy_mhol { get; set; }

        [Column("wy_pbal"), Display(Name = ("Print Balance"))]
        public virtual string PrintBalance { get; set; }
        [NotMapped, Obsolete("Use property 'PrintBalance' instead.", true)]
        public virtual string _wy_pbal { get; set; }

        /// <summary>
        /// BalanceDescription has no computed view, and this class does not tie it to PrintBalance
        /// or BalanceNumber.
        /// </summary>
        [Column("wy_baldes"), Display(Name = ("Bal. Description"))]
        public virtual string BalanceDescription { get; set; }
        [NotMapped, Obsolete("Use property 'BalanceDescription' instead.", true)]
        public virtual string _wy_baldes { get; set; }

        [Column("wy_algn"), Display(Name = ("Inp.Alignment"))]
        public virtual string InpAlignment { get; set; }
        [NotMapped, Obsolete("Use property 'InpAlignment' instead.", true)]
        public virtual string _wy_algn { get; set; }
        [Column("wy_retain"), Display(Name = ("Retain"))]
        public virtual string Retain { get; set; }
        [NotMapped, Obsolete("Use property 'Retain' instead.", true)]
        public virtual string _wy_retain { get; set; }
        /// <summary>
        /// Taxable, like Niable, Pensable, Sspable and Holable, is stored as text rather than bool,
        /// so a value other than blank, "N" or "Y" can be stored and then reads as Unknown.
        /// </summary>
        [Column("wy_taxable"), Display(Name = ("Taxable"))]
        public virtual string Taxable { get; set; }
        [NotMapped, Obsolete("Use property 'Taxable' instead.", true)]
        public virtual string _wy_taxable { get; set; }
        /// <summary>
        /// Niable and Class1aNiable are different columns: this one is a Y/N string with an enum
        /// view, while Class1aNiable is a bool with none.
        /// </summary>
        [Column("wy_niable"), Display(Name = ("NI'able"))]
        public virtual string Niable { get; set; }
        [NotMapped, Obsolete("Use property 'Niable' instead.", true)]
        public virtual string _wy_niable { get; set; }
        [Column("wy_penable"), Display(Name = ("Pens'able"))]
        public virtual string Pensable { get; set; }
        [NotMapped, Obsolete("Use property 'Pensable' instead.", true)]
        public virtual string _wy_penable { get; set; }
        [Column("wy_sspable"), Display(Name = ("SSP'able"))]
        public virtual string Sspable { get; set; }
        [NotMapped, Obsolete("Use property 'Sspable' instead.", true)]
        public virtual string _wy_sspable { get; set; }
        /// <summary>
        /// Holable is separate from MultHoliday and NegHol. Each has its own enum type, though all
        /// three use the same blank, "N" and "Y" codes.
        /// </summary>
        [Column("wy_holable"), Display(Name = ("Hol'able"))]
        public virtual string Holable { get; set; }
        [NotMapped, Obsolete("Use property 'Holable' instead.", true)]
        public virtual string _wy_holable { get; set; }

        /// <summary>
        /// Range is only checked by DataAnnotations validation; assignment itself accepts any
        /// decimal.
        /// </summary>
        [Column("wy_balno"), Display(Name = ("Bal.Number")), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BalanceNumber { get; set; }
        [NotMapped, Obsolete("Use property 'BalanceNumber' instead.", true)]
        public virtual decimal _wy_balno { get; set; }

        /// <summary>
        /// The only nullable column here. SetDefaultValues does not set it, so a new record leaves
        /// it null until something assigns it.
        /// </summary>
        [Column("wy_moddate"), Display(Name = ("Last Modified"))]
        public virtual DateTime? LastModified { get; set; }
        [NotMapped, Obsolete("Use property 'LastModified' instead.", true)]
        public virtual DateTime? _wy_moddate { get; set; }
        /// <summary>
        /// A bool column. SetDefaultValues leaves it false, as it does for all seven bool columns.
        /// </summary>
        [Column("wy_mask"), Display(Name = ("N/L mask flag"))]
        public virtual bool NominalLedgerMaskFlag { get; set; }
        [NotMapped, Obsolete("Use property 'NominalLedgerMaskFlag' instead.", true)]
        public virtual bool _wy_mask { get; set; }
        /// <summary>
        /// The property is NegHol but the column is wy_negbal; the name in the Column attribute,
        /// not the property name, is what the table holds.
        /// </summary>
        [Column("wy_negbal"), Display(Name = ("Neg. Hol"))]
        public virtual string NegHol { get; set; }
        [NotMapped, Obsolete("Use property 'NegHol' instead.", true)]
        public virtual string _wy_negbal { get; set; }
        [Column("wy_base"), Display(Name = ("Base for rate"))]
        public virtual string BaseForRate { get; set; }
        [NotMapped, Obsolete("Use property 'BaseForRate' instead.", true)]
        public virtual string _wy_base { get; set; }

        /// <summary>
        /// Validation range is -9999999 to 99999999, wider on the positive side.
        /// </summary>
        [Column("wy_perc"), Display(Name = ("% on base")), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PercentageOnBase { get; set; }
        [NotMapped, Obsolete("Use property 'PercentageOnBase' instead.", true)]
        public virtual decimal _wy_perc { get; set; }

        /// <summary>
        /// A string code with no computed view; this class does not check it against any other
        /// record.
        /// </summary>
        [Column("wy_pencd"), Display(Name = ("Pension Scheme Code"))]
        public virtual string PensionSchemeCode { get; set; }
        [NotMapped, Obsolete("Use property 'PensionSchemeCode' instead.", true)]
        public virtual string _wy_pencd { get; set; }
        /// <summary>
        /// Attachable is a plain flag with no link in code to AttachOrderType, so true with nonAO,
        /// or false with a non-zero type, are both accepted.
        /// </summary>
        [Column("wy_attchbl"), Display(Name = ("Attachable"))]
        public virtual bool Attachable { get; set; }
        [NotMapped, Obsolete("Use property 'Attachable' instead.", true)]
        public virtual bool _wy_attchbl { get; set; }

        /// <summary>
        /// The validation range allows -9 to 99, but only 0 to 11 map to a named
        /// AttachOrderTypeEnum value.
        /// </summary>
        [Column("wy_aotype"), Display(Name = ("Attach. Order Type")), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AttachOrderType { get; set; }
        [NotMapped, Obsolete("Use property 'AttachOrderType' instead.", true)]
        public virtual decimal _wy_aotype { get; set; }
        [Column("wy_aeable"), Display(Name = ("AE'able"))]
        public virtual bool Aeable { get; set; }
        [NotMapped, Obsolete("Use property 'Aeable' instead.", true)]
        public virtual bool _wy_aeable { get; set; }

        /// <summary>
        /// Validation allows -9 to 99; no enum or display mapping exists for this column.
        /// </summary>
        [Column("wy_trvtyp"), Display(Name = ("Triv. Comm. Type")), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TrivCommType { get; set; }
        [NotMapped, Obsolete("Use property 'TrivCommType' instead.", true)]
        public virtual decimal _wy_trvtyp { get; set; }
        /// <summary>
        /// SalSac is the bool flag, and SalSacType below holds the decimal kind. Nothing here keeps
        /// them in step: SalSac false with SalSacType 1 is stored as given.
        /// </summary>
        [Column("wy_salsac"), Display(Name = ("Sal. Sac."))]
        public virtual bool SalSac { get; set; }
        [NotMapped, Obsolete("Use property 'SalSac' instead.", true)]
        public virtual bool _wy_salsac { get; set; }

        /// <summary>
        /// Validation allows -9 to 99, but only 0, 1 and 2 have a named SalSacTypeEnum value.
        /// </summary>
        [Column("wy_salstyp"), Display(Name = ("Sal. Sac. Type")), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalSacType { get; set; }
        [NotMapped, Obsolete("Use property 'SalSacType' instead.", true)]
        public virtual decimal _wy_salstyp { get; set; }
        [Column("wy_pwxtsht"), Display(Name = ("PWX Timesheets indicator"))]
        public virtual bool PwxTimesheetsIndicator { get; set; }
        [NotMapped, Obsolete("Use property 'PwxTimesheetsIndicator' instead.", true)]
        public virtual bool _wy_pwxtsht { get; set; }
        [Column("wy_flexpen"), Display(Name = ("Flexible Pension"))]
        public virtual bool FlexiblePension { get; set; }
        [NotMapped, Obsolete("Use property 'FlexiblePension' instead.", true)]
        public virtual bool _wy_flexpen { get; set; }
        [Column("wy_c1aable"), Display(Name = ("Class 1A NI'able"))]
        public virtual bool Class1aNiable { get; set; }
        [NotMapped, Obsolete("Use property 'Class1aNiable' instead.", true)]
        public virtual bool _wy_c1aable { get; set; }

        /// <summary>
        /// RecordCreationDate and RecordLastModifiedDate are outside the Fields enum, so copying
        /// never changes them.
        /// </summary>
        [Column("datecreated"), Display(Name = ("Date created")), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Set only by SetDefaultValues in this class. Later edits do not update it here, and the
        /// copy request never touches it.
        /// </summary>
        [Column("datemodified"), Display(Name = ("Date modified")), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored status code: 1 active, 2 deleted, 3 transaction, as RecordStatusType reads it.
        /// </summary>
        [Column("state"), Display(Name = ("State")), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        // =============================================================
        // FIELDS USED FOR REFERENTIAL INTEGRITY
        // =============================================================


        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        /// <summary>
        /// None of the four collections is initialised by a constructor here or listed in the
        /// Fields enum, so copying leaves the target's collections as they were.
        /// </summary>
        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        [Display(Name = "Collection of Transaction Histories")]
        public virtual ICollection<PayrollTransactionHistory> PayrollTransactionHistories { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<PayrollTransaction> PayrollTransactions { get; set; }


        // =============================================================
        // COMPUTED RECORD STATUS PROPERTY
        // =============================================================

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Any stored value other than 1, 2 or 3 reads as UnknownType rather than throwing.
            get
            {
                // Local values for the stored codes. The setter below writes the same 1 and 2 as
                // literals, so both places must change together.
                short RecordStatusActive = 1;
                short RecordStatusDeleted = 2;
                short RecordStatusTransaction = 3;

                // Example: RecordStatus 0, as on a record built without defaults, falls past all
                // three tests and reads as UnknownType.
                if (this.RecordStatus == RecordStatusActive)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == RecordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == RecordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;

            }
            // Only Active and Deleted are written. Setting Transaction or UnknownType leaves
            // RecordStatus unchanged, so a set followed by a get can return a different value.
            set
            {
                // Example: setting Transaction on a record holding 1 leaves 1, so the getter still
                // reports Active.
                if (value == RecordStatusTypes.Active)
                    this.RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    this.RecordStatus = 2;
            }
        }

        // =============================================================
        // COMPUTED VALUE PROPERTIES
        // =============================================================

        // TYPE

        /// <summary>
        /// Computed Value relating to Type
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Type")]
        public PayrollPaymentsDeductnTypeEnums TypeEnum
        {
            // Type.Trim() runs again in each branch, so an unmatched code such as "Z" is trimmed
            // and compared 25 times before falling to Unknown. Branch order does not change the
            // result, because each letter appears once.
            get
            {
                // Trim means padded codes such as "A " still match. A null Type throws here, which
                // SetDefaultValues avoids for new records. Letters with no case, and lowercase
                // letters, read as Unknown.
                if (this.Type.Trim() == "")
                    return PayrollPaymentsDeductnTypeEnums.PaymentOrDeduction;
                else if (this.Type.Trim() == "A")
                    return PayrollPaymentsDeductnTypeEnums.Accumul;
                else if (this.Type.Trim() == "B")
                    return PayrollPaymentsDeductnTypeEnums.Benefit;
                else if (this.Type.Trim() == "C")
                    return PayrollPaymentsDeductnTypeEnums.Charity;
                else if (this.Type.Trim() == "D")
                    return PayrollPaymentsDeductnTypeEnums.OSPPBirth;
                else if (this.Type.Trim() == "E")
                    return PayrollPaymentsDeductnTypeEnums.OSPPAdopt;
                else if (this.Type.Trim() == "F")
                    return PayrollPaymentsDeductnTypeEnums.SAP;
                else if (this.Type.Trim() == "H")
                    return PayrollPaymentsDeductnTypeEnums.HolPay;
                else if (this.Type.Trim() == "I")
                    return PayrollPaymentsDeductnTypeEnums.CIHP;
                else if (this.Type.Trim() == "J")
                    return PayrollPaymentsDeductnTypeEnums.AsShppBr;
                else if (this.Type.Trim() == "K")
                    return PayrollPaymentsDeductnTypeEnums.AsShppAd;
                else if (this.Type.Trim() == "L")
                    return PayrollPaymentsDeductnTypeEnums.SLoan;
                else if (this.Type.Trim() == "M")
                    return PayrollPaymentsDeductnTypeEnums.SMP;
                else if (this.Type.Trim() == "N")
                    return PayrollPaymentsDeductnTypeEnums.NIAdjustment;
                else if (this.Type.Trim() == "O")
                    return PayrollPaymentsDeductnTypeEnums.AttOrd;
                else if (this.Type.Trim() == "P")
                    return PayrollPaymentsDeductnTypeEnums.Pension;
                else if (this.Type.Trim() == "R")
                    return PayrollPaymentsDeductnTypeEnums.Reducing;
                else if (this.Type.Trim() == "S")
                    return PayrollPaymentsDeductnTypeEnums.SSP;
                else if (this.Type.Trim() == "T")
                    return PayrollPaymentsDeductnTypeEnums.SMPTopup;
                else if (this.Type.Trim() == "V")
                    return PayrollPaymentsDeductnTypeEnums.EEsAvc;
                else if (this.Type.Trim() == "W")
                    return PayrollPaymentsDeductnTypeEnums.TaxCr;
                else if (this.Type.Trim() == "X")
                    return PayrollPaymentsDeductnTypeEnums.EErsPen;
                else if (this.Type.Trim() == "U")
                    return PayrollPaymentsDeductnTypeEnums.SPBP;
                else if (this.Type.Trim() == "G")
                    return PayrollPaymentsDeductnTypeEnums.PostGraduateLoan;
                else if (this.Type.Trim() == "Q")
                    return PayrollPaymentsDeductnTypeEnums.SNCP;
                else
                    return PayrollPaymentsDeductnTypeEnums.Unknown;
            }
            // Unknown has no case, so assigning it leaves Type as it was. Any change to the letter
            // codes must also be made in the getter and in TypeDisplayText.
            set
            {
                // A value with no case, whether Unknown or an out-of-range cast such as
                // (PayrollPaymentsDeductnTypeEnums)99, falls through and leaves Type unchanged.
                switch (value)
                {
                    // Writes "" rather than restoring padding: a stored "   " reads as
                    // PaymentOrDeduction and becomes "" once written back.
                    case PayrollPaymentsDeductnTypeEnums.PaymentOrDeduction:
                        this.Type = "";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.Accumul:
                        this.Type = "A";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.Benefit:
                        this.Type = "B";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.Charity:
                        this.Type = "C";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.OSPPBirth:
                        this.Type = "D";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.OSPPAdopt:
                        this.Type = "E";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SAP:
                        this.Type = "F";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.HolPay:
                        this.Type = "H";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.CIHP:
                        this.Type = "I";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.AsShppBr:
                        this.Type = "J";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.AsShppAd:
                        this.Type = "K";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SLoan:
                        this.Type = "L";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SMP:
                        this.Type = "M";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.NIAdjustment:
                        this.Type = "N";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.AttOrd:
                        this.Type = "O";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.Pension:
                        this.Type = "P";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.Reducing:
                        this.Type = "R";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SSP:
                        this.Type = "S";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SMPTopup:
                        this.Type = "T";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.EEsAvc:
                        this.Type = "V";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.TaxCr:
                        this.Type = "W";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.EErsPen:
                        this.Type = "X";
                        break;
                    // SPBP, PostGraduateLoan and SNCP use U, G and Q, which sit outside
                    // alphabetical order at the end of both the getter and this switch. Only the
                    // pairing of letter and member matters.
                    case PayrollPaymentsDeductnTypeEnums.SPBP:
                        this.Type = "U";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.PostGraduateLoan:
                        this.Type = "G";
                        break;
                    case PayrollPaymentsDeductnTypeEnums.SNCP:
                        this.Type = "Q";
                        break;
                }
            }
        }

        /// <summary>
        /// A read-only view of Type with no setter, so the text cannot be assigned back. Example:
        /// Type "L" gives "Student Loan", while TypeEnum gives SLoan.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                // Shares the letter table with TypeEnum. An unrecognised code gives "", not an
                // error, and a null Type throws.
                if (this.Type.Trim() == "")
                    return "Payment/Deduction";
                else if (this.Type.Trim() == "A")
                    return "Accumul.";
                else if (this.Type.Trim() == "B")
                    return "Benefit";
                else if (this.Type.Trim() == "C")
                    return "Charity";
                else if (this.Type.Trim() == "D")
                    return "OSPP Birth";
                else if (this.Type.Trim() == "E")
                    return "OSPP Adopt";
                else if (this.Type.Trim() == "F")
                    return "SAP";
                else if (this.Type.Trim() == "H")
                    return "Hol Pay";
                else if (this.Type.Trim() == "I")
                    return "CIHP";
                else if (this.Type.Trim() == "J")
                    return "AS/ShPP Br";
                else if (this.Type.Trim() == "K")
                    return "AS/ShPP Ad";
                else if (this.Type.Trim() == "L")
                    return "Student Loan";
                else if (this.Type.Trim() == "M")
                    return "SMP";
                else if (this.Type.Trim() == "N")
                    return "NI Adjustment";
                else if (this.Type.Trim() == "O")
                    return "Att.Ord.";
                else if (this.Type.Trim() == "P")
                    return "Pension";
                else if (this.Type.Trim() == "R")
                    return "Reducing";
                else if (this.Type.Trim() == "S")
                    return "SSP";
                else if (this.Type.Trim() == "T")
                    return "SMP TopUp";
                else if (this.Type.Trim() == "V")
                    return "E'es AVC";
                else if (this.Type.Trim() == "W")
                    return "Tax Cr.";
                else if (this.Type.Trim() == "X")
                    return "E'ers Pen";
                else if (this.Type.Trim() == "U")
                    return "SPBP";
                else if (this.Type.Trim() == "G")
                    return "Postgraduate Loan";
                else if (this.Type.Trim() == "Q")
                    return "SNCP";
                else
                    return "";
            }
        }

        // PRT IF ZERO

        /// <summary>
        /// Computed Value relating to Print If Zero
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Prt If Zero")]
        public PayrollPaymentsDeductnPrtIfZeroEnums PrtIfZeroEnum
        {
            get
            {
                // Blank and "N" are separate members: lowercase "no" stands for blank, uppercase
                // "No" for an explicit N. They stay distinct so a round trip through the enum
                // keeps the stored value. Any other text reads as Unknown, and a null value throws
                // on Trim.
                if (this.PrtIfZero.Trim() == "")
                    return PayrollPaymentsDeductnPrtIfZeroEnums.no;
                else if (this.PrtIfZero.Trim() == "N")
                    return PayrollPaymentsDeductnPrtIfZeroEnums.No;
                else if (this.PrtIfZero.Trim() == "Y")
                    return PayrollPaymentsDeductnPrtIfZeroEnums.Yes;
                else
                    return PayrollPaymentsDeductnPrtIfZeroEnums.Unknown;
            }
            set
            {
                // Each member writes back its own code, so "no" restores blank rather than "N".
                // Unknown has no case and leaves the field unchanged.
                switch (value)
                {
                    // Example: stored "N" reads as No and writes back "N", and stored "" reads as
                    // no and writes back "", so reading the enum and writing it back never turns a
                    // blank into "N".
                    case PayrollPaymentsDeductnPrtIfZeroEnums.No:
                        this.PrtIfZero = "N";
                        break;
                    case PayrollPaymentsDeductnPrtIfZeroEnums.Yes:
                        this.PrtIfZero = "Y";
                        break;
                    case PayrollPaymentsDeductnPrtIfZeroEnums.no:
                        this.PrtIfZero = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Blank and "N" both become "No" here, so this text cannot show which one is stored;
        /// PrtIfZeroEnum keeps them apart.
        /// </summary>
        [Computed]
        [Display(Name = "Prt If Zero")]
        public virtual string PrtIfZeroDisplayText
        {
            get
            {
                // Blank and "N" both show "No", so two different stored values look the same on
                // screen. An unrecognised code shows "".
                if (this.PrtIfZero.Trim() == "")
                    return "No";
                else if (this.PrtIfZero.Trim() == "N")
                    return "No";
                else if (this.PrtIfZero.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // MULT HOLIDAY

        /// <summary>
        /// Computed Value relating to Mult. Holiday
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Mult. Holiday")]
        public PayrollPaymentsDeductnMultHolidayEnums MultHolidayEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum: blank reads as "no", "N" as "No", "Y" as
                // "Yes", anything else as Unknown.
                if (this.MultHoliday.Trim() == "")
                    return PayrollPaymentsDeductnMultHolidayEnums.no;
                else if (this.MultHoliday.Trim() == "N")
                    return PayrollPaymentsDeductnMultHolidayEnums.No;
                else if (this.MultHoliday.Trim() == "Y")
                    return PayrollPaymentsDeductnMultHolidayEnums.Yes;
                else
                    return PayrollPaymentsDeductnMultHolidayEnums.Unknown;
            }
            // Same three cases as the PrtIfZeroEnum setter; Unknown leaves MultHoliday as stored.
            set
            {
                switch (value)
                {
                    // Example: a stored lowercase "y" reads as Unknown, and assigning Yes here
                    // replaces it with "Y".
                    case PayrollPaymentsDeductnMultHolidayEnums.No:
                        this.MultHoliday = "N";
                        break;
                    case PayrollPaymentsDeductnMultHolidayEnums.Yes:
                        this.MultHoliday = "Y";
                        break;
                    case PayrollPaymentsDeductnMultHolidayEnums.no:
                        this.MultHoliday = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Mult. Holiday")]
        public virtual string MultHolidayDisplayText
        {
            get
            {
                // Matching is case-sensitive after Trim, so " Y " shows "Yes" but "y" shows "".
                if (this.MultHoliday.Trim() == "")
                    return "No";
                else if (this.MultHoliday.Trim() == "N")
                    return "No";
                else if (this.MultHoliday.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // PRINT BALANCE

        /// <summary>
        /// Computed Value relating to Print Balance
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Print Balance")]
        public PayrollPaymentsDeductnPrintBalanceEnums PrintBalanceEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.PrintBalance.Trim() == "")
                    return PayrollPaymentsDeductnPrintBalanceEnums.no;
                else if (this.PrintBalance.Trim() == "N")
                    return PayrollPaymentsDeductnPrintBalanceEnums.No;
                else if (this.PrintBalance.Trim() == "Y")
                    return PayrollPaymentsDeductnPrintBalanceEnums.Yes;
                else
                    return PayrollPaymentsDeductnPrintBalanceEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    // Example: PrintBalanceEnum = No on a blank record stores "N".
                    // PrintBalanceEnum then reads No rather than no, while PrintBalanceDisplayText
                    // shows "No" either way.
                    case PayrollPaymentsDeductnPrintBalanceEnums.No:
                        this.PrintBalance = "N";
                        break;
                    case PayrollPaymentsDeductnPrintBalanceEnums.Yes:
                        this.PrintBalance = "Y";
                        break;
                    case PayrollPaymentsDeductnPrintBalanceEnums.no:
                        this.PrintBalance = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Print Balance")]
        public virtual string PrintBalanceDisplayText
        {
            get
            {
                if (this.PrintBalance.Trim() == "")
                    return "No";
                else if (this.PrintBalance.Trim() == "N")
                    return "No";
                else if (this.PrintBalance.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // RETAIN

        /// <summary>
        /// Computed Value relating to Retain
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Retain")]
        public PayrollPaymentsDeductnRetainEnums RetainEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Retain.Trim() == "")
                    return PayrollPaymentsDeductnRetainEnums.no;
                else if (this.Retain.Trim() == "N")
                    return PayrollPaymentsDeductnRetainEnums.No;
                else if (this.Retain.Trim() == "Y")
                    return PayrollPaymentsDeductnRetainEnums.Yes;
                else
                    return PayrollPaymentsDeductnRetainEnums.Unknown;
            }
            // Assigning back the value just read changes nothing for blank, "N" or "Y". For any
            // other stored text the getter gives Unknown, and the setter then keeps that text.
            set
            {
                switch (value)
                {
                    case PayrollPaymentsDeductnRetainEnums.No:
                        this.Retain = "N";
                        break;
                    case PayrollPaymentsDeductnRetainEnums.Yes:
                        this.Retain = "Y";
                        break;
                    case PayrollPaymentsDeductnRetainEnums.no:
                        this.Retain = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Retain")]
        public virtual string RetainDisplayText
        {
            get
            {
                if (this.Retain.Trim() == "")
                    return "No";
                else if (this.Retain.Trim() == "N")
                    return "No";
                else if (this.Retain.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // TAXABLE

        /// <summary>
        /// Computed Value relating to Taxable
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Taxable")]
        public PayrollPaymentsDeductnTaxableEnums TaxableEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Taxable.Trim() == "")
                    return PayrollPaymentsDeductnTaxableEnums.no;
                else if (this.Taxable.Trim() == "N")
                    return PayrollPaymentsDeductnTaxableEnums.No;
                else if (this.Taxable.Trim() == "Y")
                    return PayrollPaymentsDeductnTaxableEnums.Yes;
                else
                    return PayrollPaymentsDeductnTaxableEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    // Example: TaxableEnum = Yes stores "Y" with no padding, even if the column
                    // held " N" before.
                    case PayrollPaymentsDeductnTaxableEnums.No:
                        this.Taxable = "N";
                        break;
                    case PayrollPaymentsDeductnTaxableEnums.Yes:
                        this.Taxable = "Y";
                        break;
                    case PayrollPaymentsDeductnTaxableEnums.no:
                        this.Taxable = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Taxable")]
        public virtual string TaxableDisplayText
        {
            get
            {
                // A whitespace-only value trims to "" and shows "No", the same as a blank.
                if (this.Taxable.Trim() == "")
                    return "No";
                else if (this.Taxable.Trim() == "N")
                    return "No";
                else if (this.Taxable.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // NIABLE

        /// <summary>
        /// Computed Value relating to NI'able
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "NI'able")]
        public PayrollPaymentsDeductnNiableEnums NiableEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Niable.Trim() == "")
                    return PayrollPaymentsDeductnNiableEnums.no;
                else if (this.Niable.Trim() == "N")
                    return PayrollPaymentsDeductnNiableEnums.No;
                else if (this.Niable.Trim() == "Y")
                    return PayrollPaymentsDeductnNiableEnums.Yes;
                else
                    return PayrollPaymentsDeductnNiableEnums.Unknown;
            }
            // Same three cases as the PrtIfZeroEnum setter; Unknown leaves Niable unchanged.
            set
            {
                switch (value)
                {
                    case PayrollPaymentsDeductnNiableEnums.No:
                        this.Niable = "N";
                        break;
                    case PayrollPaymentsDeductnNiableEnums.Yes:
                        this.Niable = "Y";
                        break;
                    case PayrollPaymentsDeductnNiableEnums.no:
                        this.Niable = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "NI'able")]
        public virtual string NiableDisplayText
        {
            get
            {
                if (this.Niable.Trim() == "")
                    return "No";
                else if (this.Niable.Trim() == "N")
                    return "No";
                else if (this.Niable.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // PENSABLE

        /// <summary>
        /// Computed Value relating to Pens'able
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Pens'able")]
        public PayrollPaymentsDeductnPensableEnums PensableEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Pensable.Trim() == "")
                    return PayrollPaymentsDeductnPensableEnums.no;
                else if (this.Pensable.Trim() == "N")
                    return PayrollPaymentsDeductnPensableEnums.No;
                else if (this.Pensable.Trim() == "Y")
                    return PayrollPaymentsDeductnPensableEnums.Yes;
                else
                    return PayrollPaymentsDeductnPensableEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case PayrollPaymentsDeductnPensableEnums.No:
                        this.Pensable = "N";
                        break;
                    case PayrollPaymentsDeductnPensableEnums.Yes:
                        this.Pensable = "Y";
                        break;
                    case PayrollPaymentsDeductnPensableEnums.no:
                        this.Pensable = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Pens'able")]
        public virtual string PensableDisplayText
        {
            get
            {
                if (this.Pensable.Trim() == "")
                    return "No";
                else if (this.Pensable.Trim() == "N")
                    return "No";
                else if (this.Pensable.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // SSPABLE

        /// <summary>
        /// Computed Value relating to SSP'able
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "SSP'able")]
        public PayrollPaymentsDeductnSspableEnums SspableEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Sspable.Trim() == "")
                    return PayrollPaymentsDeductnSspableEnums.no;
                else if (this.Sspable.Trim() == "N")
                    return PayrollPaymentsDeductnSspableEnums.No;
                else if (this.Sspable.Trim() == "Y")
                    return PayrollPaymentsDeductnSspableEnums.Yes;
                else
                    return PayrollPaymentsDeductnSspableEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case PayrollPaymentsDeductnSspableEnums.No:
                        this.Sspable = "N";
                        break;
                    case PayrollPaymentsDeductnSspableEnums.Yes:
                        this.Sspable = "Y";
                        break;
                    case PayrollPaymentsDeductnSspableEnums.no:
                        this.Sspable = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "SSP'able")]
        public virtual string SspableDisplayText
        {
            get
            {
                if (this.Sspable.Trim() == "")
                    return "No";
                else if (this.Sspable.Trim() == "N")
                    return "No";
                else if (this.Sspable.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // HOLABLE

        /// <summary>
        /// Computed Value relating to Hol'able
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Hol'able")]
        public PayrollPaymentsDeductnHolableEnums HolableEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum.
                if (this.Holable.Trim() == "")
                    return PayrollPaymentsDeductnHolableEnums.no;
                else if (this.Holable.Trim() == "N")
                    return PayrollPaymentsDeductnHolableEnums.No;
                else if (this.Holable.Trim() == "Y")
                    return PayrollPaymentsDeductnHolableEnums.Yes;
                else
                    return PayrollPaymentsDeductnHolableEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    // Example: HolableEnum = no on a record holding "Y" stores "", which
                    // HolableDisplayText then shows as "No".
                    case PayrollPaymentsDeductnHolableEnums.No:
                        this.Holable = "N";
                        break;
                    case PayrollPaymentsDeductnHolableEnums.Yes:
                        this.Holable = "Y";
                        break;
                    case PayrollPaymentsDeductnHolableEnums.no:
                        this.Holable = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Hol'able")]
        public virtual string HolableDisplayText
        {
            get
            {
                if (this.Holable.Trim() == "")
                    return "No";
                else if (this.Holable.Trim() == "N")
                    return "No";
                else if (this.Holable.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // NEG HOL

        /// <summary>
        /// Computed Value relating to Neg. Hol
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Neg. Hol")]
        public PayrollPaymentsDeductnNegHolEnums NegHolEnum
        {
            get
            {
                // Same blank/N/Y scheme as PrtIfZeroEnum. The property reads the wy_negbal column.
                if (this.NegHol.Trim() == "")
                    return PayrollPaymentsDeductnNegHolEnums.no;
                else if (this.NegHol.Trim() == "N")
                    return PayrollPaymentsDeductnNegHolEnums.No;
                else if (this.NegHol.Trim() == "Y")
                    return PayrollPaymentsDeductnNegHolEnums.Yes;
                else
                    return PayrollPaymentsDeductnNegHolEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    // Only these three members write to the wy_negbal column through this
                    // property; NegHolDisplayText reads the same stored value.
                    case PayrollPaymentsDeductnNegHolEnums.No:
                        this.NegHol = "N";
                        break;
                    case PayrollPaymentsDeductnNegHolEnums.Yes:
                        this.NegHol = "Y";
                        break;
                    case PayrollPaymentsDeductnNegHolEnums.no:
                        this.NegHol = "";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Neg. Hol")]
        public virtual string NegHolDisplayText
        {
            get
            {
                if (this.NegHol.Trim() == "")
                    return "No";
                else if (this.NegHol.Trim() == "N")
                    return "No";
                else if (this.NegHol.Trim() == "Y")
                    return "Yes";
                else
                    return "";
            }
        }

        // ATTACH_ORDER_TYPE

        /// <summary>
        /// Computed Value relating to Attach. Order Type
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Attach. Order Type")]
        public PayrollPaymentsDeductnAttachOrderTypeEnums AttachOrderTypeEnum
        {
            get
            {
                // Only the whole numbers 0 to 11 match. A fractional value such as 1.5, or a
                // negative one the range allows, reads as Unknown.
                if (this.AttachOrderType == 0)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.nonAO;
                else if (this.AttachOrderType == 1)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.PriorityAEO;
                else if (this.AttachOrderType == 2)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.NonPriorityAEO;
                else if (this.AttachOrderType == 3)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.DEO;
                else if (this.AttachOrderType == 4)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.CCAEO;
                else if (this.AttachOrderType == 5)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.CTAEO;
                else if (this.AttachOrderType == 6)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.EA;
                else if (this.AttachOrderType == 7)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.CMA;
                else if (this.AttachOrderType == 8)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.AdminFee;
                else if (this.AttachOrderType == 9)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.MCF;
                else if (this.AttachOrderType == 10)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.DEATable;
                else if (this.AttachOrderType == 11)
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.DEAFixed;
                else
                    return PayrollPaymentsDeductnAttachOrderTypeEnums.Unknown;
            }
            set
            {
                // Unknown has no case and leaves AttachOrderType unchanged.
                switch (value)
                {
                    // Each member writes a whole decimal. Decimal equality ignores scale, so a
                    // stored 3.00 still reads back as DEO in the getter.
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.nonAO:
                        this.AttachOrderType = 0;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.PriorityAEO:
                        this.AttachOrderType = 1;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.NonPriorityAEO:
                        this.AttachOrderType = 2;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.DEO:
                        this.AttachOrderType = 3;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.CCAEO:
                        this.AttachOrderType = 4;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.CTAEO:
                        this.AttachOrderType = 5;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.EA:
                        this.AttachOrderType = 6;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.CMA:
                        this.AttachOrderType = 7;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.AdminFee:
                        this.AttachOrderType = 8;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.MCF:
                        this.AttachOrderType = 9;
                        break;
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.DEATable:
                        this.AttachOrderType = 10;
                        break;
                    // DEAFixed, 11, is the top of the table. The Range attribute allows up to 99,
                    // so 12 to 99 pass validation yet read as Unknown.
                    case PayrollPaymentsDeductnAttachOrderTypeEnums.DEAFixed:
                        this.AttachOrderType = 11;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for AttachOrderType; assign AttachOrderType or AttachOrderTypeEnum to
        /// change it. Example: a stored 8 shows "Admin Fee".
        /// </summary>
        [Computed]
        [Display(Name = "Attach. Order Type")]
        public virtual string AttachOrderTypeDisplayText
        {
            get
            {
                // Uses the same 0 to 11 table as AttachOrderTypeEnum. Any other value shows "".
                if (this.AttachOrderType == 0)
                    return "non-AO";
                else if (this.AttachOrderType == 1)
                    return "Priority AEO";
                else if (this.AttachOrderType == 2)
                    return "Non-Priority AEO";
                else if (this.AttachOrderType == 3)
                    return "DEO";
                else if (this.AttachOrderType == 4)
                    return "CCAEO";
                else if (this.AttachOrderType == 5)
                    return "CTAEO";
                else if (this.AttachOrderType == 6)
                    return "EA";
                else if (this.AttachOrderType == 7)
                    return "CMA";
                else if (this.AttachOrderType == 8)
                    return "Admin Fee";
                else if (this.AttachOrderType == 9)
                    return "MCF";
                else if (this.AttachOrderType == 10)
                    return "DEA Table";
                else if (this.AttachOrderType == 11)
                    return "DEA Fixed";
                else
                    return "";
            }
        }

        // SAL_SAC_TYPE

        /// <summary>
        /// Computed Value relating to Sal. Sac. Type
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Sal. Sac. Type")]
        public PayrollPaymentsDeductnSalSacTypeEnums SalSacTypeEnum
        {
            get
            {
                // Only 0, 1 and 2 match; any other value reads as Unknown.
                if (this.SalSacType == 0)
                    return PayrollPaymentsDeductnSalSacTypeEnums.NotSalSac;
                else if (this.SalSacType == 1)
                    return PayrollPaymentsDeductnSalSacTypeEnums.Pension;
                else if (this.SalSacType == 2)
                    return PayrollPaymentsDeductnSalSacTypeEnums.Other;
                else
                    return PayrollPaymentsDeductnSalSacTypeEnums.Unknown;
            }
            set
            {
                // Unknown has no case and leaves SalSacType unchanged.
                switch (value)
                {
                    // Example: SalSacTypeEnum = Pension stores 1, and SalSacTypeDisplayText then
                    // shows "Pension", the same text TypeDisplayText gives for Type "P", though
                    // the two columns are separate.
                    case PayrollPaymentsDeductnSalSacTypeEnums.NotSalSac:
                        this.SalSacType = 0;
                        break;
                    case PayrollPaymentsDeductnSalSacTypeEnums.Pension:
                        this.SalSacType = 1;
                        break;
                    // Other, 2, is the highest value with a name; 3 to 99 pass the Range yet read
                    // as Unknown.
                    case PayrollPaymentsDeductnSalSacTypeEnums.Other:
                        this.SalSacType = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Example: a stored -1, inside the -9 to 99 Range, shows "" here and reads as Unknown in
        /// SalSacTypeEnum.
        /// </summary>
        [Computed]
        [Display(Name = "Sal. Sac. Type")]
        public virtual string SalSacTypeDisplayText
        {
            get
            {
                // Uses the same 0 to 2 table as SalSacTypeEnum. Any other value shows "".
                if (this.SalSacType == 0)
                    return "Not sal. sac.";
                else if (this.SalSacType == 1)
                    return "Pension";
                else if (this.SalSacType == 2)
                    return "Other";
                else
                    return "";
            }
        }

    } // END Class : PayrollPaymentsDeductn

} // END Namespace : Pegasus.Opera3SE.Data.OperaORM.Company.Models
