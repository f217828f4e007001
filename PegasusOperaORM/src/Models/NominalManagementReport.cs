/*
 * Maps one row of the nmrep table to a class made of string flag columns, two audit dates and a
 * small status code. Build records through the constructor that takes flags, so that
 * SetDefaultValues replaces null strings with empty ones and stamps dates and status, and
 * SetNewRecordId assigns an id. The parameterless constructor leaves every string null. CopyRecord
 * starts a fluent request: WithFields and ExceptFields narrow which columns listed in Fields get
 * copied, then Into writes them onto an existing record, or AsNominalManagementReport builds a
 * fresh one. Computed properties turn the single-letter Y/N columns and the status code into enums
 * and display text, and back.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Opera 3 Nominal Management Report Table
    /// </summary>
    [Table("nmrep")]
    [DebuggerDisplay("NominalManagementReport [Code={Code}, Description={Description}]")]
    public class NominalManagementReport : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name; it must stay equal to the Table attribute and to
        /// GetDatabaseTableName, which all say nmrep.
        /// </summary>
        public override string GetTableName() { return "nmrep"; }

        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName() { return "nmrep"; }

        //  Note: Record creator MUST be used as it sets some default values
        public NominalManagementReport() { }

        /// <summary>
        /// The context is stored before either step runs. Defaults are applied before the id, so
        /// SetDefaultValues never overwrites a RecordId that was just assigned. Passing false for
        /// both leaves the strings null and RecordStatus at 0, the same state the parameterless
        /// constructor gives.
        /// </summary>
        public NominalManagementReport(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // Skipping this leaves every string property null. The enum and display-text getters
            // below call Trim on those strings, so reading them would then throw.
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty value rather than null, and sets status 1, which
        /// RecordStatusType reads as Active. RecordId is not touched here; it is assigned
        /// separately by SetNewRecordId.
        /// </summary>
        public void SetDefaultValues()
        {
            Code = "";
            Description = "";
            Report = "";
            SControl = "";
            ForeignControl = "";
            Rounded = "";
            Details = "";
            Blank = "";
            ShowPrevious = "";
            ShowBudget = "";
            ShowBudgVariance = "";
            ShowBudgVarncePercentage = "";
            ShowPeriodAndYearToDate = "";
            WildCard3 = "";
            WildCard4 = "";
            WildCard5 = "";
            WildCard6 = "";
            WildCard7 = "";
            WildCard8 = "";
            WildCard9 = "";
            ReportFont = "";
            CalculateVariances = "";
            // The two dates come from separate calls to Now() in the base class, so a new record
            // starts with creation and modification stamped together.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 matches the Active constant in RecordStatusType, replacing the property
            // initializer's 0, which would read back as UnknownType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Takes the id from the base class's NewId and overwrites any id already held, so calling
        /// it on a loaded record gives that object a different identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy with this record as the source. Nothing is copied until Into or
        /// AsNominalManagementReport is called on the returned request.
        /// </summary>
        public NominalManagementReportCopyRecordRequest CopyRecord()
        {
            return new NominalManagementReportCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copy request. Its two lists decide, per column, whether Into copies it. With both
        /// lists empty, every column named in Fields is copied.
        /// </summary>
        public class NominalManagementReportCopyRecordRequest
        {
            private NominalManagementReport ParentEntity { get; set; }
            private NominalManagementReport TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no inclusion filter rather than copy nothing; Into tests Count
            /// == 0 for exactly that.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalManagementReportCopyRecordRequest(NominalManagementReport entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The first argument makes at least one field required. The list is replaced rather
            /// than extended, so WithFields(Code).WithFields(Description) ends up including only
            /// Description. The required field is appended after the params ones, which changes
            /// nothing because only membership is tested.
            /// </summary>
            public NominalManagementReportCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule as WithFields. ExceptFields(Code).ExceptFields(Report)
            /// excludes only Report.
            /// </summary>
            public NominalManagementReportCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each column is copied when it is not excluded and either no inclusion list was given
            /// or the column is in it, so exclusion wins. Example: WithFields(Code,
            /// Description).ExceptFields(Code) copies only Description. RecordId and the two dates
            /// have no Fields member, so they are never copied and the target keeps its own.
            /// Columns that are not copied keep whatever value the target already had.
            /// </summary>
            public void Into(NominalManagementReport template)
            {
                // The same include/exclude test repeats for each of the 23 Fields members. A new
                // column needs both a Fields entry and a matching block here, or it will never be
                // copied.
                if (!ExcludedFields.Contains(Fields.Blank) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Blank)))
                    template.Blank = ParentEntity.Blank;
                if (!ExcludedFields.Contains(Fields.CalculateVariances) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalculateVariances)))
                    template.CalculateVariances = ParentEntity.CalculateVariances;
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Details) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Details)))
                    template.Details = ParentEntity.Details;
                if (!ExcludedFields.Contains(Fields.ForeignControl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignControl)))
                    template.ForeignControl = ParentEntity.ForeignControl;
                // RecordStatus is copied like any other column, so copying a deleted record
                // (status 2) gives the target status 2 as well unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Report) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Report)))
                    template.Report = ParentEntity.Report;
                if (!ExcludedFields.Contains(Fields.ReportFont) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportFont)))
                    template.ReportFont = ParentEntity.ReportFont;
                if (!ExcludedFields.Contains(Fields.Rounded) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rounded)))
                    template.Rounded = ParentEntity.Rounded;
                if (!ExcludedFields.Contains(Fields.SControl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SControl)))
                    template.SControl = ParentEntity.SControl;
                if (!ExcludedFields.Contains(Fields.ShowBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowBudget)))
                    template.ShowBudget = ParentEntity.ShowBudget;
                if (!ExcludedFields.Contains(Fields.ShowBudgVariance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowBudgVariance)))
                    template.ShowBudgVariance = ParentEntity.ShowBudgVariance;
                if (!ExcludedFields.Contains(Fields.ShowBudgVarncePercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowBudgVarncePercentage)))
                    template.ShowBudgVarncePercentage = ParentEntity.ShowBudgVarncePercentage;
                if (!ExcludedFields.Contains(Fields.ShowPeriodAndYearToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowPeriodAndYearToDate)))
                    template.ShowPeriodAndYearToDate = ParentEntity.ShowPeriodAndYearToDate;
                if (!ExcludedFields.Contains(Fields.ShowPrevious) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowPrevious)))
                    template.ShowPrevious = ParentEntity.ShowPrevious;
                if (!ExcludedFields.Contains(Fields.WildCard3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard3)))
                    template.WildCard3 = ParentEntity.WildCard3;
                if (!ExcludedFields.Contains(Fields.WildCard4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard4)))
                    template.WildCard4 = ParentEntity.WildCard4;
                if (!ExcludedFields.Contains(Fields.WildCard5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard5)))
                    template.WildCard5 = ParentEntity.WildCard5;
                if (!ExcludedFields.Contains(Fields.WildCard6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard6)))
                    template.WildCard6 = ParentEntity.WildCard6;
                if (!ExcludedFields.Contains(Fields.WildCard7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard7)))
                    template.WildCard7 = ParentEntity.WildCard7;
                if (!ExcludedFields.Contains(Fields.WildCard8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard8)))
                    template.WildCard8 = ParentEntity.WildCard8;
                if (!ExcludedFields.Contains(Fields.WildCard9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WildCard9)))
                    template.WildCard9 = ParentEntity.WildCard9;
            }

            /// <summary>
            /// Builds the target and then fills it through Into, so the same include/exclude rules
            /// apply to a fresh record.
            /// </summary>
            public NominalManagementReport AsNominalManagementReport()
            {
                NominalManagementReport template;

                // When the source is attached to a context, the new record comes from that
                // context, passing false and true. Otherwise a bare instance is made, whose
                // columns that are left out of the copy stay null and whose RecordStatus stays 0.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalManagementReport(false, true);
                else
                    template = new NominalManagementReport();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Names the columns the copy request can select. Its members cover exactly the columns
        /// Into copies, and leave out RecordId, RecordCreationDate and RecordLastModifiedDate.
        /// </summary>
        public enum Fields
        {
            Blank,
            CalculateVariances,
            Code,
            Description,
            Details,
            ForeignControl,
            RecordStatus,
            Report,
            ReportFont,
            Rounded,
            SControl,
            ShowBudget,
            ShowBudgVariance,
            ShowBudgVarncePercentage,
            ShowPeriodAndYearToDate,
            ShowPrevious,
            WildCard3,
            WildCard4,
            WildCard5,
            WildCard6,
            WildCard7,
            WildCard8,
            WildCard9,
        }

        #region Model properties

        /// <summary>
        /// Mapped to nm_code and marked required with a text data type, as Description is.
        /// SetDefaultValues sets it to an empty string.
        /// </summary>
        [Column("nm_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Code { get; set; } = default!;
        /// <summary>
        /// Every underscore property like this one is NotMapped, so it is never read from or
        /// written to the table. Its Obsolete attribute has the error flag set, so any code that
        /// references it fails to compile and must use the named property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual String _nm_code { get; set; } = default!;

        [Column("nm_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Description { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _nm_desc { get; set; } = default!;

        [Column("nm_report")]
        [Display(Name = "Report")]
        public virtual String Report { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'Report' instead.", true)]
        public virtual String _nm_report { get; set; } = default!;

        /// <summary>
        /// S.Control and F.Control are stored as plain strings. Nothing in this class reads or
        /// changes them apart from defaults and copying.
        /// </summary>
        [Column("nm_scntr")]
        [Display(Name = "S.Control")]
        public virtual String SControl { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'SControl' instead.", true)]
        public virtual String _nm_scntr { get; set; } = default!;

        [Column("nm_fcntr")]
        [Display(Name = "F.Control")]
        public virtual String ForeignControl { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ForeignControl' instead.", true)]
        public virtual String _nm_fcntr { get; set; } = default!;

        [Column("nm_rounded")]
        [Display(Name = "Rounded")]
        public virtual String Rounded { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'Rounded' instead.", true)]
        public virtual String _nm_rounded { get; set; } = default!;

        [Column("nm_details")]
        [Display(Name = "Details")]
        public virtual String Details { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'Details' instead.", true)]
        public virtual String _nm_details { get; set; } = default!;

        [Column("nm_blank")]
        [Display(Name = "Blank")]
        public virtual String Blank { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'Blank' instead.", true)]
        public virtual String _nm_blank { get; set; } = default!;

        /// <summary>
        /// ShowPrevious and the next four flag columns, together with CalculateVariances, hold "Y",
        /// "N" or blank, as read by the computed Enum and DisplayText properties further down.
        /// </summary>
        [Column("nm_prev")]
        [Display(Name = "Show Previous")]
        public virtual String ShowPrevious { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ShowPrevious' instead.", true)]
        public virtual String _nm_prev { get; set; } = default!;

        [Column("nm_budget")]
        [Display(Name = "Show Budget")]
        public virtual String ShowBudget { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ShowBudget' instead.", true)]
        public virtual String _nm_budget { get; set; } = default!;

        [Column("nm_var")]
        [Display(Name = "Show Budg. Variance")]
        public virtual String ShowBudgVariance { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ShowBudgVariance' instead.", true)]
        public virtual String _nm_var { get; set; } = default!;

        [Column("nm_varpct")]
        [Display(Name = "Show Budg. Varnce %")]
        public virtual String ShowBudgVarncePercentage { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ShowBudgVarncePercentage' instead.", true)]
        public virtual String _nm_varpct { get; set; } = default!;

        [Column("nm_per_yr")]
        [Display(Name = "Show Period & YTD")]
        public virtual String ShowPeriodAndYearToDate { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ShowPeriodAndYearToDate' instead.", true)]
        public virtual String _nm_per_yr { get; set; } = default!;

        /// <summary>
        /// The wildcard columns 3 to 9 are plain strings with no computed views; they only receive
        /// empty defaults and take part in copying.
        /// </summary>
        [Column("nm_wild3")]
        [Display(Name = "Wild Card 3")]
        public virtual String WildCard3 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard3' instead.", true)]
        public virtual String _nm_wild3 { get; set; } = default!;

        [Column("nm_wild4")]
        [Display(Name = "Wild Card 4")]
        public virtual String WildCard4 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard4' instead.", true)]
        public virtual String _nm_wild4 { get; set; } = default!;

        [Column("nm_wild5")]
        [Display(Name = "Wild Card 5")]
        public virtual String WildCard5 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard5' instead.", true)]
        public virtual String _nm_wild5 { get; set; } = default!;

        [Column("nm_wild6")]
        [Display(Name = "Wild Card 6")]
        public virtual String WildCard6 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard6' instead.", true)]
        public virtual String _nm_wild6 { get; set; } = default!;

        [Column("nm_wild7")]
        [Display(Name = "Wild Card 7")]
        public virtual String WildCard7 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard7' instead.", true)]
        public virtual String _nm_wild7 { get; set; } = default!;

        [Column("nm_wild8")]
        [Display(Name = "Wild Card 8")]
        public virtual String WildCard8 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard8' instead.", true)]
        public virtual String _nm_wild8 { get; set; } = default!;

        [Column("nm_wild9")]
        [Display(Name = "Wild Card 9")]
        public virtual String WildCard9 { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'WildCard9' instead.", true)]
        public virtual String _nm_wild9 { get; set; } = default!;

        [Column("nm_font")]
        [Display(Name = "Report Font")]
        public virtual String ReportFont { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'ReportFont' instead.", true)]
        public virtual String _nm_font { get; set; } = default!;

        [Column("nm_calvar")]
        [Display(Name = "Calculate Variances")]
        public virtual String CalculateVariances { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'CalculateVariances' instead.", true)]
        public virtual String _nm_calvar { get; set; } = default!;

        /// <summary>
        /// Required date column, set by SetDefaultValues but not by Into, so a copy keeps the
        /// target's own creation date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; } = default!;

        /// <summary>
        /// Set only in SetDefaultValues here; nothing in this class updates it when other columns
        /// change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } = default!;
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; } = default!;

        /// <summary>
        /// Raw status code behind RecordStatusType. The initializer's 0 matches none of the known
        /// codes, so until SetDefaultValues or a load sets it, RecordStatusType reads UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; } = 0;

        /// <summary>
        /// Indicates whether record is Active (1), Deleted (2) or Transaction (3)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; } = default!;

        #endregion

        #region [ Computed Properties ]

        /// <summary>
        /// Enum view of RecordStatus. It is NotMapped, so it is never stored; only the underlying
        /// code is.
        /// </summary>
        [Computed]

        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short Active = 1;
                const short Deleted = 2;
                const short Transaction = 3;  //  Only ever seen in Opera 3 client, never used in Opera 3 Server.

                // Any code other than 1, 2 or 3, including the initial 0, maps to UnknownType
                // instead of throwing.
                if (RecordStatus == Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) can be written. Assigning Transaction or
                // UnknownType matches no case and leaves RecordStatus unchanged, so the getter may
                // return something other than what was just set.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Enum view of ShowPrevious. Blank maps to the lower-case member no and "N" to No, so the
        /// two stay distinct even though both display as "No".
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Show Previous")]
        public NominalManagementReportShowPreviousEnums ShowPreviousEnum
        {
            get
            {
                // The value is trimmed before comparing, so " Y " reads as Yes. Comparison is
                // case-sensitive, so "y" gives Unknown. A null ShowPrevious, possible after the
                // parameterless constructor, throws here.
                if (ShowPrevious.Trim() == "") return NominalManagementReportShowPreviousEnums.no;
                else if (ShowPrevious.Trim() == "N") return NominalManagementReportShowPreviousEnums.No;
                else if (ShowPrevious.Trim() == "Y") return NominalManagementReportShowPreviousEnums.Yes;
                else return NominalManagementReportShowPreviousEnums.Unknown;
            }
            set
            {
                // Setting no writes an empty string and No writes "N", so reading back returns the
                // same member. Unknown has no case and leaves the stored value untouched.
                switch (value)
                {
                    case NominalManagementReportShowPreviousEnums.No:
                        ShowPrevious = "N";
                        break;
                    case NominalManagementReportShowPreviousEnums.Yes:
                        ShowPrevious = "Y";
                        break;
                    case NominalManagementReportShowPreviousEnums.no:
                        ShowPrevious = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label. Blank and "N" both give "No", "Y" gives "Yes", and any other stored
        /// value gives an empty string rather than an error.
        /// </summary>
        [Computed]
        
        [Display(Name = "Show Previous")]
        public virtual String ShowPreviousDisplayText
        {
            get
            {
                if (ShowPrevious.Trim() == "") return "No";
                else if (ShowPrevious.Trim() == "N") return "No";
                else if (ShowPrevious.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Enum view of ShowBudget, following the same blank/N/Y mapping as ShowPreviousEnum.
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Show Budget")]
        public NominalManagementReportShowBudgetEnums ShowBudgetEnum
        {
            get
            {
                // Trimmed, case-sensitive compare: "N" gives No, "" gives no, "x" gives Unknown. A
                // null value throws.
                if (ShowBudget.Trim() == "") return NominalManagementReportShowBudgetEnums.no;
                else if (ShowBudget.Trim() == "N") return NominalManagementReportShowBudgetEnums.No;
                else if (ShowBudget.Trim() == "Y") return NominalManagementReportShowBudgetEnums.Yes;
                else return NominalManagementReportShowBudgetEnums.Unknown;
            }
            set
            {
                // Unknown is not handled, so assigning it keeps the current ShowBudget value.
                switch (value)
                {
                    case NominalManagementReportShowBudgetEnums.No:
                        ShowBudget = "N";
                        break;
                    case NominalManagementReportShowBudgetEnums.Yes:
                        ShowBudget = "Y";
                        break;
                    case NominalManagementReportShowBudgetEnums.no:
                        ShowBudget = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Label for ShowBudget. Blank and "N" collapse to "No"; an unrecognised value shows as an
        /// empty string.
        /// </summary>
        [Computed]
        
        [Display(Name = "Show Budget")]
        public virtual String ShowBudgetDisplayText
        {
            get
            {
                if (ShowBudget.Trim() == "") return "No";
                else if (ShowBudget.Trim() == "N") return "No";
                else if (ShowBudget.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Enum view of ShowBudgVariance with the same blank/N/Y mapping. The setter ignores
        /// Unknown.
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Show Budg. Variance")]
        public NominalManagementReportShowBudgVarianceEnums ShowBudgVarianceEnum
        {
            get
            {
                // Trim happens before each comparison, so surrounding spaces do not matter, but a
                // null string throws.
                if (ShowBudgVariance.Trim() == "") return NominalManagementReportShowBudgVarianceEnums.no;
                else if (ShowBudgVariance.Trim() == "N") return NominalManagementReportShowBudgVarianceEnums.No;
                else if (ShowBudgVariance.Trim() == "Y") return NominalManagementReportShowBudgVarianceEnums.Yes;
                else return NominalManagementReportShowBudgVarianceEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalManagementReportShowBudgVarianceEnums.No:
                        ShowBudgVariance = "N";
                        break;
                    case NominalManagementReportShowBudgVarianceEnums.Yes:
                        ShowBudgVariance = "Y";
                        break;
                    case NominalManagementReportShowBudgVarianceEnums.no:
                        ShowBudgVariance = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Label for ShowBudgVariance. "Y" gives "Yes", blank or "N" gives "No", anything else
        /// gives an empty string.
        /// </summary>
        [Computed]
        
        [Display(Name = "Show Budg. Variance")]
        public virtual String ShowBudgVarianceDisplayText
        {
            get
            {
                if (ShowBudgVariance.Trim() == "") return "No";
                else if (ShowBudgVariance.Trim() == "N") return "No";
                else if (ShowBudgVariance.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Enum view of ShowBudgVarncePercentage, the percentage counterpart of
        /// ShowBudgVarianceEnum, with the same blank/N/Y mapping.
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Show Budg. Varnce %")]
        public NominalManagementReportShowBudgVarncePercentageEnums ShowBudgVarncePercentageEnum
        {
            get
            {
                if (ShowBudgVarncePercentage.Trim() == "") return NominalManagementReportShowBudgVarncePercentageEnums.no;
                else if (ShowBudgVarncePercentage.Trim() == "N") return NominalManagementReportShowBudgVarncePercentageEnums.No;
                else if (ShowBudgVarncePercentage.Trim() == "Y") return NominalManagementReportShowBudgVarncePercentageEnums.Yes;
                else return NominalManagementReportShowBudgVarncePercentageEnums.Unknown;
            }
            set
            {
                // Writes "N", "Y" or "" for No, Yes and no. Unknown matches no case, so nothing is
                // written.
                switch (value)
                {
                    case NominalManagementReportShowBudgVarncePercentageEnums.No:
                        ShowBudgVarncePercentage = "N";
                        break;
                    case NominalManagementReportShowBudgVarncePercentageEnums.Yes:
                        ShowBudgVarncePercentage = "Y";
                        break;
                    case NominalManagementReportShowBudgVarncePercentageEnums.no:
                        ShowBudgVarncePercentage = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Label for ShowBudgVarncePercentage. It cannot tell blank from "N"; use the Enum property
        /// when that difference matters.
        /// </summary>
        [Computed]
        
        [Display(Name = "Show Budg. Varnce %")]
        public virtual String ShowBudgVarncePercentageDisplayText
        {
            get
            {
                if (ShowBudgVarncePercentage.Trim() == "") return "No";
                else if (ShowBudgVarncePercentage.Trim() == "N") return "No";
                else if (ShowBudgVarncePercentage.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Enum view of ShowPeriodAndYearToDate. A trimmed "Y" gives Yes, a trimmed "N" gives No,
        /// blank gives no, and anything else gives Unknown.
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Show Period & YTD")]
        public NominalManagementReportShowPeriodAndYearToDateEnums ShowPeriodAndYearToDateEnum
        {
            get
            {
                if (ShowPeriodAndYearToDate.Trim() == "") return NominalManagementReportShowPeriodAndYearToDateEnums.no;
                else if (ShowPeriodAndYearToDate.Trim() == "N") return NominalManagementReportShowPeriodAndYearToDateEnums.No;
                else if (ShowPeriodAndYearToDate.Trim() == "Y") return NominalManagementReportShowPeriodAndYearToDateEnums.Yes;
                else return NominalManagementReportShowPeriodAndYearToDateEnums.Unknown;
            }
            set
            {
                // Round-trips with the getter for No, Yes and no. Unknown leaves the column as it
                // was.
                switch (value)
                {
                    case NominalManagementReportShowPeriodAndYearToDateEnums.No:
                        ShowPeriodAndYearToDate = "N";
                        break;
                    case NominalManagementReportShowPeriodAndYearToDateEnums.Yes:
                        ShowPeriodAndYearToDate = "Y";
                        break;
                    case NominalManagementReportShowPeriodAndYearToDateEnums.no:
                        ShowPeriodAndYearToDate = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Label for ShowPeriodAndYearToDate. An unrecognised stored value gives an empty string,
        /// not "Unknown".
        /// </summary>
        [Computed]
        
        [Display(Name = "Show Period & YTD")]
        public virtual String ShowPeriodAndYearToDateDisplayText
        {
            get
            {
                if (ShowPeriodAndYearToDate.Trim() == "") return "No";
                else if (ShowPeriodAndYearToDate.Trim() == "N") return "No";
                else if (ShowPeriodAndYearToDate.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Enum view of CalculateVariances, decoded like the other flag columns. It depends on
        /// SetDefaultValues or a load having made the string non-null.
        /// </summary>
        [Computed]

        [NotMapped]
        [Display(Name = "Calculate Variances")]
        public NominalManagementReportCalculateVariancesEnums CalculateVariancesEnum
        {
            get
            {
                if (CalculateVariances.Trim() == "") return NominalManagementReportCalculateVariancesEnums.no;
                else if (CalculateVariances.Trim() == "N") return NominalManagementReportCalculateVariancesEnums.No;
                else if (CalculateVariances.Trim() == "Y") return NominalManagementReportCalculateVariancesEnums.Yes;
                else return NominalManagementReportCalculateVariancesEnums.Unknown;
            }
            set
            {
                // Setting Unknown is a no-op. The other three members write "N", "Y" or an empty
                // string.
                switch (value)
                {
                    case NominalManagementReportCalculateVariancesEnums.No:
                        CalculateVariances = "N";
                        break;
                    case NominalManagementReportCalculateVariancesEnums.Yes:
                        CalculateVariances = "Y";
                        break;
                    case NominalManagementReportCalculateVariancesEnums.no:
                        CalculateVariances = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Label for CalculateVariances. Blank and "N" both read "No", so a record straight from
        /// SetDefaultValues shows "No".
        /// </summary>
        [Computed]
        
        [Display(Name = "Calculate Variances")]
        public virtual String CalculateVariancesDisplayText
        {
            get
            {
                if (CalculateVariances.Trim() == "") return "No";
                else if (CalculateVariances.Trim() == "N") return "No";
                else if (CalculateVariances.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        #endregion

    }
}
