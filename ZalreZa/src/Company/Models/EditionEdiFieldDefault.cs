using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
		/// <summary>
		/// Defaults Setup
		/// </summary>
		[Table("ldefa")]
		[PrimaryKey("RecordId")]

		    public class EditionEdiFieldDefault
			{
                /// <summary>
                /// Record Id
                /// </summary>

                [Display(Name="RecordId")]

                [Key]
                [Column("id")]
                public virtual int RecordId { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="RecordCreationDate")]

                [Column("datecreated")]
                public virtual System.DateTime RecordCreationDate { get; set; }

                /// <summary>
                /// Date Last Modified
                /// </summary>

                [Display(Name="RecordLastModifiedDate")]

                [Column("datemodified")]
                public virtual System.DateTime RecordLastModifiedDate { get; set; }

                /// <summary>
                /// Record Status (Obsolete)
                /// </summary>

                [Display(Name="RecordStatus")]

                [Column("state")]
                public virtual short RecordStatus { get; set; }

                /// <summary>
                /// Message Name
                /// </summary>

                [Display(Name="MessageName")]

                [Column("lf_message")]
                public virtual string MessageName { get; set; }

                /// <summary>
                /// Level No
                /// </summary>

                [Display(Name="LevelNo")]

                [Column("lf_level")]
                public virtual decimal? LevelNo { get; set; }

                /// <summary>
                /// Segment
                /// </summary>

                [Display(Name="Segment")]

                [Column("lf_segment")]
                public virtual string Segment { get; set; }

                /// <summary>
                /// Field Name
                /// </summary>

                [Display(Name="FieldName")]

                [Column("lf_element")]
                public virtual string FieldName { get; set; }

                /// <summary>
                /// Default Value
                /// </summary>

                [Display(Name="DefaultValue")]

                [Column("lf_default")]
                public virtual string DefaultValue { get; set; }

                /// <summary>
                /// Force Entry
                /// </summary>

                [Display(Name="ForceEntry")]

                [Column("lf_force")]
                public virtual Nullable<bool> ForceEntry { get; set; }

                /// <summary>
                /// Account Code
                /// </summary>

                [Display(Name="AccountCode")]

                [Column("lf_account")]
                public virtual string AccountCode { get; set; }

                /// <summary>
                /// Advanced Default
                /// </summary>

                [Display(Name="AdvancedDefault")]

                [Column("lf_memo")]
                public virtual string AdvancedDefault { get; set; }

                /// <summary>
                /// Edition Level Alias
                /// </summary>

                [Display(Name="EditionLevelAlias")]

                [Column("lf_falias")]
                public virtual decimal? EditionLevelAlias { get; set; }

                /// <summary>
                /// Edition Field Name
                /// </summary>

                [Display(Name="EditionFieldName")]

                [Column("lf_fname")]
                public virtual string EditionFieldName { get; set; }

                /// <summary>
                /// Created Date
                /// </summary>

                [Display(Name="CreationDate")]

                [Column("sq_crdate")]
                public virtual Nullable<System.DateTime> CreationDate { get; set; }

                /// <summary>
                /// Creation Time
                /// </summary>

                [Display(Name="CreationTime")]

                [Column("sq_crtime")]
                public virtual string CreationTime { get; set; }

                /// <summary>
                /// Created User Name
                /// </summary>

                [Display(Name="CreationUserName")]

                [Column("sq_cruser")]
                public virtual string CreationUserName { get; set; }

                /// <summary>
                /// Amendment Date
                /// </summary>

                [Display(Name="AmendmentDate")]

                [Column("sq_amdate")]
                public virtual Nullable<System.DateTime> AmendmentDate { get; set; }

                /// <summary>
                /// Amendment Time
                /// </summary>

                [Display(Name="AmendmentTime")]

                [Column("sq_amtime")]
                public virtual string AmendmentTime { get; set; }

                /// <summary>
                /// Amendment User
                /// </summary>

                [Display(Name="AmendmentUser")]

                [Column("sq_amuser")]
                public virtual string AmendmentUser { get; set; }

            }
}
