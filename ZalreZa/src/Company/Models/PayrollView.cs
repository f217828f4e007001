using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    //wview

    [Table("wview")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollView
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
        /// text(6)
        /// </summary>
        [Column("wv_code")]
        [Display(Name = "ViewCode")]
        public virtual string ViewCode { get; set;}

        ///<summary>
        /// text(40)
        /// </summary>
        [Column("wv_name")]
        [Display(Name = "ViewName")]
        public virtual string ViewName { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("wv_sysview")]
        [Display(Name = "SystemView")]
        public virtual bool? SystemView { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl1")]
        [Display(Name = "Level1View")]
        public virtual string Level1View { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl2")]
        [Display(Name = "Level2View")]
        public virtual string Level2View { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl3")]
        [Display(Name = "Level3View")]
        public virtual string Level3View { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl4")]
        [Display(Name = "Level4View")]
        public virtual string Level4View { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl5")]
        [Display(Name = "Level5View")]
        public virtual string Level5View { get; set;}

        ///<summary>
        /// text(6)
        /// </summary>
        [Column("wv_lvl6")]
        [Display(Name = "Level6View")]
        public virtual string Level6View { get; set;}

        ///<summary>
        /// yes/no(1)
        /// </summary>
        [Column("wv_default")]
        [Display(Name = "DefaultView")]
        public virtual bool? DefaultView { get; set;}
    }

}
