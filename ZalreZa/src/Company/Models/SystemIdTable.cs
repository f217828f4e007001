using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
#pragma warning disable CS1573

namespace ZalreZa.OData.Company.Models
{
    ///<summary>
    /// This class defines the Opera entity SystemIdTable with the native name of idtab, which is stored on an ODBC database of type 'Progress'.
    /// It can be used to query and save information related to this Opera entity or the relationships it has with other Opera entities using Entity Framework Core.
    /// You must always consider that idtab is probably wrapped inside another name in Opera.
    ///
    /// The description of idtab is: System Module - ID Tables
    ///<para></para>
    ///<summary>
    [Table("idtab")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemIdTable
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
        /// This property 'Record' is mapped to the database column 'id_uniqueid' with an Odbc column type of Numeric.
        /// Its description is: Record #.
        ///</summary>
        [Column("id_uniqueid")]
        [Display(Name = "Record")]
        public virtual decimal? Record { get; set; }
            
        ///<summary>
        /// This property 'Narrative' is mapped to the database column 'id_description' with an Odbc column type of Character.
        /// Its description is: Narrative.
        ///</summary>
        [Column("id_description")]
        [Display(Name = "Narrative")]
        public virtual string? Narrative { get; set; }
            
        ///<summary>
        /// This property 'LegacyInformation' is mapped to the database column 'id_oldtable_field' with an Odbc column type of Character.
        /// Its description is: Legacy Information.
        ///</summary>
        [Column("id_oldtable_field")]
        [Display(Name = "LegacyInformation")]
        public virtual string? LegacyInformation { get; set; }
            
        ///<summary>
        /// This property 'PrefixText' is mapped to the database column 'id_prefix_text' with an Odbc column type of Character.
        /// Its description is: Prefix Text.
        ///</summary>
        [Column("id_prefix_text")]
        [Display(Name = "PrefixText")]
        public virtual string? PrefixText { get; set; }
            
        ///<summary>
        /// This property 'ActualNumber' is mapped to the database column 'id_numericid' with an Odbc column type of Numeric.
        /// Its description is: Actual Number.
        ///</summary>
        [Column("id_numericid")]
        [Display(Name = "ActualNumber")]
        public virtual decimal? ActualNumber { get; set; }
            
        ///<summary>
        /// This property 'SuffixText' is mapped to the database column 'id_suffix_text' with an Odbc column type of Character.
        /// Its description is: Suffix Text.
        ///</summary>
        [Column("id_suffix_text")]
        [Display(Name = "SuffixText")]
        public virtual string? SuffixText { get; set; }
            
        ///<summary>
        /// This property 'MaxiumumNumber' is mapped to the database column 'id_max_number' with an Odbc column type of Numeric.
        /// Its description is: Maxiumum Number.
        ///</summary>
        [Column("id_max_number")]
        [Display(Name = "MaxiumumNumber")]
        public virtual decimal? MaxiumumNumber { get; set; }
            
        ///<summary>
        /// This property 'MaximumWidth' is mapped to the database column 'id_max_num_width' with an Odbc column type of Numeric.
        /// Its description is: Maximum Width.
        ///</summary>
        [Column("id_max_num_width")]
        [Display(Name = "MaximumWidth")]
        public virtual decimal? MaximumWidth { get; set; }
        
    }
}
