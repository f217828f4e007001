/*
 * Maps one row of the dmschset table to an entity whose properties are its columns, and supplies
 * defaults, a new record id and a copy builder for it. CopyRecord hands the entity by reference to
 * a nested request. WithFields and ExceptFields choose which of the 34 Fields entries move, and
 * Into or AsZaltatoSummaryScheduler then copies those property values onto a target.
 * AsZaltatoSummaryScheduler makes that target through the entity's CompanyDatabase when it has
 * one, and through the plain constructor otherwise. RecordStatus is stored as a number and is also
 * read and written through RecordStatusType, which gives names to the codes 1, 2 and 3.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context; 
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity; 
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary> 
    /// Domain Model / Table : dmschset
    /// Left empty where standard naming convention applies. Specify for non standard table and view names.
    /// </summary> 

    [Table("dmschset")]
    public class ZaltatoSummaryScheduler : CoreModelClass
    {
        /// <summary>
        /// This override and the static GetDatabaseTableName return the same literal as the Table
        /// attribute, so changing the table name means changing all three together.
        /// </summary>
        public override string GetTableName()
        {
            return "dmschset";
        }
        /// <summary>
        /// Being static, it lets a caller get the table name without an instance; it must stay
        /// equal to what GetTableName returns.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmschset";
        }

        /// <summary>
        /// Has one entry for each property that Into can copy. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate have no entry, so no copy request can move them. Into matches on
        /// the entry itself, not its number, so adding a property means adding an entry here and a
        /// matching block in Into.
        /// </summary>
        public enum Fields
        {
            AutoRefresh = 0,
            CalendarNumberOfDays = 1,
            /// <summary>
            /// Entries follow the property names exactly, because Into pairs each entry with the
            /// property of the same name.
            /// </summary>
            dmschsetUserId = 2,
            JobListAllocated = 3,
            JobListCallTypes = 4,
            JobListChangeRequest = 5,
            JobListCompany = 6,
            JobListCompanyCategories = 7,
            JobListCompleted = 8,
            JobListHelpdesk = 9,
            JobListInstallation = 10,
            JobListOnHold = 11,
            JobListOutcome = 12,
            JobListOwner = 13,
            JobListPlanned = 14,
            JobListPlannnedMaintenance = 15,
            JobListPriority = 16,
            JobListRaised = 17,
            JobListReseller = 18,
            JobListServiceArea = 19,
            JobListTravelling = 20,
            JobListWorking = 21,
            RecordStatus = 22,
            RefreshInterval = 23,
            SchedulerBankHolidays = 24,
            SchedulerOutOfHours = 25,
            SchedulerServiceSrea = 26,
            SchedulerTeam = 27,
            ScreenExpandSize = 28,
            SortColumnPlanned = 29,
            SortColumnUnplanned = 30,
            SortDirectionPlanned = 31,
            SortDirectionUnplanned = 32,
            UseResourceSchedule = 33
        }

        /// <summary>
        /// The builder returned by CopyRecord holds the source entity and two field lists. Into
        /// applies the lists, and AsZaltatoSummaryScheduler runs Into on a newly made record. Both
        /// lists start empty, and empty lists mean every entry in Fields is copied.
        /// </summary>
        public class ZaltatoSummarySchedulerCopyRecordRequest
        {
            private ZaltatoSummaryScheduler ParentEntity { get; set; }
            private ZaltatoSummaryScheduler TemplateSalesAccount { get; set; }

            /// <summary>
            /// While this list is empty it puts no limit on what is copied; once it is set, only
            /// the listed fields can be copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// A field in this list is skipped even when it also appears in IncludedFields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The source entity is kept by reference, so Into and AsZaltatoSummaryScheduler read its
            /// values when they are called, not when the request is built. A null entity only fails
            /// later, when Into reads from it.
            /// </summary>
            public ZaltatoSummarySchedulerCopyRecordRequest(ZaltatoSummaryScheduler entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it, so a second WithFields
            /// call discards the first. The required first parameter makes the list non-empty, so
            /// after this call any field left out is no longer copied. Duplicates do no harm,
            /// because Into only tests whether a field is in the list. The method returns the same
            /// request so calls can be chained.
            /// </summary>
            public ZaltatoSummarySchedulerCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The extra fields go in first and the required one is appended after them; this
                // order has no effect, because Into only checks membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call also replaces the exclude list. For example,
            /// ExceptFields(Fields.RecordStatus) copies the other 33 fields and leaves the target's
            /// RecordStatus as it was.
            /// </summary>
            public ZaltatoSummarySchedulerCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes each chosen property of the source onto template and leaves every other
            /// property of template untouched, so unchosen fields keep whatever template already
            /// held. A field is copied when it is not excluded and either nothing was included or
            /// it was included. For example, WithFields(AutoRefresh,
            /// RefreshInterval).ExceptFields(RefreshInterval) copies only AutoRefresh. A null
            /// template or source throws NullReferenceException at the first field that is copied;
            /// if every field is filtered out, neither object is read and nothing throws.
            /// </summary>
            public void Into(ZaltatoSummaryScheduler template)
            { 
                // Every block below runs this same test; only the enum entry and the property
                // change. All the copied values are strings or value types and are assigned
                // directly, so the copy shares no mutable state with the source.
                if (!ExcludedFields.Contains(Fields.AutoRefresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutoRefresh))) 
                    template.AutoRefresh = ParentEntity.AutoRefresh;

                if (!ExcludedFields.Contains(Fields.CalendarNumberOfDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalendarNumberOfDays))) 
                    template.CalendarNumberOfDays = ParentEntity.CalendarNumberOfDays;

                // A full copy gives the target the source's dmschsetUserId; adding
                // ExceptFields(Fields.dmschsetUserId) keeps the target's own value.
                if (!ExcludedFields.Contains(Fields.dmschsetUserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmschsetUserId))) 
                    template.dmschsetUserId = ParentEntity.dmschsetUserId;

                if (!ExcludedFields.Contains(Fields.JobListAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListAllocated))) 
                    template.JobListAllocated = ParentEntity.JobListAllocated;

                if (!ExcludedFields.Contains(Fields.JobListCallTypes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListCallTypes))) 
                    template.JobListCallTypes = ParentEntity.JobListCallTypes;

                if (!ExcludedFields.Contains(Fields.JobListChangeRequest) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListChangeRequest))) 
                    template.JobListChangeRequest = ParentEntity.JobListChangeRequest;

                if (!ExcludedFields.Contains(Fields.JobListCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListCompany))) 
                    template.JobListCompany = ParentEntity.JobListCompany;

                if (!ExcludedFields.Contains(Fields.JobListCompanyCategories) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListCompanyCategories))) 
                    template.JobListCompanyCategories = ParentEntity.JobListCompanyCategories;

                if (!ExcludedFields.Contains(Fields.JobListCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListCompleted))) 
                    template.JobListCompleted = ParentEntity.JobListCompleted;

                if (!ExcludedFields.Contains(Fields.JobListHelpdesk) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListHelpdesk))) 
                    template.JobListHelpdesk = ParentEntity.JobListHelpdesk;

                if (!ExcludedFields.Contains(Fields.JobListInstallation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListInstallation))) 
                    template.JobListInstallation = ParentEntity.JobListInstallation;

                if (!ExcludedFields.Contains(Fields.JobListOnHold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListOnHold))) 
                    template.JobListOnHold = ParentEntity.JobListOnHold;

                if (!ExcludedFields.Contains(Fields.JobListOutcome) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListOutcome))) 
                    template.JobListOutcome = ParentEntity.JobListOutcome;

                if (!ExcludedFields.Contains(Fields.JobListOwner) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListOwner))) 
                    template.JobListOwner = ParentEntity.JobListOwner;

                if (!ExcludedFields.Contains(Fields.JobListPlanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListPlanned))) 
                    template.JobListPlanned = ParentEntity.JobListPlanned;

                if (!ExcludedFields.Contains(Fields.JobListPlannnedMaintenance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListPlannnedMaintenance))) 
                    template.JobListPlannnedMaintenance = ParentEntity.JobListPlannnedMaintenance;

                if (!ExcludedFields.Contains(Fields.JobListPriority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListPriority))) 
                    template.JobListPriority = ParentEntity.JobListPriority;

                if (!ExcludedFields.Contains(Fields.JobListRaised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListRaised))) 
                    template.JobListRaised = ParentEntity.JobListRaised;

                if (!ExcludedFields.Contains(Fields.JobListReseller) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListReseller))) 
                    template.JobListReseller = ParentEntity.JobListReseller;

                if (!ExcludedFields.Contains(Fields.JobListServiceArea) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListServiceArea))) 
                    template.JobListServiceArea = ParentEntity.JobListServiceArea;

                if (!ExcludedFields.Contains(Fields.JobListTravelling) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListTravelling))) 
                    template.JobListTravelling = ParentEntity.JobListTravelling;

                if (!ExcludedFields.Contains(Fields.JobListWorking) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobListWorking))) 
                    template.JobListWorking = ParentEntity.JobListWorking;

                // RecordStatus is copied as a raw number, so unless it is excluded the target
                // takes the source's state, including 2 when the source is deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) 
                    template.RecordStatus = ParentEntity.RecordStatus;

                // Range attributes are not checked here, so a RefreshInterval outside its range on
                // the source is copied as it is.
                if (!ExcludedFields.Contains(Fields.RefreshInterval) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefreshInterval))) 
                    template.RefreshInterval = ParentEntity.RefreshInterval;

                if (!ExcludedFields.Contains(Fields.SchedulerBankHolidays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerBankHolidays))) 
                    template.SchedulerBankHolidays = ParentEntity.SchedulerBankHolidays;

                if (!ExcludedFields.Contains(Fields.SchedulerOutOfHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerOutOfHours))) 
                    template.SchedulerOutOfHours = ParentEntity.SchedulerOutOfHours;

                if (!ExcludedFields.Contains(Fields.SchedulerServiceSrea) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerServiceSrea))) 
                    template.SchedulerServiceSrea = ParentEntity.SchedulerServiceSrea;

                if (!ExcludedFields.Contains(Fields.SchedulerTeam) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerTeam))) 
                    template.SchedulerTeam = ParentEntity.SchedulerTeam;

                if (!ExcludedFields.Contains(Fields.ScreenExpandSize) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScreenExpandSize))) 
                    template.ScreenExpandSize = ParentEntity.ScreenExpandSize;

                if (!ExcludedFields.Contains(Fields.SortColumnPlanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortColumnPlanned))) 
                    template.SortColumnPlanned = ParentEntity.SortColumnPlanned;

                if (!ExcludedFields.Contains(Fields.SortColumnUnplanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortColumnUnplanned))) 
                    template.SortColumnUnplanned = ParentEntity.SortColumnUnplanned;

                if (!ExcludedFields.Contains(Fields.SortDirectionPlanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortDirectionPlanned))) 
                    template.SortDirectionPlanned = ParentEntity.SortDirectionPlanned;

                if (!ExcludedFields.Contains(Fields.SortDirectionUnplanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortDirectionUnplanned))) 
                    template.SortDirectionUnplanned = ParentEntity.SortDirectionUnplanned;

                if (!ExcludedFields.Contains(Fields.UseResourceSchedule) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseResourceSchedule))) 
                    template.UseResourceSchedule = ParentEntity.UseResourceSchedule;

            } 
            /// <summary>
            /// Builds a new record and fills it through Into, so the same include and exclude rules
            /// apply. Into never touches RecordId or the two date fields, so their values on the
            /// result depend only on how the record is made below.
            /// </summary>
            public ZaltatoSummaryScheduler AsZaltatoSummaryScheduler()
            {

                ZaltatoSummaryScheduler record;

                // ParentEntity is read here, so a null source throws before any record is made.
                if (ParentEntity.ParentContext != null)
                {
                    // The context must be a CompanyDatabase or the cast throws
                    // InvalidCastException. The call passes initialiseValues false and
                    // initialiseRecordId true, and Into then fills the record it returns.
                    record = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoSummaryScheduler(initialiseValues: false, initialiseRecordId: true);
                }
                else
                {
                    // The body of the parameterless constructor sets nothing, so any property Into
                    // does not copy keeps what the type and its base give it, and the record has
                    // no ParentContext.
                    record = new ZaltatoSummaryScheduler();
                }

                // Into runs after the record exists, so its chosen values replace any values the
                // record was created with.
                Into(record);

                return record;
            }
        }

        /// <summary>
        /// Leaves ParentContext unset and runs neither SetDefaultValues nor SetNewRecordId; a
        /// caller that needs either must call it. With no defaults set, RecordStatus is 0 and
        /// RecordStatusType reads as UnknownType.
        /// </summary>
        public ZaltatoSummaryScheduler()
        {

        }


        /// <summary>
        /// ParentContext is assigned first, and then the two flags act on their own: defaults
        /// without a new id, an id without defaults, both, or neither.
        /// </summary>
        public ZaltatoSummaryScheduler(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string property that maps to a column to an empty string instead of null,
        /// stamps both dates with Now(), and marks the record Active with the value 1. Booleans,
        /// ints and decimals are not touched, so they keep their current values, which are false or
        /// 0 on a new object. Calling it on an existing record overwrites those strings, both dates
        /// and the status.
        /// </summary>
        public void SetDefaultValues()
        {
            dmschsetUserId = "";
            SchedulerServiceSrea = "";
            SchedulerTeam = "";
            JobListServiceArea = "";
            JobListOnHold = "";
            JobListReseller = "";
            JobListPriority = "";
            JobListOutcome = "";
            JobListCallTypes = "";
            JobListCompany = "";
            SortDirectionPlanned = "";
            SortDirectionUnplanned = "";
            JobListCompanyCategories = "";
            // Now() is called once for each date, so the two values come from separate calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // RecordStatusType reads the value 1 as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId with a fresh NewId() result on every call, so calling it again gives
        /// the same object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// This returns a new builder every call. Nothing is copied until Into or
        /// AsZaltatoSummaryScheduler is called on it.
        /// </summary>
        public ZaltatoSummarySchedulerCopyRecordRequest CopyRecord()
        {
            return new ZaltatoSummarySchedulerCopyRecordRequest(this);
        }




        #region Persisted Table Fields

        /// <summary> 
        /// Domain Property: "UserID" / Database Column: [userid] char(10)
        /// </summary> 
		[Column("userid"), Display(Name = "User ID")]
        public virtual string dmschsetUserId { get; set; }
        /// <summary>
        /// Each underscore property repeats the column name and is marked Obsolete with error set
        /// to true, so any use of it fails to compile, and NotMapped keeps it out of the mapping;
        /// use the mapped property declared just above it instead.
        /// </summary>
        [Obsolete("Use property 'dmschsetUserId' instead.", true)]
        [NotMapped()]
        public virtual string _userid { get; set; }


        /// <summary> 
        /// Domain Property: "SchedulerServiceSrea" / Database Column: [sarea] char(10)
        /// </summary> 
		[Column("sarea"), Display(Name = "Scheduler Service Srea")]
        public virtual string SchedulerServiceSrea { get; set; }
        [Obsolete("Use property 'SchedulerServiceSrea' instead.", true)]
        [NotMapped()]
        public virtual string _sarea { get; set; }


        /// <summary> 
        /// Domain Property: "SchedulerTeam" / Database Column: [steam] char(10)
        /// </summary> 
		[Column("steam"), Display(Name = "Scheduler Team")]
        public virtual string SchedulerTeam { get; set; }
        [Obsolete("Use property 'SchedulerTeam' instead.", true)]
        [NotMapped()]
        public virtual string _steam { get; set; }


        /// <summary> 
        /// Domain Property: "SchedulerOutOfHours" / Database Column: [southours] nchar(1)
        /// </summary> 
		[Column("southours"), Display(Name = "Scheduler Out Of Hours")]
        public virtual bool SchedulerOutOfHours { get; set; }
        /// <summary>
        /// The summary gives this column as nchar(1) while the property is a bool; this class does
        /// not convert between the two.
        /// </summary>
        [Obsolete("Use property 'SchedulerOutOfHours' instead.", true)]
        [NotMapped()]
        public virtual bool _southours { get; set; }


        /// <summary> 
        /// Domain Property: "JobListServiceArea" / Database Column: [jarea] char(10)
        /// </summary> 
		[Column("jarea"), Display(Name = "Job List Service Area")]
        public virtual string JobListServiceArea { get; set; }
        [Obsolete("Use property 'JobListServiceArea' instead.", true)]
        [NotMapped()]
        public virtual string _jarea { get; set; }


        /// <summary> 
        /// Domain Property: "JobListRaised" / Database Column: [jraise] nchar(1)
        /// </summary> 
		[Column("jraise"), Display(Name = "Job List Raised")]
        public virtual bool JobListRaised { get; set; }
        [Obsolete("Use property 'JobListRaised' instead.", true)]
        [NotMapped()]
        public virtual bool _jraise { get; set; }


        /// <summary> 
        /// Domain Property: "JobListAllocated" / Database Column: [jallocate] nchar(1)
        /// </summary> 
		[Column("jallocate"), Display(Name = "Job List Allocated")]
        public virtual bool JobListAllocated { get; set; }
        [Obsolete("Use property 'JobListAllocated' instead.", true)]
        [NotMapped()]
        public virtual bool _jallocate { get; set; }


        /// <summary> 
        /// Domain Property: "JobListPlanned" / Database Column: [jplan] nchar(1)
        /// </summary> 
		[Column("jplan"), Display(Name = "Job List Planned")]
        public virtual bool JobListPlanned { get; set; }
        [Obsolete("Use property 'JobListPlanned' instead.", true)]
        [NotMapped()]
        public virtual bool _jplan { get; set; }


        /// <summary> 
        /// Domain Property: "JobListWorking" / Database Column: [jwork] nchar(1)
        /// </summary> 
		[Column("jwork"), Display(Name = "Job List Working")]
        public virtual bool JobListWorking { get; set; }
        [Obsolete("Use property 'JobListWorking' instead.", true)]
        [NotMapped()]
        public virtual bool _jwork { get; set; }


        /// <summary> 
        /// Domain Property: "JobListTravelling" / Database Column: [jtravel] nchar(1)
        /// </summary> 
		[Column("jtravel"), Display(Name = "Job List Travelling")]
        public virtual bool JobListTravelling { get; set; }
        [Obsolete("Use property 'JobListTravelling' instead.", true)]
        [NotMapped()]
        public virtual bool _jtravel { get; set; }


        /// <summary> 
        /// Domain Property: "JobListCompleted" / Database Column: [jcomplete] nchar(1)
        /// </summary> 
		[Column("jcomplete"), Display(Name = "Job List Completed")]
        public virtual bool JobListCompleted { get; set; }
        [Obsolete("Use property 'JobListCompleted' instead.", true)]
        [NotMapped()]
        public virtual bool _jcomplete { get; set; }


        /// <summary> 
        /// Domain Property: "JobListHelpdesk" / Database Column: [jhd] nchar(1)
        /// </summary> 
		[Column("jhd"), Display(Name = "Job List Helpdesk")]
        public virtual bool JobListHelpdesk { get; set; }
        [Obsolete("Use property 'JobListHelpdesk' instead.", true)]
        [NotMapped()]
        public virtual bool _jhd { get; set; }


        /// <summary> 
        /// Domain Property: "JobListInstallation" / Database Column: [jin] nchar(1)
        /// </summary> 
		[Column("jin"), Display(Name = "Job List Installation")]
        public virtual bool JobListInstallation { get; set; }
        [Obsolete("Use property 'JobListInstallation' instead.", true)]
        [NotMapped()]
        public virtual bool _jin { get; set; }


        /// <summary> 
        /// Domain Property: "JobListChangeRequest" / Database Column: [jcr] nchar(1)
        /// </summary> 
		[Column("jcr"), Display(Name = "Job List Change Request")]
        public virtual bool JobListChangeRequest { get; set; }
        [Obsolete("Use property 'JobListChangeRequest' instead.", true)]
        [NotMapped()]
        public virtual bool _jcr { get; set; }

		
        /// <summary> 
        /// Domain Property: "JobListPlannnedMaintenance" / Database Column: [jpm] nchar(1)
        /// </summary> 
		[Column("jpm"), Display(Name = "Job List Plannned Maintenance")]
        public virtual bool JobListPlannnedMaintenance { get; set; }
        [Obsolete("Use property 'JobListPlannnedMaintenance' instead.", true)]
        [NotMapped()]
        public virtual bool _jpm { get; set; }


        /// <summary> 
        /// Domain Property: "JobListOnHold" / Database Column: [jonhold] char(10)
        /// </summary> 
		[Column("jonhold"), Display(Name = "Job List On Hold")]
        public virtual string JobListOnHold { get; set; }
        [Obsolete("Use property 'JobListOnHold' instead.", true)]
        [NotMapped()]
        public virtual string _jonhold { get; set; }


        /// <summary> 
        /// Domain Property: "JobListReseller" / Database Column: [jreseller] char(10)
        /// </summary> 
		[Column("jreseller"), Display(Name = "Job List Reseller")]
        public virtual string JobListReseller { get; set; }
        [Obsolete("Use property 'JobListReseller' instead.", true)]
        [NotMapped()]
        public virtual string _jreseller { get; set; }


        /// <summary> 
        /// Domain Property: "JobListPriority" / Database Column: [jpriorty] char(10)
        /// </summary> 
		[Column("jpriorty"), Display(Name = "Job List Priority")]
        public virtual string JobListPriority { get; set; }
        [Obsolete("Use property 'JobListPriority' instead.", true)]
        [NotMapped()]
        public virtual string _jpriorty { get; set; }


        /// <summary> 
        /// Domain Property: "JobListOutcome" / Database Column: [joutcome] char(10)
        /// </summary> 
		[Column("joutcome"), Display(Name = "Job List Outcome")]
        public virtual string JobListOutcome { get; set; }
        [Obsolete("Use property 'JobListOutcome' instead.", true)]
        [NotMapped()]
        public virtual string _joutcome { get; set; }


        /// <summary> 
        /// Domain Property: "JobListOwner" / Database Column: [jowner] int
        /// </summary> 
		[Column("jowner"), Display(Name = "Job List Owner")]
        public virtual int JobListOwner { get; set; }
        /// <summary>
        /// JobListOwner is an int that SetDefaultValues does not set, so a new record holds 0 here
        /// until it is assigned.
        /// </summary>
        [Obsolete("Use property 'JobListOwner' instead.", true)]
        [NotMapped()]
        public virtual int _jowner { get; set; }


        /// <summary> 
        /// Domain Property: "JobListCallTypes" / Database Column: [jcalltype] char(50)
        /// </summary> 
		[Column("jcalltype"), Display(Name = "Job List Call Types")]
        public virtual string JobListCallTypes { get; set; }
        /// <summary>
        /// JobListCallTypes is the only char(50) column; the other char columns here are 10 or 4
        /// wide. None of these string properties has a length attribute, so their annotations do
        /// not check length.
        /// </summary>
        [Obsolete("Use property 'JobListCallTypes' instead.", true)]
        [NotMapped()]
        public virtual string _jcalltype { get; set; }


        /// <summary> 
        /// Domain Property: "JobListCompany" / Database Column: [jcompany] char(10)
        /// </summary> 
		[Column("jcompany"), Display(Name = "Job List Company")]
        public virtual string JobListCompany { get; set; }
        [Obsolete("Use property 'JobListCompany' instead.", true)]
        [NotMapped()]
        public virtual string _jcompany { get; set; }


        /// <summary> 
        /// Domain Property: "RefreshInterval" / Database Column: [refreshint] decimal
        /// </summary> 
		[Column("refreshint"), Display(Name = "Refresh Interval"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RefreshInterval { get; set; }
        /// <summary>
        /// Range allows -999 to 9999 for RefreshInterval. As a DataAnnotations attribute it is
        /// checked only when validation runs, not when the property is set.
        /// </summary>
        [Obsolete("Use property 'RefreshInterval' instead.", true)]
        [NotMapped()]
        public virtual decimal _refreshint { get; set; }


        /// <summary> 
        /// Domain Property: "UseResourceSchedule" / Database Column: [usersched] nchar(1)
        /// </summary> 
		[Column("usersched"), Display(Name = "Use Resource Schedule")]
        public virtual bool UseResourceSchedule { get; set; }
        [Obsolete("Use property 'UseResourceSchedule' instead.", true)]
        [NotMapped()]
        public virtual bool _usersched { get; set; }


        /// <summary> 
        /// Domain Property: "CalendarNumberOfDays" / Database Column: [numdays] decimal
        /// </summary> 
		[Column("numdays"), Display(Name = "Calendar Number Of Days"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CalendarNumberOfDays { get; set; }
        /// <summary>
        /// CalendarNumberOfDays is limited to -9 to 99 in the same way, so assigning 100 succeeds
        /// and fails only at validation.
        /// </summary>
        [Obsolete("Use property 'CalendarNumberOfDays' instead.", true)]
        [NotMapped()]
        public virtual decimal _numdays { get; set; }


        /// <summary> 
        /// Domain Property: "ScreenExpandSize" / Database Column: [expandsize] decimal
        /// </summary> 
        [Column("expandsize"), Display(Name = "Screen Expand Size"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal ScreenExpandSize { get; set; }
        /// <summary>
        /// ScreenExpandSize has the same -999 to 9999 range as RefreshInterval.
        /// </summary>
        [Obsolete("Use property 'ScreenExpandSize' instead.", true)]
        [NotMapped()]
        public virtual decimal _expandsize { get; set; }


        /// <summary> 
        /// Domain Property: "SortColumnPlanned" / Database Column: [scplan] int
        /// </summary> 

        [Column("scplan"), Display(Name = "Sort Column Planned"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SortColumnPlanned { get; set; }
        /// <summary>
        /// SortColumnPlanned, like SortColumnUnplanned below, is a decimal property with a Range of
        /// -9 to 99.
        /// </summary>
        [Obsolete("Use property 'SortColumnPlanned' instead.", true)]
        [NotMapped()]
        public virtual decimal _scplan { get; set; }


        /// <summary> 
        /// Domain Property: "SortColumnUnplanned" / Database Column: [scunplan] int
        /// </summary> 

        [Column("scunplan"), Display(Name = "Sort Column Unplanned"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SortColumnUnplanned { get; set; }
        [Obsolete("Use property 'SortColumnUnplanned' instead.", true)]
        [NotMapped()]
        public virtual decimal _scunplan { get; set; }


        /// <summary> 
        /// Domain Property: "SortDirectionPlanned" / Database Column: [sdplan] char(4)
        /// </summary> 
        [Column("sdplan"), Display(Name = "Sort Direction Planned")]

        public virtual string SortDirectionPlanned { get; set; }
        /// <summary>
        /// SortDirectionPlanned and SortDirectionUnplanned are char(4) strings that
        /// SetDefaultValues sets to empty; nothing in this class limits what text they hold.
        /// </summary>
        [Obsolete("Use property 'SortDirectionPlanned' instead.", true)]
        [NotMapped()]
        public virtual string _sdplan { get; set; }


        /// <summary> 
        /// Domain Property: "SortDirectionUnplanned" / Database Column: [sdunplan] char(4)
        /// </summary> 
        [Column("sdunplan"), Display(Name = "Sort Direction Unplanned")]

        public virtual string SortDirectionUnplanned { get; set; }
        [Obsolete("Use property 'SortDirectionUnplanned' instead.", true)]
        [NotMapped()]
        public virtual string _sdunplan { get; set; }


        /// <summary> 
        /// Domain Property: "JobListCompanyCategories" / Database Column: [jcompcat] char(10)
        /// </summary> 
		[Column("jcompcat"), Display(Name = "Job List Company Categories")]
        public virtual string JobListCompanyCategories { get; set; }
        [Obsolete("Use property 'JobListCompanyCategories' instead.", true)]
        [NotMapped()]
        public virtual string _jcompcat { get; set; }


        /// <summary> 
        /// Domain Property: "AutoRefresh" / Database Column: [autorefrsh] nchar(1)
        /// </summary> 
        [Column("autorefrsh"), Display(Name = "Auto Refresh")]

        public virtual bool AutoRefresh { get; set; }
        [Obsolete("Use property 'AutoRefresh' instead.", true)]
        [NotMapped()]
        public virtual bool _autorefrsh { get; set; }


        /// <summary> 
        /// Domain Property: "SchedulerBankHolidays" / Database Column: [sbankhols] nchar(1)
        /// </summary> 
        [Column("sbankhols"), Display(Name = "Scheduler Bank Holidays")]

        public virtual bool SchedulerBankHolidays { get; set; }
        [Obsolete("Use property 'SchedulerBankHolidays' instead.", true)]
        [NotMapped()]
        public virtual bool _sbankhols { get; set; }


        /// <summary> 
        /// Domain Property: "RecordCreationDate" / Database Column: [datecreated] datetime
        /// </summary> 
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// RecordCreationDate and RecordLastModifiedDate carry OperaRequired, and in this class
        /// only SetDefaultValues sets them. Into never copies them, so a copied record keeps the
        /// target's own dates.
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datecreated { get; set; }


        /// <summary> 
        /// Domain Property: "RecordLastModifiedDate" / Database Column: [datemodified] datetime
        /// </summary> 
		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datemodified { get; set; }


        /// <summary> 
        /// Domain Property: "RecordStatus" / Database Column: [state] smallint
        /// </summary> 
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus is the stored smallint; RecordStatusType below is a view over it and is not
        /// a column.
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped()]
        public virtual short _state { get; set; }

                #endregion


        #region Virtual / Read Only Fields

        /// <summary> 
        /// Convenience Value mapping to the field RecordStatus
        /// </summary> 
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Any other number, such as 0 on
            // a record built without defaults, reads as UnknownType.
            get
            {
                // These locals name the stored codes, but the setter below writes the same numbers
                // as literals, so changing a code means changing it in both places.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Setting Transaction or UnknownType matches no
            // case and leaves RecordStatus as it was; for example, when RecordStatus is 1,
            // assigning Transaction still reads back as Active.
            set
            {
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

                #endregion

    }
}
