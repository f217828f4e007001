using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    //znotes

    [Table("znotes")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemNote
    { 
        ///<summary>
        /// Record Id
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]  
        public virtual int RecordId { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set;}

        ///<summary>
        /// TAB0064R
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set;}

        ///<summary>
        /// text(2)
        /// </summary>
        [Column("zn_module")]
        [Display(Name = "Ledger")]
        public virtual string Ledger { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("zn_account")]
        [Display(Name = "AccountCode")]
        public virtual string AccountCode { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("zn_extend")]
        [Display(Name = "Extend")]
        public virtual string Extend { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("sq_user")]
        [Display(Name = "User")]
        public virtual string User { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("sq_date")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set;}

        ///<summary>
        /// text(8)
        /// </summary>
        [Column("sq_time")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendedUser")]
        public virtual string AmendedUser { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendedCreationDate")]
        public virtual DateTime? AmendedCreationDate { get; set;}

        ///<summary>
        /// text(8)
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendedCreationTime")]
        public virtual string AmendedCreationTime { get; set;}

        ///<summary>
        /// rntf
        /// </summary>
        [Column("zn_note")]
        [Display(Name = "MemoNotes")]
        public virtual string MemoNotes { get; set;}

        ///<summary>
        /// rntf
        /// </summary>
        [Column("zn_actreq")]
        [Display(Name = "ActionRequired")]
        public virtual string ActionRequired { get; set;}

        ///<summary>
        /// email(80)
        /// </summary>
        [Column("zn_email")]
        [Display(Name = "Email")]
        public virtual string Email { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("zn_actdate")]
        [Display(Name = "ActionDate")]
        public virtual DateTime? ActionDate { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("zn_actcomp")]
        [Display(Name = "ActionCompleted")]
        public virtual bool? ActionCompleted { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("zn_compdte")]
        [Display(Name = "ActionCompletionDate")]
        public virtual DateTime? ActionCompletionDate { get; set;}

        ///<summary>
        /// dec(2,0)
        /// </summary>
        [Column("zn_priority")]
        [Display(Name = "Priority")]
        public virtual decimal? Priority { get; set;}

        ///<summary>
        /// text(100)
        /// </summary>
        [Column("zn_subject")]
        [Display(Name = "Subject")]
        public virtual string Subject { get; set;}

        ///<summary>
        /// Link znotes - zpa
        /// </summary>
        public virtual PurchaseAccount PurchaseAccountsPl { get; set;}

        ///<summary>
        /// Generate join path from ZNotes to zpaplt
        /// </summary>
        [Column("_Calculation_joinfield_znotes_PurchaseAccountsPl_b05f6fa13d13470484028a271a1aca85")]
        [NotMapped]
        [Display(Name = "_Calculation_joinfield_znotes_PurchaseAccountsPl_b05f6fa13d13470484028a271a1aca85")]
        public virtual string _Calculation_joinfield_znotes_PurchaseAccountsPl_b05f6fa13d13470484028a271a1aca85 { get; set;}

        ///<summary>
        /// Link znotes - zsa
        /// </summary>
        public virtual SalesAccount SalesAccountsSl { get; set;}

        ///<summary>
        /// Generate join path from ZNotes to zsaslt
        /// </summary>
        [Column("_Calculation_joinfield_znotes_SalesAccountsSl_8ef0b5be6ddd4589bd259282866bd9ff")]
        [NotMapped]
        [Display(Name = "_Calculation_joinfield_znotes_SalesAccountsSl_8ef0b5be6ddd4589bd259282866bd9ff")]
        public virtual string _Calculation_joinfield_znotes_SalesAccountsSl_8ef0b5be6ddd4589bd259282866bd9ff { get; set;}

        ///<summary>
        /// Link znotes - glc
        /// </summary>
        public virtual NominalAccount NominalAccounts { get; set;}

        ///<summary>
        /// Generate join path from ZNotes to znomlt
        /// </summary>
        [Column("_Calculation_joinfield_znotes_NominalAccounts_8d9e9b1dad70438e9003d3c14b3ea2e2")]
        [NotMapped]
        [Display(Name = "_Calculation_joinfield_znotes_NominalAccounts_8d9e9b1dad70438e9003d3c14b3ea2e2")]
        public virtual string _Calculation_joinfield_znotes_NominalAccounts_8d9e9b1dad70438e9003d3c14b3ea2e2 { get; set;}

        ///<summary>
        /// Generate join path from ZNotes to zgllt
        /// </summary>
        [Column("_Calculation_joinfield_znotes_NominalAccounts_3008fd5edcb14077becb7026a140518b")]
        [NotMapped]
        [Display(Name = "_Calculation_joinfield_znotes_NominalAccounts_3008fd5edcb14077becb7026a140518b")]
        public virtual string _Calculation_joinfield_znotes_NominalAccounts_3008fd5edcb14077becb7026a140518b { get; set;}
    }

}
