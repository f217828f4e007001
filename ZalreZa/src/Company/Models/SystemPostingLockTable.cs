using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    //zlock

    [Table("zlock")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemPostingLockTable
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
        /// text(10)
        /// </summary>
        [Column("zp_user")]
        [Display(Name = "LockingUserName")]
        public virtual string LockingUserName { get; set;}

        ///<summary>
        /// text(10)
        /// </summary>
        [Column("zp_process")]
        [Display(Name = "LockingProcessName")]
        public virtual string LockingProcessName { get; set;}
    }

}
