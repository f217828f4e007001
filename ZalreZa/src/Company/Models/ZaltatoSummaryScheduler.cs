/*
 * Maps one row of the "dmschset" table to an Entity Framework Core entity that holds a set of
 * scheduler, job-list and display settings, with each property bound to its column by a Column
 * attribute. The class has no logic, so EF Core reads and writes the properties directly. The
 * Display names give each property a label apart from its column name. Every property is virtual,
 * so EF Core proxies can override them if lazy-loading or change-tracking proxies are enabled.
 */
namespace ZalreZa.OData.Company.Models
{
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using EntityFrameworkCore.Projectables;
    
    /// <summary>
    /// Table and PrimaryKey tie the class to "dmschset" with RecordId as its key, which agrees with
    /// the Key attribute on that property; PrimaryKey refers to the property by a string, so
    /// renaming RecordId means changing that string too.
    /// </summary>
    [Table("dmschset")]
    [PrimaryKey("RecordId")]
    public class ZaltatoSummaryScheduler
    {
        /// <summary>
        /// This is a non-nullable int key in column "id"; under EF Core's default conventions such
        /// a key is store-generated unless configured otherwise, so a new entity keeps 0 here until
        /// it is saved.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        
        /// <summary>
        /// Both timestamps are non-nullable DateTime, so a NULL in either column fails when EF Core
        /// materializes the row, and an unset new entity stores DateTime.MinValue, because nothing
        /// in this class fills them.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        /// <summary>
        /// With nullable reference types, the string columns from here on are optional, and EF Core
        /// keeps null and an empty string as distinct values.
        /// </summary>
        [Column("userid")]
        [Display(Name="dmschsetUserId")]
        public virtual string? dmschsetUserId { get; set; }
        
        [Column("sarea")]
        [Display(Name="SchedulerServiceSrea")]
        public virtual string? SchedulerServiceSrea { get; set; }
        
        [Column("steam")]
        [Display(Name="SchedulerTeam")]
        public virtual string? SchedulerTeam { get; set; }
        
        /// <summary>
        /// The bool? flags have three states, and a null is stored as it is rather than as false,
        /// so readers must decide how to treat a missing value.
        /// </summary>
        [Column("southours")]
        [Display(Name="SchedulerOutOfHours")]
        public virtual bool? SchedulerOutOfHours { get; set; }
        
        [Column("jarea")]
        [Display(Name="JobListServiceArea")]
        public virtual string? JobListServiceArea { get; set; }
        
        [Column("jraise")]
        [Display(Name="JobListRaised")]
        public virtual bool? JobListRaised { get; set; }
        
        [Column("jallocate")]
        [Display(Name="JobListAllocated")]
        public virtual bool? JobListAllocated { get; set; }
        
        [Column("jplan")]
        [Display(Name="JobListPlanned")]
        public virtual bool? JobListPlanned { get; set; }
        
        [Column("jwork")]
        [Display(Name="JobListWorking")]
        public virtual bool? JobListWorking { get; set; }
        
        [Column("jtravel")]
        [Display(Name="JobListTravelling")]
        public virtual bool? JobListTravelling { get; set; }
        
        [Column("jcomplete")]
        [Display(Name="JobListCompleted")]
        public virtual bool? JobListCompleted { get; set; }
        
        [Column("jhd")]
        [Display(Name="JobListHelpdesk")]
        public virtual bool? JobListHelpdesk { get; set; }
        
        [Column("jin")]
        [Display(Name="JobListInstallation")]
        public virtual bool? JobListInstallation { get; set; }
        
        [Column("jpm")]
        [Display(Name="JobListPlannnedMaintenance")]
        public virtual bool? JobListPlannnedMaintenance { get; set; }
        
        [Column("jcr")]
        [Display(Name="JobListChangeRequest")]
        public virtual bool? JobListChangeRequest { get; set; }
        
        /// <summary>
        /// This job-list setting and the few after it are text or an int rather than flags, and the
        /// class places no format on their contents.
        /// </summary>
        [Column("jonhold")]
        [Display(Name="JobListOnHold")]
        public virtual string? JobListOnHold { get; set; }
        
        [Column("jreseller")]
        [Display(Name="JobListReseller")]
        public virtual string? JobListReseller { get; set; }
        
        [Column("jpriorty")]
        [Display(Name="JobListPriority")]
        public virtual string? JobListPriority { get; set; }
        
        [Column("joutcome")]
        [Display(Name="JobListOutcome")]
        public virtual string? JobListOutcome { get; set; }
        
        [Column("jowner")]
        [Display(Name="JobListOwner")]
        public virtual int? JobListOwner { get; set; }
        
        [Column("jcalltype")]
        [Display(Name="JobListCallTypes")]
        public virtual string? JobListCallTypes { get; set; }
        
        [Column("jcompany")]
        [Display(Name="JobListCompany")]
        public virtual string? JobListCompany { get; set; }
        
        /// <summary>
        /// The numeric settings from here on are nullable decimals, and nothing in the type limits
        /// them to whole numbers or a range, so a value such as 2.5 is stored as given.
        /// </summary>
        [Column("refreshint")]
        [Display(Name="RefreshInterval")]
        public virtual decimal? RefreshInterval { get; set; }
        
        [Column("usersched")]
        [Display(Name="UseResourceSchedule")]
        public virtual bool? UseResourceSchedule { get; set; }
        
        [Column("numdays")]
        [Display(Name="CalendarNumberOfDays")]
        public virtual decimal? CalendarNumberOfDays { get; set; }
        
        [Column("expandsize")]
        [Display(Name="ScreenExpandSize")]
        public virtual decimal? ScreenExpandSize { get; set; }
        
        [Column("scplan")]
        [Display(Name="SortColumnPlanned")]
        public virtual decimal? SortColumnPlanned { get; set; }
        
        [Column("scunplan")]
        [Display(Name="SortColumnUnplanned")]
        public virtual decimal? SortColumnUnplanned { get; set; }
        
        [Column("sdplan")]
        [Display(Name="SortDirectionPlanned")]
        public virtual string? SortDirectionPlanned { get; set; }
        
        [Column("sdunplan")]
        [Display(Name="SortDirectionUnplanned")]
        public virtual string? SortDirectionUnplanned { get; set; }
        
        [Column("jcompcat")]
        [Display(Name="JobListCompanyCategories")]
        public virtual string? JobListCompanyCategories { get; set; }
        
        [Column("autorefrsh")]
        [Display(Name="AutoRefresh")]
        public virtual bool? AutoRefresh { get; set; }
        
        [Column("sbankhols")]
        [Display(Name="SchedulerBankHolidays")]
        public virtual bool? SchedulerBankHolidays { get; set; }
    }
}
