using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// User preferences with additional metadata
/// </summary>
[Table("dmuserpref")]
[PrimaryKey("RecordId")]
public class CRMUserPreference
{
    /// <summary>
    /// Unique identifier for the user preference record
    /// </summary>
    [Key]
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Date the record was created in the system
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// Date the record was last modified in the system
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// Record status
    /// </summary>
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// Contact ID
    /// </summary>
    [Column("contid")]
    [Display(Name = "ContactId")]
    public virtual int ContactId { get; set; }

    /// <summary>
    /// Default font name
    /// </summary>
    [Column("fontname")]
    [Display(Name = "DefaultFontName")]
    public virtual string DefaultFontName { get; set; }

    /// <summary>
    /// Default font size
    /// </summary>
    [Column("fontsize")]
    [Display(Name = "DefaultFontSize")]
    public virtual decimal? DefaultFontSize { get; set; }

    /// <summary>
    /// Flag indicating if activities should be transferred to Outlook
    /// </summary>
    [Column("transact")]
    [Display(Name = "TransferActivitiesToOutlook")]
    public virtual bool? TransferActivitiesToOutlook { get; set; }

    /// <summary>
    /// Flag indicating if the default views should be for the current user
    /// </summary>
    [Column("dcurruser")]
    [Display(Name = "DefaultViewsToMyUser")]
    public virtual bool? DefaultViewsToMyUser { get; set; }

    /// <summary>
    /// Default date display format
    /// </summary>
    [Column("datedisp")]
    [Display(Name = "DefaultDateDisplay")]
    public virtual string DefaultDateDisplay { get; set; }

    /// <summary>
    /// Quick letter template
    /// </summary>
    [Column("letttempl")]
    [Display(Name = "QuickLetterTemplate")]
    public virtual string QuickLetterTemplate { get; set; }

    /// <summary>
    /// Default activity type
    /// </summary>
    [Column("defacttype")]
    [Display(Name = "DefaultActivityType")]
    public virtual string DefaultActivityType { get; set; }

    /// <summary>
    /// Email signature
    /// </summary>
    [Column("emailsig")]
    [Display(Name = "EmailSignature")]
    public virtual string EmailSignature { get; set; }

    /// <summary>
    /// Company code prefix
    /// </summary>
    [Column("prefcomp")]
    [Display(Name = "CompanyCodePrefix")]
    public virtual string CompanyCodePrefix { get; set; }

    /// <summary>
    /// Opportunity code prefix
    /// </summary>
    [Column("prefopp")]
    [Display(Name = "OpportunityCodePrefix")]
    public virtual string OpportunityCodePrefix { get; set; }

    /// <summary>
    /// Quote code prefix
    /// </summary>
    [Column("prefquote")]
    [Display(Name = "QuoteCodePrefix")]
    public virtual string QuoteCodePrefix { get; set; }

    /// <summary>
    /// Helpdesk code prefix
    /// </summary>
    [Column("prefhelp")]
    [Display(Name = "HelpdeskCodePrefix")]
    public virtual string HelpdeskCodePrefix { get; set; }

    /// <summary>
    /// Contract code prefix
    /// </summary>
    [Column("prefserv")]
    [Display(Name = "ContractCodePrefix")]
    public virtual string ContractCodePrefix { get; set; }

    /// <summary>
    /// Equipment code prefix
    /// </summary>
    [Column("prefequip")]
    [Display(Name = "EquipmentCodePrefix")]
    public virtual string EquipmentCodePrefix { get; set; }

    /// <summary>
    /// Helpdesk Pm prefix
    /// </summary>
    [Column("prefhelppm")]
    [Display(Name = "HelpdeskPmPrefix")]
    public virtual string HelpdeskPmPrefix { get; set; }

    /// <summary>
    /// Default scheduler display
    /// </summary>
    [Column("schddisp")]
    [Display(Name = "DefaultSchedulerDisplay")]
    public virtual string DefaultSchedulerDisplay { get; set; }

    /// <summary>
    /// Next quotation number
    /// </summary>
    [Column("nextquote")]
    [Display(Name = "NextQuotationNumber")]
    public virtual string NextQuotationNumber { get; set; }

    /// <summary>
    /// Flag indicating if won opportunities should be shown
    /// </summary>
    [Column("showwonop")]
    [Display(Name = "ShowWonOpportunities")]
    public virtual bool? ShowWonOpportunities { get; set; }

    /// <summary>
    /// Flag indicating if lost opportunities should be shown
    /// </summary>
    [Column("showlostop")]
    [Display(Name = "ShowLostOpportunities")]
    public virtual bool? ShowLostOpportunities { get; set; }

    /// <summary>
    /// Remote company code prefix
    /// </summary>
    [Column("prefcompr")]
    [Display(Name = "CompanyCodePrefixRemote")]
    public virtual string CompanyCodePrefixRemote { get; set; }

    /// <summary>
    /// Remote opportunity code prefix
    /// </summary>
    [Column("prefoppr")]
    [Display(Name = "OpportunityCodePrefixRemote")]
    public virtual string OpportunityCodePrefixRemote { get; set; }
}
