/*
 * Maps an industry category row, keyed by its string code, to an EF Core entity that also carries
 * a collection of related CRMCompany entities. The properties are plain virtual auto-properties
 * bound to columns by attribute, with no logic of their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmindcat")]
    [PrimaryKey(nameof(IndustryCategoryCode))]
    public class CRMIndustryCategory
    {
        [Column("id")]
        [Display(Name = "RecordId")]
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
        /// The string code is the key, so it must be non-null and unique among tracked categories.
        /// The integer id column beside it plays no part in identity.
        /// </summary>
        [Column("code")]
        [Display(Name = "IndustryCategoryCode")]
        [Key]
        public virtual string IndustryCategoryCode
        {
            get;
            set;
        }

        [Column("descript")]
        [Display(Name = "IndustryCategoryDescription")]
        public virtual string IndustryCategoryDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Not initialised here, so on a new instance it is null until EF Core fills it or a caller
        /// assigns a collection. Calling Add on it first needs a new list.
        /// </summary>
        public virtual ICollection<CRMCompany> CRMCompanies
        {
            get;
            set;
        }
    }
}
