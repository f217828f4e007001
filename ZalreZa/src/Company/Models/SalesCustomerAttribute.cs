/*
 * Maps each row of the scontattr table to an Entity Framework Core entity keyed on RecordId. It
 * holds a Code and Description pair plus the same creation, modification and state columns as the
 * other entities, and has no navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table(@"scontattr")]
    [PrimaryKey(@"RecordId")]
    public class SalesCustomerAttribute
    {
        [Column(@"datecreated")]
        [Display(Name=nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column(@"datemodified")]
        [Display(Name=nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [Column(@"state")]
        [Display(Name=nameof(RecordStatus))]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// The key is declared both by [Key] here and by the "RecordId" literal on the class, so a
        /// rename must change both.
        /// </summary>
        [Column(@"id")]
        [Key]
        [Display(Name=nameof(RecordId))]
        public virtual int RecordId
        {
            get;
            set;
        }

        [Column(@"ca_code")]
        [Display(Name=nameof(Code))]
        public virtual string Code
        {
            get;
            set;
        }

        [Column(@"ca_desc")]
        [Display(Name=nameof(Description))]
        public virtual string Description
        {
            get;
            set;
        }
    }
}
