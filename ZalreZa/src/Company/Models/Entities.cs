/*
 * Maps two report-definition tables, nmrep and nmrhed, onto Entity Framework Core entity classes.
 * Each class is a flat set of properties: Table names the table, Column ties each property to one
 * column by exact name, and Display gives a label that always equals the property name here. The
 * two classes share only the id, datecreated, datemodified and state column names. No navigation
 * property or foreign key links them, so any join between a report row and a header row has to be
 * written by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Mapped to table nmrep. PrimaryKey and the Key attribute on RecordId name the same single
    /// key. The string in PrimaryKey is not checked by the compiler, so renaming the property means
    /// updating it by hand. Every property is virtual, which lets EF Core proxy types override them
    /// when proxies are enabled for the context.
    /// </summary>
    [Table("nmrep")]
		[PrimaryKey("RecordId")]
    public class NominalManagementReport
    {
		
		/// <summary>
		/// By EF Core convention a single int key is generated on insert, so a new entity can be
		/// added with RecordId left at 0 and gets its value when SaveChanges runs.
		/// </summary>
		[Key]
		[Column("id")]
    	[Display(Name = "RecordId")]        
		public virtual int RecordId { get; set; }

		/// <summary>
		/// Non-nullable DateTime: a NULL in this column makes EF Core throw while materializing the
		/// row, and a new entity left unset is written as DateTime.MinValue.
		/// </summary>
		[Column("datecreated")]
    	[Display(Name = "RecordCreationDate")]        
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
    	[Display(Name = "RecordLastModifiedDate")]        
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Stored as short, so values must fit in -32768 to 32767; what each value means is not
		/// defined here.
		/// </summary>
		[Column("state")]
    	[Display(Name = "RecordStatus")]        
		public virtual short RecordStatus { get; set; }

		[Column("nm_code")]
    	[Display(Name = "Code")]        
		public virtual string Code { get; set; }

		[Column("nm_desc")]
    	[Display(Name = "Description")]        
		public virtual string Description { get; set; }

		[Column("nm_report")]
    	[Display(Name = "Report")]        
		public virtual string Report { get; set; }

		[Column("nm_scntr")]
    	[Display(Name = "SControl")]        
		public virtual string SControl { get; set; }

		[Column("nm_fcntr")]
    	[Display(Name = "ForeignControl")]        
		public virtual string ForeignControl { get; set; }

		[Column("nm_rounded")]
    	[Display(Name = "Rounded")]        
		public virtual string Rounded { get; set; }

		[Column("nm_details")]
    	[Display(Name = "Details")]        
		public virtual string Details { get; set; }

		[Column("nm_blank")]
    	[Display(Name = "Blank")]        
		public virtual string Blank { get; set; }

		[Column("nm_prev")]
    	[Display(Name = "ShowPrevious")]        
		public virtual string ShowPrevious { get; set; }	
		/// <summary>
		/// Paired by name with ShowPrevious: the code sits in nm_prev and its display text in this
		/// separately mapped column. The two are read independently, and setting one does not
		/// change the other. The same pattern repeats for ShowBudget, ShowBudgVariance,
		/// ShowBudgVarncePercentage, ShowPeriodAndYearToDate and CalculateVariances.
		/// </summary>
		[Column("_Calculation_enumdisplay_nmrep_ShowPreviousDisplayText")]
    	[Display(Name = "ShowPreviousDisplayText")]        
		public virtual string ShowPreviousDisplayText { get; set; }

		[Column("nm_budget")]
    	[Display(Name = "ShowBudget")]        
		public virtual string ShowBudget { get; set; }	
		[Column("_Calculation_enumdisplay_nmrep_ShowBudgetDisplayText")]
    	[Display(Name = "ShowBudgetDisplayText")]        
		public virtual string ShowBudgetDisplayText { get; set; }

		[Column("nm_var")]
    	[Display(Name = "ShowBudgVariance")]        
		public virtual string ShowBudgVariance { get; set; }	
		[Column("_Calculation_enumdisplay_nmrep_ShowBudgVarianceDisplayText")]
    	[Display(Name = "ShowBudgVarianceDisplayText")]        
		public virtual string ShowBudgVarianceDisplayText { get; set; }

		[Column("nm_varpct")]
    	[Display(Name = "ShowBudgVarncePercentage")]        
		public virtual string ShowBudgVarncePercentage { get; set; }	
		[Column("_Calculation_enumdisplay_nmrep_ShowBudgVarncePercentageDisplayText")]
    	[Display(Name = "ShowBudgVarncePercentageDisplayText")]        
		public virtual string ShowBudgVarncePercentageDisplayText { get; set; }

		[Column("nm_per_yr")]
    	[Display(Name = "ShowPeriodAndYearToDate")]        
		public virtual string ShowPeriodAndYearToDate { get; set; }	
		[Column("_Calculation_enumdisplay_nmrep_ShowPeriodAndYearToDateDisplayText")]
    	[Display(Name = "ShowPeriodAndYearToDateDisplayText")]        
		public virtual string ShowPeriodAndYearToDateDisplayText { get; set; }

		/// <summary>
		/// WildCard3 through WildCard9 are seven plain string columns, nm_wild3 to nm_wild9, with
		/// numbering starting at 3.
		/// </summary>
		[Column("nm_wild3")]
    	[Display(Name = "WildCard3")]        
		public virtual string WildCard3 { get; set; }

		[Column("nm_wild4")]
    	[Display(Name = "WildCard4")]        
		public virtual string WildCard4 { get; set; }

		[Column("nm_wild5")]
    	[Display(Name = "WildCard5")]        
		public virtual string WildCard5 { get; set; }

		[Column("nm_wild6")]
    	[Display(Name = "WildCard6")]        
		public virtual string WildCard6 { get; set; }

		[Column("nm_wild7")]
    	[Display(Name = "WildCard7")]        
		public virtual string WildCard7 { get; set; }

		[Column("nm_wild8")]
    	[Display(Name = "WildCard8")]        
		public virtual string WildCard8 { get; set; }

		[Column("nm_wild9")]
    	[Display(Name = "WildCard9")]        
		public virtual string WildCard9 { get; set; }

		[Column("nm_font")]
    	[Display(Name = "ReportFont")]        
		public virtual string ReportFont { get; set; }

		[Column("nm_calvar")]
    	[Display(Name = "CalculateVariances")]        
		public virtual string CalculateVariances { get; set; }	
		[Column("_Calculation_enumdisplay_nmrep_CalculateVariancesDisplayText")]
    	[Display(Name = "CalculateVariancesDisplayText")]        
		public virtual string CalculateVariancesDisplayText { get; set; }
        
    }
  
    /// <summary>
    /// Mapped to table nmrhed, with the same key setup as NominalManagementReport. Unlike that
    /// class, most value-type columns here are nullable, so null is a separate state the caller
    /// must handle before using the value.
    /// </summary>
    [Table("nmrhed")]
		[PrimaryKey("RecordId")]
    public class NominalManagementHeaderReport
    {
		
		[Key]
		[Column("id")]
    	[Display(Name = "RecordId")]        
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
    	[Display(Name = "RecordCreationDate")]        
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
    	[Display(Name = "RecordLastModifiedDate")]        
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
    	[Display(Name = "RecordStatus")]        
		public virtual short RecordStatus { get; set; }

		[Column("nmh_code")]
    	[Display(Name = "ReportCode")]        
		public virtual string ReportCode { get; set; }

		[Column("nmh_desc")]
    	[Display(Name = "Description")]        
		public virtual string Description { get; set; }

		/// <summary>
		/// bool? columns hold three states. For null, both x == true and x == false are false, so a
		/// null flag passes neither test.
		/// </summary>
		[Column("nmh_summry")]
    	[Display(Name = "CCSummaryOnly")]        
		public virtual bool? CCSummaryOnly { get; set; }

		[Column("nmh_zero")]
    	[Display(Name = "OmitZeroValueLines")]        
		public virtual bool? OmitZeroValueLines { get; set; }

		[Column("nmh_xtract")]
    	[Display(Name = "ExtractionReport")]        
		public virtual bool? ExtractionReport { get; set; }

		[Column("nmh_missng")]
    	[Display(Name = "ExceptionsReport")]        
		public virtual bool? ExceptionsReport { get; set; }

		/// <summary>
		/// Start and finish bounds are two separate strings, and nothing in this class requires
		/// start to sort before finish or both to be set together. The same holds for the
		/// ReportCode1 to ReportCode5 pairs, where the fifth start property is named
		/// ReportCode5From.
		/// </summary>
		[Column("nmh_scntr")]
    	[Display(Name = "CCentreCodeStart")]        
		public virtual string CCentreCodeStart { get; set; }

		[Column("nmh_fcntr")]
    	[Display(Name = "CCentreCodeFinish")]        
		public virtual string CCentreCodeFinish { get; set; }

		[Column("nmh_srep1")]
    	[Display(Name = "ReportCode1Start")]        
		public virtual string ReportCode1Start { get; set; }

		[Column("nmh_frep1")]
    	[Display(Name = "ReportCode1Finish")]        
		public virtual string ReportCode1Finish { get; set; }

		[Column("nmh_srep2")]
    	[Display(Name = "ReportCode2Start")]        
		public virtual string ReportCode2Start { get; set; }

		[Column("nmh_frep2")]
    	[Display(Name = "ReportCode2Finish")]        
		public virtual string ReportCode2Finish { get; set; }

		[Column("nmh_srep3")]
    	[Display(Name = "ReportCode3Start")]        
		public virtual string ReportCode3Start { get; set; }

		[Column("nmh_frep3")]
    	[Display(Name = "ReportCode3Finish")]        
		public virtual string ReportCode3Finish { get; set; }

		[Column("nmh_srep4")]
    	[Display(Name = "ReportCode4Start")]        
		public virtual string ReportCode4Start { get; set; }

		[Column("nmh_frep4")]
    	[Display(Name = "ReportCode4Finish")]        
		public virtual string ReportCode4Finish { get; set; }

		[Column("nmh_srep5")]
    	[Display(Name = "ReportCode5From")]        
		public virtual string ReportCode5From { get; set; }

		[Column("nmh_frep5")]
    	[Display(Name = "ReportCode5Finish")]        
		public virtual string ReportCode5Finish { get; set; }

		/// <summary>
		/// All column widths are held in one string, and this class does not define its format.
		/// </summary>
		[Column("nmh_colwid")]
    	[Display(Name = "ColumnWidths")]        
		public virtual string ColumnWidths { get; set; }

		/// <summary>
		/// Line, page and count settings are decimal? rather than integers, so fractional values
		/// and null pass through unchanged and any rounding is left to the code that reads them.
		/// </summary>
		[Column("nmh_hfrom")]
    	[Display(Name = "FirstHeaderLine")]        
		public virtual decimal? FirstHeaderLine { get; set; }

		[Column("nmh_hto")]
    	[Display(Name = "LastHeaderLine")]        
		public virtual decimal? LastHeaderLine { get; set; }

		[Column("nmh_ffrom")]
    	[Display(Name = "FirstFooterLine")]        
		public virtual decimal? FirstFooterLine { get; set; }

		[Column("nmh_fto")]
    	[Display(Name = "LastFooterLine")]        
		public virtual decimal? LastFooterLine { get; set; }

		[Column("nmh_depth")]
    	[Display(Name = "ReportPageDepth")]        
		public virtual decimal? ReportPageDepth { get; set; }

		[Column("nmh_width")]
    	[Display(Name = "ReportPageWidth")]        
		public virtual decimal? ReportPageWidth { get; set; }

		[Column("nmh_mrows")]
    	[Display(Name = "MaximumReportRows")]        
		public virtual decimal? MaximumReportRows { get; set; }

		[Column("nmh_mcols")]
    	[Display(Name = "MaximumReportCols")]        
		public virtual decimal? MaximumReportCols { get; set; }

		[Column("nmh_currcy")]
    	[Display(Name = "ReportingCurrencyCode")]        
		public virtual string ReportingCurrencyCode { get; set; }

		/// <summary>
		/// The sq_ columns keep a second creation and amendment record: the date is a DateTime? and
		/// the time a separate string, next to the non-nullable datecreated and datemodified
		/// columns above. Nothing here keeps the two sets in step.
		/// </summary>
		[Column("sq_crdate")]
    	[Display(Name = "DateCreated")]        
		public virtual DateTime? DateCreated { get; set; }

		[Column("sq_crtime")]
    	[Display(Name = "TimeCreated")]        
		public virtual string TimeCreated { get; set; }

		[Column("sq_cruser")]
    	[Display(Name = "UserCreated")]        
		public virtual string UserCreated { get; set; }

		[Column("sq_amdate")]
    	[Display(Name = "DateLastAmendment")]        
		public virtual DateTime? DateLastAmendment { get; set; }

		[Column("sq_amtime")]
    	[Display(Name = "TimeLastAmendment")]        
		public virtual string TimeLastAmendment { get; set; }

		[Column("sq_amuser")]
    	[Display(Name = "UserLastAmendment")]        
		public virtual string UserLastAmendment { get; set; }

		[Column("nmh_port")]
    	[Display(Name = "Portrait")]        
		public virtual bool? Portrait { get; set; }

		/// <summary>
		/// Range values for the cost centre and the two dimensions are decimal?, stored apart from
		/// the From and To string bounds that follow.
		/// </summary>
		[Column("nmh_ccran")]
    	[Display(Name = "CostCentreRange")]        
		public virtual decimal? CostCentreRange { get; set; }

		[Column("nmh_prran")]
    	[Display(Name = "Dimension1Range")]        
		public virtual decimal? Dimension1Range { get; set; }

		[Column("nmh_jbran")]
    	[Display(Name = "Dimension2Range")]        
		public virtual decimal? Dimension2Range { get; set; }

		[Column("nmh_prfr")]
    	[Display(Name = "Dimension1From")]        
		public virtual string Dimension1From { get; set; }

		[Column("nmh_prto")]
    	[Display(Name = "Dimension1To")]        
		public virtual string Dimension1To { get; set; }

		[Column("nmh_jbfr")]
    	[Display(Name = "Dimension2From")]        
		public virtual string Dimension2From { get; set; }

		[Column("nmh_jbto")]
    	[Display(Name = "Dimension2To")]        
		public virtual string Dimension2To { get; set; }
        
    }
    
}
