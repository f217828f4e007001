/*
 * Maps a job type row to an EF Core entity keyed by its id column rather than its code. The row
 * holds a code, a description and a set of defaults and switches. Most columns are nullable: six
 * tri-state bool? switches, a decimal day count, four int? ids and several strings. None of these
 * ids has a navigation property, so the records they point to never load with this entity. The
 * properties are plain virtual auto-properties with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dminvcod")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoHelpdeskJobType
    {
        /// <summary>
        /// Because the key is RecordId, the model lets two rows share a jtcode value.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId
        {
            get;
            set;
        }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Not the key, so a lookup by dminvcodCode can return more than one row and should not
        /// assume a single match.
        /// </summary>
        [Column("jtcode")]
        [Display(Name = "dminvcodCode")]
        public virtual string dminvcodCode
        {
            get;
            set;
        }

        [Column("jtdesc")]
        [Display(Name = "dminvcodDescription")]
        public virtual string dminvcodDescription
        {
            get;
            set;
        }

        /// <summary>
        /// bool? has three states, and null is neither true nor false. if
        /// (jobType.WorksheetItemsFoc) does not compile, so callers need == true or ?? false. In a
        /// LINQ query, == false does not match NULL rows.
        /// </summary>
        [Column("jtfoc")]
        [Display(Name = "WorksheetItemsFoc")]
        public virtual bool? WorksheetItemsFoc
        {
            get;
            set;
        }

        /// <summary>
        /// Each flag is stored on its own; nothing here stops WorksheetItemsFoc and
        /// WorksheetItemsChargeable from both being true.
        /// </summary>
        [Column("jtcharge")]
        [Display(Name = "WorksheetItemsChargeable")]
        public virtual bool? WorksheetItemsChargeable
        {
            get;
            set;
        }

        [Column("jtopp")]
        [Display(Name = "AutoCreateSalesOpportunity")]
        public virtual bool? AutoCreateSalesOpportunity
        {
            get;
            set;
        }

        [Column("jtjc")]
        [Display(Name = "dminvcodNotUsed")]
        public virtual bool? dminvcodNotUsed
        {
            get;
            set;
        }

        [Column("jtfixed")]
        [Display(Name = "FixedPriceViaQuotation")]
        public virtual bool? FixedPriceViaQuotation
        {
            get;
            set;
        }

        [Column("referred")]
        [Display(Name = "OpportunityReferralMethod")]
        public virtual string OpportunityReferralMethod
        {
            get;
            set;
        }

        [Column("salestage")]
        [Display(Name = "OpportunitySalesStage")]
        public virtual string OpportunitySalesStage
        {
            get;
            set;
        }

        [Column("saletype")]
        [Display(Name = "OpportunitySalesType")]
        public virtual string OpportunitySalesType
        {
            get;
            set;
        }

        /// <summary>
        /// decimal? keeps fractional day counts exactly. Adding it to a date needs a conversion:
        /// AddDays((double)ForcastedClosePlusDays.Value) with 2.5 moves the date 2 days 12 hours.
        /// Reading .Value when the property is null throws InvalidOperationException.
        /// </summary>
        [Column("plusdays")]
        [Display(Name = "ForcastedClosePlusDays")]
        public virtual decimal? ForcastedClosePlusDays
        {
            get;
            set;
        }

        /// <summary>
        /// Another tri-state switch; a NULL here is distinct from false and needs the same care as
        /// the flags above.
        /// </summary>
        [Column("pipeexcl")]
        [Display(Name = "dminvcodExcludeFromPipeline")]
        public virtual bool? dminvcodExcludeFromPipeline
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultOwnerId and DefaultAllocateTo are separate nullable ints with no relationship
        /// declared, so the model does not tie either to another table.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "DefaultOwnerId")]
        public virtual int? DefaultOwnerId
        {
            get;
            set;
        }

        [Column("calldesc")]
        [Display(Name = "DefaultHelpdeskDescription")]
        public virtual string DefaultHelpdeskDescription
        {
            get;
            set;
        }

        [Column("resolution")]
        [Display(Name = "DefaultHelpdeskResolution")]
        public virtual string DefaultHelpdeskResolution
        {
            get;
            set;
        }

        [Column("allocownid")]
        [Display(Name = "DefaultAllocateTo")]
        public virtual int? DefaultAllocateTo
        {
            get;
            set;
        }

        /// <summary>
        /// A free string with no length limit or list of values declared here.
        /// </summary>
        [Column("priority")]
        [Display(Name = "dminvcodDefaultPriority")]
        public virtual string dminvcodDefaultPriority
        {
            get;
            set;
        }

        [Column("billto")]
        [Display(Name = "DefaultBillTo")]
        public virtual string DefaultBillTo
        {
            get;
            set;
        }

        [Column("slaprofile")]
        [Display(Name = "DefaultSlaProfileOverride")]
        public virtual string DefaultSlaProfileOverride
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultInsurerId and DefaultSubcontractorId are stored as NULL when unset and carry no
        /// foreign key in this model.
        /// </summary>
        [Column("insurerid")]
        [Display(Name = "DefaultInsurerId")]
        public virtual int? DefaultInsurerId
        {
            get;
            set;
        }

        [Column("repstatid")]
        [Display(Name = "DefaultSubcontractorId")]
        public virtual int? DefaultSubcontractorId
        {
            get;
            set;
        }

        /// <summary>
        /// The outcome and fault codes are held as plain strings. Matching them against other code
        /// rows is a string comparison that the query must spell out.
        /// </summary>
        [Column("outcome")]
        [Display(Name = "DefaultOutcomeCode")]
        public virtual string DefaultOutcomeCode
        {
            get;
            set;
        }

        [Column("faultcode")]
        [Display(Name = "DefaultFaultCode")]
        public virtual string DefaultFaultCode
        {
            get;
            set;
        }
    }
}
