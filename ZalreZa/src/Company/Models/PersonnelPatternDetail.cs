using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
#pragma warning disable CS1573

namespace ZalreZa.OData.Company.Models
{
    ///<summary>
    /// This class defines the Opera entity PersonnelPatternDetail with the native name of hwpatd, which is stored on an ODBC database of type 'Progress'.
    /// It can be used to query and save information related to this Opera entity or the relationships it has with other Opera entities using Entity Framework Core.
    /// You must always consider that hwpatd is probably wrapped inside another name in Opera.
    ///
    /// The description of hwpatd is: Personnel Work Pattern Detail File
    ///<para></para>
    ///<summary>
    [Table("hwpatd")]
    [PrimaryKey(nameof(RecordId))]
    public class PersonnelPatternDetail
    {
            
        ///<summary>
        /// This property 'RecordId' is mapped to the database column 'id' with an Odbc column type of Integer, and it makes up part of the primary key for this table.
        /// Its description is: Database Record Identifier.
        ///</summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
        public virtual int RecordId { get; set; }
            
        ///<summary>
        /// This property 'RecordCreationDate' is mapped to the database column 'datecreated' with an Odbc column type of Date.
        /// Its description is: DateTime when Account Code Record Created.
        ///</summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
            
        ///<summary>
        /// This property 'RecordLastModifiedDate' is mapped to the database column 'datemodified' with an Odbc column type of Date.
        /// Its description is: DateTime of Last Modification to Account Code Record.
        ///</summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
            
        ///<summary>
        /// This property 'RecordStatus' is mapped to the database column 'state' with an Odbc column type of SmallInt.
        /// Its description is: Account Code Record Status.
        ///</summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
            
        ///<summary>
        /// This property 'PatternCode' is mapped to the database column 'hx_code' with an Odbc column type of Character.
        /// Its description is: Pattern Code.
        ///</summary>
        [Column("hx_code")]
        [Display(Name = "PatternCode")]
        public virtual string? PatternCode { get; set; }
            
        ///<summary>
        /// This property 'DayNumber' is mapped to the database column 'hx_dayno' with an Odbc column type of Numeric.
        /// Its description is: Pattern Day Number.
        ///</summary>
        [Column("hx_dayno")]
        [Display(Name = "DayNumber")]
        public virtual decimal? DayNumber { get; set; }
            
        ///<summary>
        /// This property 'StartTime' is mapped to the database column 'hx_start' with an Odbc column type of Character.
        /// Its description is: Pattern Start Time.
        ///</summary>
        [Column("hx_start")]
        [Display(Name = "StartTime")]
        public virtual string? StartTime { get; set; }
            
        ///<summary>
        /// This property 'EndTime' is mapped to the database column 'hx_end' with an Odbc column type of Character.
        /// Its description is: Pattern End Time.
        ///</summary>
        [Column("hx_end")]
        [Display(Name = "EndTime")]
        public virtual string? EndTime { get; set; }
            
        ///<summary>
        /// This property 'BreakDuration' is mapped to the database column 'hx_break' with an Odbc column type of Numeric.
        /// Its description is: Pattern Break Duration.
        ///</summary>
        [Column("hx_break")]
        [Display(Name = "BreakDuration")]
        public virtual decimal? BreakDuration { get; set; }
            
        ///<summary>
        /// This property 'WorkDuration' is mapped to the database column 'hx_wtime' with an Odbc column type of Numeric.
        /// Its description is: Pattern Work Duration.
        ///</summary>
        [Column("hx_wtime")]
        [Display(Name = "WorkDuration")]
        public virtual decimal? WorkDuration { get; set; }
            
        ///<summary>
        /// This property 'Comments' is mapped to the database column 'hx_comm' with an Odbc column type of Character.
        /// Its description is: Comments.
        ///</summary>
        [Column("hx_comm")]
        [Display(Name = "Comments")]
        public virtual string? Comments { get; set; }
            
        ///<summary>
        /// This property 'CreationDate' is mapped to the database column 'sq_crdate' with an Odbc column type of Date.
        /// Its description is: Date Created.
        ///</summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
            
        ///<summary>
        /// This property 'CreationTime' is mapped to the database column 'sq_crtime' with an Odbc column type of Character.
        /// Its description is: Time Created (HH:MM:SS).
        ///</summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string? CreationTime { get; set; }
            
        ///<summary>
        /// This property 'CreationUser' is mapped to the database column 'sq_cruser' with an Odbc column type of Character.
        /// Its description is: Name of User who Created.
        ///</summary>
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string? CreationUser { get; set; }
            
        ///<summary>
        /// This property 'AmendmentDate' is mapped to the database column 'sq_amdate' with an Odbc column type of Date.
        /// Its description is: Date Amended.
        ///</summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
            
        ///<summary>
        /// This property 'AmendmentTime' is mapped to the database column 'sq_amtime' with an Odbc column type of Character.
        /// Its description is: Time Amended (HH:MM:SS).
        ///</summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string? AmendmentTime { get; set; }
            
        ///<summary>
        /// This property 'AmendmentUser' is mapped to the database column 'sq_amuser' with an Odbc column type of Character.
        /// Its description is: Name of User who Amended.
        ///</summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string? AmendmentUser { get; set; }
            
        ///<summary>
        /// This property 'PwxUniqueId' is mapped to the database column 'pwxid' with an Odbc column type of Character.
        /// Its description is: PWX Unique Id.
        ///</summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string? PwxUniqueId { get; set; }
            
        /// <summary>
        /// Parent header for this day row, matched on the header's PatternCode. Although typed as
        /// non-null, it holds null until the header is loaded or attached, and a detail whose code
        /// has no header leaves it empty. This table's own key is RecordId, so nothing here stops
        /// two rows with the same pattern code and day number.
        /// </summary>
        public virtual PersonnelPatternHeader Pattern { get; set; } = null!;
        
    }
}
