/*
 * Maps each row of the njob table to a department entity for Entity Framework Core. The key is the
 * string department code, not the numeric id column. Besides the shared audit columns, a
 * description, a credit-budget flag and an external code, it exposes one-to-many collections from
 * the department to cashbook transfers, recurring transactions, nominal accounts, pre-journals,
 * histories and transactions.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("njob")]
    [PrimaryKey(nameof(NominalDepartmentCode))]
    public class NominalDepartment
    {
        /// <summary>
        /// RecordId still maps the id column but is not the key here, so lookups by key go through
        /// NominalDepartmentCode.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")] public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")] public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")] public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")] public virtual short RecordStatus { get; set; }
        [Column("no_job")]
        [Display(Name = "NominalDepartmentCode")]
        [Key]
        public virtual string NominalDepartmentCode { get; set; }
        [Column("no_desc")]
        [Display(Name = "Description")] public virtual string Description { get; set; }
        [Column("no_crbudg")]
        [Display(Name = "CreditBudget")] public virtual bool? CreditBudget { get; set; }
        [Column("no_extcode")]
        [Display(Name = "ExternalJobCode")] public virtual string ExternalJobCode { get; set; }

        /// <summary>
        /// These collections are virtual, so EF Core lazy-loading proxies can override them if
        /// proxies are enabled. Otherwise each one stays null until it is loaded or initialised.
        /// </summary>
        public virtual ICollection<ZalreZa.OData.Company.Models.CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
        public virtual ICollection<ZalreZa.OData.Company.Models.CashbookRecurringTransaction> CashbookRecurringTrans { get; set; }
        public virtual ICollection<ZalreZa.OData.Company.Models.NominalAccount> NominalAccountsNls { get; set; }
        public virtual ICollection<ZalreZa.OData.Company.Models.NominalPreJournal> NominalPreJournals { get; set; }
        public virtual ICollection<ZalreZa.OData.Company.Models.NominalHistory> NominalHistories { get; set; }
        public virtual ICollection<ZalreZa.OData.Company.Models.NominalTransaction> NominalTransactions { get; set; }
    }
}
