using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    //zcodat

    [Table("zcodat")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemCompanyControl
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
        /// date(10)
        /// </summary>
        [Column("co_lastvrn")]
        [Display(Name = "LastTaxReturnDate")]
        public virtual DateTime? LastTaxReturnDate { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("co_lastesl")]
        [Display(Name = "LastEslDate")]
        public virtual DateTime? LastEslDate { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("co_lastssd")]
        [Display(Name = "LastSdDate")]
        public virtual DateTime? LastSdDate { get; set;}

        ///<summary>
        /// date(10)
        /// </summary>
        [Column("co_lstesl2")]
        [Display(Name = "SubmitDateForServicesEsl")]
        public virtual DateTime? SubmitDateForServicesEsl { get; set;}
    }

}
