using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using EntityFrameworkCore.Projectables;
#pragma warning disable CS1573

namespace ZalreZa.OData.Company.Models
{
    ///<summary>
    /// This class defines the Opera entity PersonnelPatternHeader with the native name of hwkpat, which is stored on an ODBC database of type 'Progress'.
    /// It can be used to query and save information related to this Opera entity or the relationships it has with other Opera entities using Entity Framework Core.
    /// You must always consider that hwkpat is probably wrapped inside another name in Opera.
    ///
    /// The description of hwkpat is: Personnel Work Pattern Header File
    ///<para></para>
    ///<summary>
    [Table("hwkpat")]
    [PrimaryKey(nameof(PatternCode))]
    public class PersonnelPatternHeader
    {
            
        ///<summary>
        /// This property 'RecordId' is mapped to the database column 'id' with an Odbc column type of Integer.
        /// Its description is: Database Record Identifier.
        ///</summary>
        [Column("id")]
        [Display(Name = "RecordId")]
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
        /// This property 'PatternCode' is mapped to the database column 'hc_code' with an Odbc column type of Character, and it makes up part of the primary key for this table.
        /// Its description is: Pattern Code.
        ///</summary>
        [Column("hc_code")]
        [Display(Name = "PatternCode")]
        [Key()]
        public virtual string? PatternCode { get; set; }
            
        ///<summary>
        /// This property 'StartDate' is mapped to the database column 'hc_sdate' with an Odbc column type of Date.
        /// Its description is: Pattern Start Date.
        ///</summary>
        [Column("hc_sdate")]
        [Display(Name = "StartDate")]
        public virtual DateTime? StartDate { get; set; }
            
        ///<summary>
        /// This property 'PatternDescription' is mapped to the database column 'hc_desc' with an Odbc column type of Character.
        /// Its description is: Pattern Description.
        ///</summary>
        [Column("hc_desc")]
        [Display(Name = "PatternDescription")]
        public virtual string? PatternDescription { get; set; }
            
        ///<summary>
        /// This property 'IgnoreBankHolidaysFlag' is mapped to the database column 'hc_igbnk' with an Odbc column type of Bit.
        /// Its description is: Ignore Bank Holidays.
        ///</summary>
        [Column("hc_igbnk")]
        [Display(Name = "IgnoreBankHolidaysFlag")]
        public virtual bool? IgnoreBankHolidaysFlag { get; set; }
            
        ///<summary>
        /// This property 'ExtendedDescription' is mapped to the database column 'hc_memo' with an Odbc column type of LongVarchar.
        /// Its description is: Extended Description.
        ///</summary>
        [Column("hc_memo")]
        [Display(Name = "ExtendedDescription")]
        public virtual string? ExtendedDescription { get; set; }
            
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
            
        /// <summary>
        /// Navigation to the employee assignments of this pattern, loaded by Entity Framework Core
        /// through the virtual property. The null-forgiving initialiser only quiets the nullable
        /// warning: the collection is null until the context sets it, so code that builds a header
        /// by hand must assign a collection before adding to it.
        /// </summary>
        public virtual ICollection<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; } = null!;
            
        /// <summary>
        /// Navigation to the day rows of this pattern, linked by pattern code. The header key is
        /// PatternCode alone, so two headers with the same code cannot be saved, and renaming a
        /// code leaves existing detail rows pointing at the old value unless they are changed as
        /// well. Like the collection above, this starts as null despite the initialiser.
        /// </summary>
        public virtual ICollection<PersonnelPatternDetail> PersonnelPatternDetails { get; set; } = null!;
        
    }
}
