using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using ST = System.Type;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    ///<Summary>
    ///A class representing the nmrhed table
    ///</Summary>
    [Table("nmrhed")]
    [DebuggerDisplay("NominalManagementHeaderReport [ReportCode={ReportCode}, Description={Description}]")]
    public class NominalManagementHeaderReport : CoreModelClass
    {
        #region Core Code
        /// <summary>
        /// The (real/db-mapped) name of the database for this file
        /// </summary>
        public override string GetTableName()
        {
            // This must match the Table attribute and GetDatabaseTableName(). All three name the
            // same table.
            return "nmrhed";
        }

        /// <summary>
        /// Gets the (real/db-mapped) name of database for this file (static method)
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nmrhed";
        }

        /// <summary>
        /// Default constructor (has no database context)
        /// Use this to alter default values.  See SetDefaultValues()
        /// <para>
        /// Does not set: 
        /// </para>
        /// <para>RecordId</para>
        /// </summary>
        public NominalManagementHeaderReport()
        {
            //Don't bother with DB anything (no context) or any properties other than NEW ById - as we might not want that default value...
            //This will be a "template" type of object - to create others from...
        }

        /// <summary>
        /// Constructor with database context
        /// <para>
        /// Does not set: 
        /// </para>
        /// <para>RecordId</para>
        /// </summary>
        /// <param name="parentContext">Database context class</param>
        /// <param name="setDefaultValues">Whether to set default values (wrapper for SetDefaultValues()</param>
        /// <param name="setRecordNewId">Whether to set new value for RecordId</param>
        public NominalManagementHeaderReport(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the flags are acted on.
            // AsNominalManagementHeaderReport() uses it later to choose the factory path for
            // copies.
            ParentContext = parentContext;

            // Defaults are applied before the id, and SetDefaultValues() does not touch RecordId.
            // The two flags are therefore independent, and either can be false.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Helper/wrapper method to set all Default Values 
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. The decimal and bool columns
            // are left at 0 and false. DateCreated and DateLastAmendment stay null.
            ReportCode = "";
            Description = "";
            CCentreCodeStart = "";
            CCentreCodeFinish = "";
            ReportCode1Start = "";
            ReportCode1Finish = "";
            ReportCode2Start = "";
            ReportCode2Finish = "";
            ReportCode3Start = "";
            ReportCode3Finish = "";
            ReportCode4Start = "";
            ReportCode4Finish = "";
            ReportCode5From = "";
            ReportCode5Finish = "";

            //Don't set defaults if handled by DB!
            ColumnWidths = "";
            // These fields are reset too, despite the note above, so an object built with defaults
            // carries empty strings into these columns.
            ReportingCurrencyCode = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmendment = "";
            Dimension1From = "";
            Dimension1To = "";
            Dimension2From = "";
            Dimension2To = "";

            //DEFAULT CREATION FIELDS
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Helper/wrapper method to set a new RecordId
        /// </summary>
        public void SetNewRecordId()
        {
            // Only this method and the constructor flag assign RecordId. The parameterless
            // constructor and the copy request never do.
            RecordId = NewId();
        }



        /// <summary>
        /// Creates a request to copy the values of this object into another instance
        /// </summary>
        /// <returns>Copy request for this instance</returns>
        public NominalManagementHeaderReportCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so with no
            // selection Into() copies every field in Fields.
            return new NominalManagementHeaderReportCopyRecordRequest(this);
        }

        /// <summary>
        /// Class for handling the request to copy a record.
        /// <para>
        /// <see cref="AsNominalManagementHeaderReport"/>
        /// </para>
        /// </summary>
        public class NominalManagementHeaderReportCopyRecordRequest
        {
            /// <summary>
            /// The source of the copy. The request keeps this reference rather than a snapshot, so
            /// Into() reads the source's values at the time it is called, not when CopyRecord() was
            /// made.
            /// </summary>
            private NominalManagementHeaderReport ParentEntity { get; set; }
            /// <summary>
            /// This property is never assigned or read in the request.
            /// </summary>
            private NominalManagementHeaderReport TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Selection mode (Copy This).
            /// </summary>
            /// <param name="entity">The object to use as a template/copy source</param>
            public NominalManagementHeaderReportCopyRecordRequest(NominalManagementHeaderReport entity)
            {
                // A null entity is accepted here, but the first copied field in Into() then
                // dereferences it.
                ParentEntity = entity;
            }

            /// <summary>
            /// Selection mode (Include these fields only - copy).
            /// </summary>
            /// <returns>(self)</returns>
            public NominalManagementHeaderReportCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any list set by an earlier WithFields() call instead of adding to
                // it. With .WithFields(A).WithFields(B), only B is copied. Duplicates are harmless
                // because only Contains() is used.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Selection mode (Exclude these fields only - copy).
            /// </summary>
            /// <returns>(self)</returns>
            public NominalManagementHeaderReportCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This likewise replaces an earlier exclusion list. The first parameter forces at
                // least one field, so an exclusion list set here is never empty.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Completes the request by copying the selected fields from the source object
            /// (that created this request) into the target object - selected using .WithFields() or .ExceptFields()
            /// <example>
            /// Example:
            /// <para>
            /// <code>
            /// sourceObject.CopyRecord().WithFields(Fields.ReportCode, Fields.Description).Into(targetObject);          
            /// <para>-- OR --</para>
            /// sourceObject.CopyRecord().ExceptFields(Fields.ReportCode, Fields.Description).Into(targetObject);
            /// </code>
            /// </para>
            /// </example>
            /// </summary>
            /// <param name="template">The target object</param>
            public void Into(NominalManagementHeaderReport template)
            {
                // Exclusion is checked first, so a field named in both ExceptFields() and
                // WithFields() is not copied. An empty include list means every field is copied,
                // unless it is excluded. RecordId, RecordCreationDate and RecordLastModifiedDate
                // have no Fields entry, so they are never copied and the target keeps its own
                // identity and creation stamps.
                if (!ExcludedFields.Contains(Fields.CCentreCodeFinish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.CCentreCodeFinish)))
                    template.CCentreCodeFinish = ParentEntity.CCentreCodeFinish;
                if (!ExcludedFields.Contains(Fields.CCentreCodeStart) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.CCentreCodeStart)))
                    template.CCentreCodeStart = ParentEntity.CCentreCodeStart;
                if (!ExcludedFields.Contains(Fields.CCSummaryOnly) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.CCSummaryOnly)))
                    template.CCSummaryOnly = ParentEntity.CCSummaryOnly;
                if (!ExcludedFields.Contains(Fields.ColumnWidths) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ColumnWidths)))
                    template.ColumnWidths = ParentEntity.ColumnWidths;
                if (!ExcludedFields.Contains(Fields.CostCentreRange) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.CostCentreRange)))
                    template.CostCentreRange = ParentEntity.CostCentreRange;
                // The audit stamps (DateCreated, TimeCreated, UserCreated and the amendment trio)
                // are copied as they are. Exclude them when the copy should not carry the source's
                // history.
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Dimension1From) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension1From)))
                    template.Dimension1From = ParentEntity.Dimension1From;
                if (!ExcludedFields.Contains(Fields.Dimension1Range) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension1Range)))
                    template.Dimension1Range = ParentEntity.Dimension1Range;
                if (!ExcludedFields.Contains(Fields.Dimension1To) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension1To)))
                    template.Dimension1To = ParentEntity.Dimension1To;
                if (!ExcludedFields.Contains(Fields.Dimension2From) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension2From)))
                    template.Dimension2From = ParentEntity.Dimension2From;
                if (!ExcludedFields.Contains(Fields.Dimension2Range) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension2Range)))
                    template.Dimension2Range = ParentEntity.Dimension2Range;
                if (!ExcludedFields.Contains(Fields.Dimension2To) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Dimension2To)))
                    template.Dimension2To = ParentEntity.Dimension2To;
                if (!ExcludedFields.Contains(Fields.ExceptionsReport) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ExceptionsReport)))
                    template.ExceptionsReport = ParentEntity.ExceptionsReport;
                if (!ExcludedFields.Contains(Fields.ExtractionReport) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ExtractionReport)))
                    template.ExtractionReport = ParentEntity.ExtractionReport;
                if (!ExcludedFields.Contains(Fields.FirstFooterLine) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.FirstFooterLine)))
                    template.FirstFooterLine = ParentEntity.FirstFooterLine;
                if (!ExcludedFields.Contains(Fields.FirstHeaderLine) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.FirstHeaderLine)))
                    template.FirstHeaderLine = ParentEntity.FirstHeaderLine;
                if (!ExcludedFields.Contains(Fields.LastFooterLine) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.LastFooterLine)))
                    template.LastFooterLine = ParentEntity.LastFooterLine;
                if (!ExcludedFields.Contains(Fields.LastHeaderLine) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.LastHeaderLine)))
                    template.LastHeaderLine = ParentEntity.LastHeaderLine;
                if (!ExcludedFields.Contains(Fields.MaximumReportCols) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.MaximumReportCols)))
                    template.MaximumReportCols = ParentEntity.MaximumReportCols;
                if (!ExcludedFields.Contains(Fields.MaximumReportRows) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.MaximumReportRows)))
                    template.MaximumReportRows = ParentEntity.MaximumReportRows;
                if (!ExcludedFields.Contains(Fields.OmitZeroValueLines) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.OmitZeroValueLines)))
                    template.OmitZeroValueLines = ParentEntity.OmitZeroValueLines;
                if (!ExcludedFields.Contains(Fields.Portrait) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.Portrait)))
                    template.Portrait = ParentEntity.Portrait;
                // RecordStatus is copied by default, so a copy taken from a deleted record also
                // reads as deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReportCode) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode)))
                    template.ReportCode = ParentEntity.ReportCode;
                if (!ExcludedFields.Contains(Fields.ReportCode1Finish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode1Finish)))
                    template.ReportCode1Finish = ParentEntity.ReportCode1Finish;
                if (!ExcludedFields.Contains(Fields.ReportCode1Start) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode1Start)))
                    template.ReportCode1Start = ParentEntity.ReportCode1Start;
                if (!ExcludedFields.Contains(Fields.ReportCode2Finish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode2Finish)))
                    template.ReportCode2Finish = ParentEntity.ReportCode2Finish;
                if (!ExcludedFields.Contains(Fields.ReportCode2Start) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode2Start)))
                    template.ReportCode2Start = ParentEntity.ReportCode2Start;
                if (!ExcludedFields.Contains(Fields.ReportCode3Finish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode3Finish)))
                    template.ReportCode3Finish = ParentEntity.ReportCode3Finish;
                if (!ExcludedFields.Contains(Fields.ReportCode3Start) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode3Start)))
                    template.ReportCode3Start = ParentEntity.ReportCode3Start;
                if (!ExcludedFields.Contains(Fields.ReportCode4Finish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode4Finish)))
                    template.ReportCode4Finish = ParentEntity.ReportCode4Finish;
                if (!ExcludedFields.Contains(Fields.ReportCode4Start) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode4Start)))
                    template.ReportCode4Start = ParentEntity.ReportCode4Start;
                if (!ExcludedFields.Contains(Fields.ReportCode5Finish) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode5Finish)))
                    template.ReportCode5Finish = ParentEntity.ReportCode5Finish;
                if (!ExcludedFields.Contains(Fields.ReportCode5From) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportCode5From)))
                    template.ReportCode5From = ParentEntity.ReportCode5From;
                if (!ExcludedFields.Contains(Fields.ReportingCurrencyCode) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportingCurrencyCode)))
                    template.ReportingCurrencyCode = ParentEntity.ReportingCurrencyCode;
                if (!ExcludedFields.Contains(Fields.ReportPageDepth) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportPageDepth)))
                    template.ReportPageDepth = ParentEntity.ReportPageDepth;
                if (!ExcludedFields.Contains(Fields.ReportPageWidth) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.ReportPageWidth)))
                    template.ReportPageWidth = ParentEntity.ReportPageWidth;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count==0 || IncludedFields.Contains(Fields.UserLastAmendment)))
                    template.UserLastAmendment = ParentEntity.UserLastAmendment;
            }

            /// <summary>
            /// Calls the non-incrementing constructor to create a new instance and copy the from the parent instance.
            /// <para>
            /// (essentially a wrapper method for the <see cref="Into(NominalManagementHeaderReport)"/> method
            /// using the parent context instance to call the new object constructor)
            /// </para>
            /// </summary>
            /// <returns>New table instance</returns>
            public NominalManagementHeaderReport AsNominalManagementHeaderReport()
            {
                NominalManagementHeaderReport newObject;

                // With a context, the new object comes from the context factory, called with
                // (false, true). Without one, the parameterless constructor leaves every field at
                // its CLR default and RecordId unset. In both cases Into() then overwrites each
                // selected field.
                if (ParentEntity.ParentContext != null)
                    newObject = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalManagementHeaderReport(false, true);
                else
                    newObject = new NominalManagementHeaderReport();

                // Into() runs after construction, so the copied values win over anything the
                // constructor or factory put in those fields.
                Into(newObject);

                // The returned object is not added to any context here.
                return newObject;
            }
        }

        /// <summary>
        /// Field names enum
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member selects one property in Into(). A new copyable column needs both a
            /// member here and a matching check in Into(). Without the check, the member is
            /// accepted by WithFields() and ExceptFields() but copies nothing.
            /// </summary>
            CCentreCodeFinish,
            CCentreCodeStart,
            CCSummaryOnly,
            ColumnWidths,
            CostCentreRange,
            DateCreated,
            DateLastAmendment,
            Description,
            Dimension1From,
            Dimension1Range,
            Dimension1To,
            Dimension2From,
            Dimension2Range,
            Dimension2To,
            ExceptionsReport,
            ExtractionReport,
            FirstFooterLine,
            FirstHeaderLine,
            LastFooterLine,
            LastHeaderLine,
            MaximumReportCols,
            MaximumReportRows,
            OmitZeroValueLines,
            Portrait,
            RecordStatus,
            ReportCode,
            ReportCode1Finish,
            ReportCode1Start,
            ReportCode2Finish,
            ReportCode2Start,
            ReportCode3Finish,
            ReportCode3Start,
            ReportCode4Finish,
            ReportCode4Start,
            ReportCode5Finish,
            ReportCode5From,
            ReportingCurrencyCode,
            ReportPageDepth,
            ReportPageWidth,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmendment,
        };
        #endregion

        #region Public Properties (Columns of Table)
        /// <summary>
        /// Report code<br />
        /// max. 10 chars.<br />
        /// </summary>
        [Column("nmh_code")]
        [Display(Name = "Report Code")]
        [OperaRequired(ErrorMessage = "Report Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReportCode { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report code<br />
        /// max. 10 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode' instead.", true)]
        public virtual string _nmh_code { get; set; }



        /// <summary>
        /// Report description<br />
        /// max. 60 chars.<br />
        /// </summary>
        [Column("nmh_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report description<br />
        /// max. 60 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _nmh_desc { get; set; }



        /// <summary>
        /// Output Cost Centre Total Only.<br />
        /// <br />
        /// NB - The report will be printed Portrait.<br />
        /// </summary>
        [Column("nmh_summry")]
        [Display(Name = "C.C. Summary Only")]
        public virtual bool CCSummaryOnly { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Output Cost Centre Total Only.<br />
        /// <br />
        /// NB - The report will be printed Portrait.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CCSummaryOnly' instead.", true)]
        public virtual bool _nmh_summry { get; set; }



        /// <summary>
        /// Exclude lines with zero totals<br />
        /// </summary>
        [Column("nmh_zero")]
        [Display(Name = "Omit Zero Val Lines")]
        public virtual bool OmitZeroValueLines { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Exclude lines with zero totals<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OmitZeroValueLines' instead.", true)]
        public virtual bool _nmh_zero { get; set; }



        /// <summary>
        /// Print Nominal Extraction Versions of Report<br />
        /// </summary>
        [Column("nmh_xtract")]
        [Display(Name = "Extraction report")]
        public virtual bool ExtractionReport { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Print Nominal Extraction Versions of Report<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtractionReport' instead.", true)]
        public virtual bool _nmh_xtract { get; set; }



        /// <summary>
        /// Print Nominal Exceptions Version of Report<br />
        /// </summary>
        [Column("nmh_missng")]
        [Display(Name = "Exceptions report")]
        public virtual bool ExceptionsReport { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Print Nominal Exceptions Version of Report<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExceptionsReport' instead.", true)]
        public virtual bool _nmh_missng { get; set; }



        /// <summary>
        /// Cost Centre Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_scntr")]
        [Display(Name = "C.Centre Code Start")]
        public virtual string CCentreCodeStart { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Cost Centre Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CCentreCodeStart' instead.", true)]
        public virtual string _nmh_scntr { get; set; }



        /// <summary>
        /// Cost Centre Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_fcntr")]
        [Display(Name = "C.Centre Code Finish")]
        public virtual string CCentreCodeFinish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Cost Centre Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CCentreCodeFinish' instead.", true)]
        public virtual string _nmh_fcntr { get; set; }



        /// <summary>
        /// Report Code 1 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_srep1")]
        [Display(Name = "Report Code 1 Start")]
        public virtual string ReportCode1Start { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 1 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode1Start' instead.", true)]
        public virtual string _nmh_srep1 { get; set; }



        /// <summary>
        /// Report Code 1 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_frep1")]
        [Display(Name = "Report Code 1 Finish")]
        public virtual string ReportCode1Finish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 1 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode1Finish' instead.", true)]
        public virtual string _nmh_frep1 { get; set; }



        /// <summary>
        /// Report Code 2 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_srep2")]
        [Display(Name = "Report Code 2 Start")]
        public virtual string ReportCode2Start { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 2 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode2Start' instead.", true)]
        public virtual string _nmh_srep2 { get; set; }



        /// <summary>
        /// Report Code 2 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_frep2")]
        [Display(Name = "Report Code 2 Finish")]
        public virtual string ReportCode2Finish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 2 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode2Finish' instead.", true)]
        public virtual string _nmh_frep2 { get; set; }



        /// <summary>
        /// Report Code 3 Range From<br />
        /// max. 10 chars.<br />
        /// </summary>
        [Column("nmh_srep3")]
        [Display(Name = "Report Code 3 Start")]
        public virtual string ReportCode3Start { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 3 Range From<br />
        /// max. 10 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode3Start' instead.", true)]
        public virtual string _nmh_srep3 { get; set; }



        /// <summary>
        /// Report Code 3 Range To<br />
        /// max. 10 chars.<br />
        /// </summary>
        [Column("nmh_frep3")]
        [Display(Name = "Report Code 3 Finish")]
        public virtual string ReportCode3Finish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 3 Range To<br />
        /// max. 10 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode3Finish' instead.", true)]
        public virtual string _nmh_frep3 { get; set; }



        /// <summary>
        /// Report Code 4 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_srep4")]
        [Display(Name = "Report Code 4 Start")]
        public virtual string ReportCode4Start { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 4 Range From<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode4Start' instead.", true)]
        public virtual string _nmh_srep4 { get; set; }



        /// <summary>
        /// Report Code 4 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_frep4")]
        [Display(Name = "Report Code 4 Finish")]
        public virtual string ReportCode4Finish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report Code 4 Range To<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode4Finish' instead.", true)]
        public virtual string _nmh_frep4 { get; set; }



        /// <summary>
        /// Nominal Report code Range From (leave <blank> start is in nhmsta) 1st chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_srep5")]
        [Display(Name = "Report Code 5 From")]
        public virtual string ReportCode5From { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Nominal Report code Range From (leave <blank> start is in nhmsta) 1st chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode5From' instead.", true)]
        public virtual string _nmh_srep5 { get; set; }



        /// <summary>
        /// Nominal Report code Range To (leave <blank> finish is in nhmsta) 1st chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_frep5")]
        [Display(Name = "Report Code 5 Finish")]
        public virtual string ReportCode5Finish { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Nominal Report code Range To (leave <blank> finish is in nhmsta) 1st chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode5Finish' instead.", true)]
        public virtual string _nmh_frep5 { get; set; }



        /// <summary>
        /// Column widths in reports<br />
        /// max. 40 chars.<br />
        /// </summary>
        [Column("nmh_colwid")]
        [Display(Name = "Column Widths")]
        public virtual string ColumnWidths { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Column widths in reports<br />
        /// max. 40 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ColumnWidths' instead.", true)]
        public virtual string _nmh_colwid { get; set; }



        /// <summary>
        /// Header Start Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_hfrom")]
        [Display(Name = "First Header Line")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FirstHeaderLine { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Header Start Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FirstHeaderLine' instead.", true)]
        public virtual decimal _nmh_hfrom { get; set; }



        /// <summary>
        /// Header Finish Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_hto")]
        [Display(Name = "Last Header Line")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastHeaderLine { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Header Finish Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastHeaderLine' instead.", true)]
        public virtual decimal _nmh_hto { get; set; }



        /// <summary>
        /// Footer Start Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_ffrom")]
        [Display(Name = "First Footer Line")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FirstFooterLine { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Footer Start Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FirstFooterLine' instead.", true)]
        public virtual decimal _nmh_ffrom { get; set; }



        /// <summary>
        /// Footer Finish Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_fto")]
        [Display(Name = "Last Footer Line")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastFooterLine { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Footer Finish Line (0 = Default Line)<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastFooterLine' instead.", true)]
        public virtual decimal _nmh_fto { get; set; }



        /// <summary>
        /// Report depth - overrides default/print<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_depth")]
        [Display(Name = "Report Page Depth")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReportPageDepth { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report depth - overrides default/print<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportPageDepth' instead.", true)]
        public virtual decimal _nmh_depth { get; set; }



        /// <summary>
        /// Report width - overrides default/print<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_width")]
        [Display(Name = "Report Page Width")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReportPageWidth { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Report width - overrides default/print<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportPageWidth' instead.", true)]
        public virtual decimal _nmh_width { get; set; }



        /// <summary>
        /// Maximum report rows<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_mrows")]
        [Display(Name = "Maximum Report Rows")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaximumReportRows { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Maximum report rows<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaximumReportRows' instead.", true)]
        public virtual decimal _nmh_mrows { get; set; }



        /// <summary>
        /// Maximum report columns<br />
        /// max. 2 chars.<br />
        /// </summary>
        [Column("nmh_mcols")]
        [Display(Name = "Maximum Report Cols")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaximumReportCols { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Maximum report columns<br />
        /// max. 2 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaximumReportCols' instead.", true)]
        public virtual decimal _nmh_mcols { get; set; }




        /// <summary>
        /// Reporting Currency Code - used for amts.  if != base.  use exchange rates to translate bk amts.<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_currcy")]
        [Display(Name = "Reporting Currency")]
        public virtual string ReportingCurrencyCode { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Reporting Currency Code - used for amts.  if != base.  use exchange rates to translate bk amts.<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportingCurrencyCode' instead.", true)]
        public virtual string _nmh_currcy { get; set; }



        /// <summary>
        /// Date where this record was created<br />
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Date where this record was created<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Time where this record was created<br />
        /// max. 8 chars.<br />
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time CreaTed")]
        public virtual string TimeCreated { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Time where this record was created<br />
        /// max. 8 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }



        /// <summary>
        /// Name of Opera user who created this record<br />
        /// max. 8 chars.<br />
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Name of Opera user who created this record<br />
        /// max. 8 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }




        /// <summary>
        /// Date where this record was last amended<br />
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Date where this record was last amended<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Time where this record was last amended<br />
        /// max. 8 chars.<br />
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Time where this record was last amended<br />
        /// max. 8 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }



        /// <summary>
        /// Name of Opera user who last amended this record<br />
        /// max. 8 chars.<br />
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual string UserLastAmendment { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Name of Opera user who last amended this record<br />
        /// max. 8 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual string _sq_amuser { get; set; }



        /// <summary>
        /// Portrait / Landscape printout<br />
        /// </summary>
        [Column("nmh_port")]
        [Display(Name = "Portrait")]
        public virtual bool Portrait { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Portrait / Landscape printout<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Portrait' instead.", true)]
        public virtual bool _nmh_port { get; set; }



        /// <summary>
        /// Cost Centre Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [Column("nmh_ccran")]
        [Display(Name = "Cost Centre Range")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostCentreRange { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Cost Centre Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostCentreRange' instead.", true)]
        public virtual decimal _nmh_ccran { get; set; }



        /// <summary>
        /// Dimension 1 Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [Column("nmh_prran")]
        [Display(Name = "Dimension 1 Range")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Dimension1Range { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension 1 Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension1Range' instead.", true)]
        public virtual decimal _nmh_prran { get; set; }



        /// <summary>
        /// Dimension 2 Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [Column("nmh_jbran")]
        [Display(Name = "Dimension 2 Range")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Dimension2Range { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension 2 Range (0=ALL, N1=1st n left, N=n left)<br />
        /// max. 1 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension2Range' instead.", true)]
        public virtual decimal _nmh_jbran { get; set; }



        /// <summary>
        /// Dimension for Products Start<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_prfr")]
        [Display(Name = "Dimension 1 From")]
        public virtual string Dimension1From { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension for Products Start<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension1From' instead.", true)]
        public virtual string _nmh_prfr { get; set; }



        /// <summary>
        /// Dimension for Products Finish<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_prto")]
        [Display(Name = "Dimension 1 To")]
        public virtual string Dimension1To { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension for Products Finish<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension1To' instead.", true)]
        public virtual string _nmh_prto { get; set; }



        /// <summary>
        /// Dimension for Jobs Start 2nd chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_jbfr")]
        [Display(Name = "Dimension 2 From")]
        public virtual string Dimension2From { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension for Jobs Start 2nd chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension2From' instead.", true)]
        public virtual string _nmh_jbfr { get; set; }



        /// <summary>
        /// Dimension for Jobs Finish 2nd chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [Column("nmh_jbto")]
        [Display(Name = "Dimension 2 To")]
        public virtual string Dimension2To { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Dimension for Jobs Finish 2nd chr<br />
        /// max. 3 chars.<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dimension2To' instead.", true)]
        public virtual string _nmh_jbto { get; set; }

        #region Core Class Properties

        /// <summary>
        /// Date/Time Created<br />
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Date/Time Created<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }



        /// <summary>
        /// Date/Time Last Modified (Amended)<br />
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// Date/Time Last Modified (Amended)<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }



        /// <summary>
        /// Stored as a short. RecordStatusType reads it as 1 → Active, 2 → Deleted, 3 →
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// BACKUP - DO NOT USE!<br />
        /// RecordStatus<br />
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }



        /// <summary>
        /// Type of record: State (DELETED, ACTIVE, TRANSACTION)
        /// <para>NB: Implemented as wrapper over DB property 'RecordStatus'</para>
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // A computed, unmapped view, so queries must filter on RecordStatus itself.
            get
            {
                // These values must stay in step with the numbers the setter writes and with the 1
                // that SetDefaultValues() stores.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // RecordStatus values map as 1 → Active, 2 → Deleted, 3 → Transaction. Any other
                // value, including the 0 of a record built without SetDefaultValues(), reads as
                // UnknownType.
                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // There is no default branch, so an unhandled enum value is ignored silently rather
            // than raising an error.
            set
            {
                // Only Active (1) and Deleted (2) are written. Assigning Transaction or
                // UnknownType leaves RecordStatus unchanged, so a round trip through this property
                // does not restore a status of 3.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
