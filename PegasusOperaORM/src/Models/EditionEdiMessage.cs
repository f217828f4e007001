/*
 * Maps one row of the lmess table to an entity whose properties name their columns through Column
 * attributes, and gives three ways to fill it. The constructor can store a parent context, then
 * set empty-string defaults, then assign a new record id. SetDefaultValues and SetNewRecordId can
 * also be called on their own. CopyRecord starts a fluent copy: the nested request keeps a
 * reference to the source plus include and exclude lists of Fields values, and Into tests every
 * Fields member against those lists before assigning the matching property on a target.
 * AsEditionEdiMessage first creates that target, through the parent context when there is one, and
 * then runs Into. RecordStatusType converts the short RecordStatus column to and from
 * RecordStatusTypes, and the underscore properties repeat the raw column names but fail
 * compilation if referenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// EditionEdiMessage Domain Entity
    /// </summary>
    [Table("lmess")]
    public class EditionEdiMessage : CoreModelClass
    {
        /// <summary>
        /// Returns the name of the database table
        /// </summary>
        /// <returns>Name of Table</returns>
        public override string GetTableName()
        {
            // This literal must match the Table attribute on the class and the literal in
            // GetDatabaseTableName. The three are written separately, so renaming the table means
            // editing all three places.
            return "lmess";
        }

        /// <summary>
        /// Returns the name of the database table
        /// </summary>
        /// <returns>Name of Table</returns>
        public static string GetDatabaseTableName()
        {
            // Returns the same literal as GetTableName, but as a static method it can be called
            // without an instance.
            return "lmess";
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
		public EditionEdiMessage()
		{
			
		}

        /// <summary>
        /// Constructor with Parent CompanyDatatabase Context
        /// </summary>
        /// <param name="parentContext">Parent Database Context</param>
        /// <param name="setDefaultValues">Indicates if you want to set the default values</param>
        /// <param name="setRecordNewId">Indicates if you want to create a new unique Id</param>
        public EditionEdiMessage(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run, and AsEditionEdiMessage later
            // reads it to decide how copies are created. If setDefaultValues is false, the strings
            // stay null, both required dates stay DateTime.MinValue and RecordStatus stays 0,
            // which RecordStatusType reports as UnknownType.
            this.ParentContext = parentContext;

            // First set the default values if the flag is set
            if (setDefaultValues) this.SetDefaultValues();

            // Second create a new record id
            if (setRecordNewId) this.SetNewRecordId();

        }

        /// <summary>
        /// Set the default values for this record
        /// </summary>
        public void SetDefaultValues()
        {
            // Each mapped string column gets an empty string, overwriting any value already held,
            // so calling this on a loaded entity resets it. The decimal VersionLevel, FileLevel
            // and SegmentIdentLength properties are not touched; on a fresh object they stay 0,
            // which lies inside both the -9 to 99 and the 0 to 9 ranges. The nullable
            // MessageRevisionDte, CreationDate and AmendmentDate are left alone as well, so on a
            // new object they remain null.
            this.MessageName = "";
            this.MessageDescription = "";
            this.SourceOfMessage = "";
            this.MessageType = "";
            this.ExternalType = "";
            this.SegmentsLevel1 = "";
            this.SegmentsLevel2 = "";
            this.SegmentsLevel3 = "";
            this.SegmentsLevel4 = "";
            this.SegmentsLevel5 = "";
            this.SegmentsLevel6 = "";
            this.SegmentsLevel7 = "";
            this.SegmentsLevel8 = "";
            this.SegmentsLevel9 = "";
            this.LevelHeading1 = "";
            this.LevelHeading2 = "";
            this.LevelHeading3 = "";
            this.LevelHeading4 = "";
            this.LevelHeading5 = "";
            this.LevelHeading6 = "";
            this.LevelHeading7 = "";
            this.LevelHeading8 = "";
            this.LevelHeading9 = "";
            this.FieldSeperator = "";
            this.FeatureIndicator = "";
            // CreationTime and AmendmentTime are string columns kept apart from the nullable
            // CreationDate and AmendmentDate. After defaults, the times are empty strings while
            // the dates stay null.
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.SegmentGroupLevel1 = "";
            this.SegmentGroupLevel2 = "";
            this.SegmentGroupLevel3 = "";
            this.SegmentGroupLevel4 = "";
            this.SegmentGroupLevel5 = "";
            this.SegmentGroupLevel6 = "";
            this.SegmentGroupLevel7 = "";
            this.SegmentGroupLevel8 = "";
            this.SegmentGroupLevel9 = "";
            this.SegmentSequenceL1 = "";
            this.SegmentSequenceL2 = "";
            this.SegmentSequenceL3 = "";
            this.SegmentSequenceL4 = "";
            this.SegmentSequenceL5 = "";
            this.SegmentSequenceL6 = "";
            this.SegmentSequenceL7 = "";
            this.SegmentSequenceL8 = "";
            this.SegmentSequenceL9 = "";
            // RecordCreationDate and RecordLastModifiedDate are non-nullable and carry
            // OperaRequired with DateType, so setting them here gives a new record values for both
            // required date columns. Each value comes from its own call to the Now method of
            // CoreModelClass, which this class calls without qualification.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Stores 1, which the RecordStatusType getter maps to Active. A record built with
            // defaults therefore starts out Active.
            this.RecordStatus = Convert.ToInt16(1);
        }


        /// <summary>
        /// Create a new record id for this entity
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces whatever RecordId held with the result of NewId. Calling this on an entity
            // that already has an id gives it a different one.
            this.RecordId = this.NewId();
        }


        /// <summary>
		/// Returns a copy request object which you can either use to copy this entity into a template entity or returning a new copy
		/// </summary>
		/// <returns></returns>
		public EditionEdiMessageCopyRecordRequest CopyRecord()
        {
            // Each call builds a fresh request with empty include and exclude lists. Field choices
            // made for one copy therefore never carry over to the next CopyRecord call.
            return new EditionEdiMessageCopyRecordRequest(this);
        }

        /// <summary>
        /// Message Name
        /// </summary>
        [Column("lm_message")]
        [Display(Name = "Message Name")]
        public virtual string MessageName { get; set; }

        /// <summary>
        /// NotMapped keeps this twin out of the column mapping. Obsolete with true turns any use of
        /// it into a compile error that names MessageName, so only MessageName reads and writes the
        /// lm_message column. The other underscore twins below follow the same pattern for their
        /// own columns.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MessageName' instead.", true)]
        public virtual string _lm_message { get; set; }

        /// <summary>
        /// Message Description
        /// </summary>
        [Column("lm_desc")]
        [Display(Name = "Message Description")]
        public virtual string MessageDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MessageDescription' instead.", true)]
        public virtual string _lm_desc { get; set; }

        /// <summary>
        /// Message Revision Date
        /// </summary>
        [Column("lm_rdate")]
        [Display(Name = "Message Revision Dte")]
        public virtual DateTime? MessageRevisionDte { get; set; }

        /// <summary>
        /// The twin keeps the nullable DateTime type of MessageRevisionDte, so code and mapping
        /// line up on the property name alone. SetDefaultValues does not set MessageRevisionDte, so
        /// a new record leaves it null.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MessageRevisionDte' instead.", true)]
        public virtual DateTime? _lm_rdate { get; set; }

        /// <summary>
        /// Source of Message
        /// </summary>
        [Column("lm_source")]
        [Display(Name = "Source of Message")]
        public virtual string SourceOfMessage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SourceOfMessage' instead.", true)]
        public virtual string _lm_source { get; set; }

        /// <summary>
        /// Message Type
        /// </summary>
        [Column("lm_mtype")]
        [Display(Name = "Message Type")]
        public virtual string MessageType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MessageType' instead.", true)]
        public virtual string _lm_mtype { get; set; }

        /// <summary>
        /// External Type
        /// </summary>
        [Column("lm_xtype")]
        [Display(Name = "External Type")]
        public virtual string ExternalType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExternalType' instead.", true)]
        public virtual string _lm_xtype { get; set; }

        /// <summary>
        /// Segments Level 1
        /// </summary>
        [Column("lm_level1")]
        [Display(Name = "Segments Level 1")]
        public virtual string SegmentsLevel1 { get; set; }

        /// <summary>
        /// Levels 1 to 9 form parallel families that share column stems: SegmentsLevel uses
        /// lm_levelN, LevelHeading lm_levelNt, VersionLevel lm_levelNv, FileLevel lm_levelNf,
        /// SegmentGroupLevel lm_levelNg and SegmentSequenceL lm_levelNs. Adding or changing a level
        /// means touching the property, its twin, SetDefaultValues where it is a string, the Fields
        /// enum and a line in Into.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel1' instead.", true)]
        public virtual string _lm_level1 { get; set; }

        /// <summary>
        /// Segments Level 2
        /// </summary>
        [Column("lm_level2")]
        [Display(Name = "Segments Level 2")]
        public virtual string SegmentsLevel2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel2' instead.", true)]
        public virtual string _lm_level2 { get; set; }

        /// <summary>
        /// Segments Level 3
        /// </summary>
        [Column("lm_level3")]
        [Display(Name = "Segments Level 3")]
        public virtual string SegmentsLevel3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel3' instead.", true)]
        public virtual string _lm_level3 { get; set; }

        /// <summary>
        /// Segments Level 4
        /// </summary>
        [Column("lm_level4")]
        [Display(Name = "Segments Level 4")]
        public virtual string SegmentsLevel4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel4' instead.", true)]
        public virtual string _lm_level4 { get; set; }

        /// <summary>
        /// Segments Level 5
        /// </summary>
        [Column("lm_level5")]
        [Display(Name = "Segments Level 5")]
        public virtual string SegmentsLevel5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel5' instead.", true)]
        public virtual string _lm_level5 { get; set; }

        /// <summary>
        /// Segments Level 6
        /// </summary>
        [Column("lm_level6")]
        [Display(Name = "Segments Level 6")]
        public virtual string SegmentsLevel6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel6' instead.", true)]
        public virtual string _lm_level6 { get; set; }

        /// <summary>
        /// Segments Level 7
        /// </summary>
        [Column("lm_level7")]
        [Display(Name = "Segments Level 7")]
        public virtual string SegmentsLevel7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel7' instead.", true)]
        public virtual string _lm_level7 { get; set; }

        /// <summary>
        /// Segments Level 8
        /// </summary>
        [Column("lm_level8")]
        [Display(Name = "Segments Level 8")]
        public virtual string SegmentsLevel8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel8' instead.", true)]
        public virtual string _lm_level8 { get; set; }

        /// <summary>
        /// Segments Level 9
        /// </summary>
        [Column("lm_level9")]
        [Display(Name = "Segments Level 9")]
        public virtual string SegmentsLevel9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentsLevel9' instead.", true)]
        public virtual string _lm_level9 { get; set; }

        /// <summary>
        /// Level Heading - 1
        /// </summary>
        [Column("lm_level1t")]
        [Display(Name = "Level Heading - 1")]
        public virtual string LevelHeading1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading1' instead.", true)]
        public virtual string _lm_level1t { get; set; }

        /// <summary>
        /// Level Heading - 2
        /// </summary>
        [Column("lm_level2t")]
        [Display(Name = "Level Heading - 2")]
        public virtual string LevelHeading2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading2' instead.", true)]
        public virtual string _lm_level2t { get; set; }

        /// <summary>
        /// Level Heading - 3
        /// </summary>
        [Column("lm_level3t")]
        [Display(Name = "Level Heading - 3")]
        public virtual string LevelHeading3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading3' instead.", true)]
        public virtual string _lm_level3t { get; set; }

        /// <summary>
        /// Level Heading - 4
        /// </summary>
        [Column("lm_level4t")]
        [Display(Name = "Level Heading - 4")]
        public virtual string LevelHeading4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading4' instead.", true)]
        public virtual string _lm_level4t { get; set; }

        /// <summary>
        /// Level Heading - 5
        /// </summary>
        [Column("lm_level5t")]
        [Display(Name = "Level Heading - 5")]
        public virtual string LevelHeading5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading5' instead.", true)]
        public virtual string _lm_level5t { get; set; }

        /// <summary>
        /// Level Heading - 6
        /// </summary>
        [Column("lm_level6t")]
        [Display(Name = "Level Heading - 6")]
        public virtual string LevelHeading6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading6' instead.", true)]
        public virtual string _lm_level6t { get; set; }

        /// <summary>
        /// Level Heading - 7
        /// </summary>
        [Column("lm_level7t")]
        [Display(Name = "Level Heading - 7")]
        public virtual string LevelHeading7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading7' instead.", true)]
        public virtual string _lm_level7t { get; set; }

        /// <summary>
        /// Level Heading - 8
        /// </summary>
        [Column("lm_level8t")]
        [Display(Name = "Level Heading - 8")]
        public virtual string LevelHeading8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading8' instead.", true)]
        public virtual string _lm_level8t { get; set; }

        /// <summary>
        /// Level Heading - 9
        /// </summary>
        [Column("lm_level9t")]
        [Display(Name = "Level Heading - 9")]
        public virtual string LevelHeading9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LevelHeading9' instead.", true)]
        public virtual string _lm_level9t { get; set; }

        /// <summary>
        /// Version Level 1
        /// </summary>
        [Column("lm_level1v")]
        [Display(Name = "Version Level 1")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel1 { get; set; }

        /// <summary>
        /// The Range on VersionLevel1 above is inclusive on both ends, with decimal bounds parsed
        /// from the strings "-9" and "99". For example, -9 and 99 pass while -10 and 100 fail.
        /// DataAnnotations checks it only when a validator runs over the object, so assigning an
        /// out-of-range value does not throw. This twin carries no Range at all.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VersionLevel1' instead.", true)]
        public virtual decimal _lm_level1v { get; set; }

        /// <summary>
        /// Version Level 2
        /// </summary>
        [Column("lm_level2v")]
        [Display(Name = "Version Level 2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel2' instead.", true)]
        public virtual decimal _lm_level2v { get; set; }

        /// <summary>
        /// Version Level 3
        /// </summary>
        [Column("lm_level3v")]
        [Display(Name = "Version Level 3")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel3' instead.", true)]
        public virtual decimal _lm_level3v { get; set; }

        /// <summary>
        /// Version Level 4
        /// </summary>
        [Column("lm_level4v")]
        [Display(Name = "Version Level 4")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel4' instead.", true)]
        public virtual decimal _lm_level4v { get; set; }

        /// <summary>
        /// Version Level 5
        /// </summary>
        [Column("lm_level5v")]
        [Display(Name = "Version Level 5")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel5' instead.", true)]
        public virtual decimal _lm_level5v { get; set; }

        /// <summary>
        /// Version Level 6
        /// </summary>
        [Column("lm_level6v")]
        [Display(Name = "Version Level 6")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel6' instead.", true)]
        public virtual decimal _lm_level6v { get; set; }

        /// <summary>
        /// Version Level 7
        /// </summary>
        [Column("lm_level7v")]
        [Display(Name = "Version Level 7")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel7' instead.", true)]
        public virtual decimal _lm_level7v { get; set; }

        /// <summary>
        /// Version Level 8
        /// </summary>
        [Column("lm_level8v")]
        [Display(Name = "Version Level 8")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel8' instead.", true)]
        public virtual decimal _lm_level8v { get; set; }

        /// <summary>
        /// Version Level 9
        /// </summary>
        [Column("lm_level9v")]
        [Display(Name = "Version Level 9")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionLevel9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionLevel9' instead.", true)]
        public virtual decimal _lm_level9v { get; set; }

        /// <summary>
        /// File Level 1
        /// </summary>
        [Column("lm_level1f")]
        [Display(Name = "File Level 1")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel1 { get; set; }

        /// <summary>
        /// FileLevel1 above allows 0 to 9 inclusive. Range compares values only and does not check
        /// for whole numbers, so 0.5 passes while 9.5 and -1 fail. The same bounds are repeated on
        /// FileLevel2 through FileLevel9.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FileLevel1' instead.", true)]
        public virtual decimal _lm_level1f { get; set; }

        /// <summary>
        /// File Level 2
        /// </summary>
        [Column("lm_level2f")]
        [Display(Name = "File Level 2")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel2' instead.", true)]
        public virtual decimal _lm_level2f { get; set; }

        /// <summary>
        /// File Level 3
        /// </summary>
        [Column("lm_level3f")]
        [Display(Name = "File Level 3")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel3' instead.", true)]
        public virtual decimal _lm_level3f { get; set; }

        /// <summary>
        /// File Level 4
        /// </summary>
        [Column("lm_level4f")]
        [Display(Name = "File Level 4")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel4' instead.", true)]
        public virtual decimal _lm_level4f { get; set; }

        /// <summary>
        /// File Level 5
        /// </summary>
        [Column("lm_level5f")]
        [Display(Name = "File Level 5")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel5' instead.", true)]
        public virtual decimal _lm_level5f { get; set; }

        /// <summary>
        /// File Level 6
        /// </summary>
        [Column("lm_level6f")]
        [Display(Name = "File Level 6")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel6' instead.", true)]
        public virtual decimal _lm_level6f { get; set; }

        /// <summary>
        /// File Level 7
        /// </summary>
        [Column("lm_level7f")]
        [Display(Name = "File Level 7")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel7' instead.", true)]
        public virtual decimal _lm_level7f { get; set; }

        /// <summary>
        /// File Level 8
        /// </summary>
        [Column("lm_level8f")]
        [Display(Name = "File Level 8")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel8' instead.", true)]
        public virtual decimal _lm_level8f { get; set; }

        /// <summary>
        /// File Level 9
        /// </summary>
        [Column("lm_level9f")]
        [Display(Name = "File Level 9")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FileLevel9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FileLevel9' instead.", true)]
        public virtual decimal _lm_level9f { get; set; }

        /// <summary>
        /// Field Seperator
        /// </summary>
        [Column("lm_filler")]
        [Display(Name = "Field Seperator")]
        public virtual string FieldSeperator { get; set; }

        /// <summary>
        /// The twin keeps the raw lm_filler column name, while code uses FieldSeperator, spelled
        /// exactly as the property and the Fields member are spelled. Renaming one of them requires
        /// renaming the others to match.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldSeperator' instead.", true)]
        public virtual string _lm_filler { get; set; }

        /// <summary>
        /// Feature Indicator
        /// </summary>
        [Column("lm_feature")]
        [Display(Name = "Feature Indicator")]
        public virtual string FeatureIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FeatureIndicator' instead.", true)]
        public virtual string _lm_feature { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// CreationDate is nullable and is not set by SetDefaultValues, so a new record has a null
        /// CreationDate beside an empty CreationTime. RecordCreationDate, further down, is filled
        /// with Now() instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Creation Time
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Creation User
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Amendment Date
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Amendment Time
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// Amendment User
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Segment Ident Length
        /// </summary>
        [Column("lm_slength")]
        [Display(Name = "Segment Ident Length")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SegmentIdentLength { get; set; }

        /// <summary>
        /// SegmentIdentLength above uses the same -9 to 99 bounds as the VersionLevel properties.
        /// An untouched new record holds 0, which passes.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SegmentIdentLength' instead.", true)]
        public virtual decimal _lm_slength { get; set; }

        /// <summary>
        /// Segment Group Level 1
        /// </summary>
        [Column("lm_level1g")]
        [Display(Name = "Segment Group Level1")]
        public virtual string SegmentGroupLevel1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel1' instead.", true)]
        public virtual string _lm_level1g { get; set; }

        /// <summary>
        /// Segment Group Level 2
        /// </summary>
        [Column("lm_level2g")]
        [Display(Name = "Segment Group Level2")]
        public virtual string SegmentGroupLevel2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel2' instead.", true)]
        public virtual string _lm_level2g { get; set; }

        /// <summary>
        /// Segment Group Level 3
        /// </summary>
        [Column("lm_level3g")]
        [Display(Name = "Segment Group Level3")]
        public virtual string SegmentGroupLevel3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel3' instead.", true)]
        public virtual string _lm_level3g { get; set; }

        /// <summary>
        /// Segment Group Level 4
        /// </summary>
        [Column("lm_level4g")]
        [Display(Name = "Segment Group Level4")]
        public virtual string SegmentGroupLevel4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel4' instead.", true)]
        public virtual string _lm_level4g { get; set; }

        /// <summary>
        /// Segment Group Level 5
        /// </summary>
        [Column("lm_level5g")]
        [Display(Name = "Segment Group Level5")]
        public virtual string SegmentGroupLevel5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel5' instead.", true)]
        public virtual string _lm_level5g { get; set; }

        /// <summary>
        /// Segment Group Level 6
        /// </summary>
        [Column("lm_level6g")]
        [Display(Name = "Segment Group Level6")]
        public virtual string SegmentGroupLevel6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel6' instead.", true)]
        public virtual string _lm_level6g { get; set; }

        /// <summary>
        /// Segment Group Level 7
        /// </summary>
        [Column("lm_level7g")]
        [Display(Name = "Segment Group Level7")]
        public virtual string SegmentGroupLevel7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel7' instead.", true)]
        public virtual string _lm_level7g { get; set; }

        /// <summary>
        /// Segment Group Level 8
        /// </summary>
        [Column("lm_level8g")]
        [Display(Name = "Segment Group Level8")]
        public virtual string SegmentGroupLevel8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel8' instead.", true)]
        public virtual string _lm_level8g { get; set; }

        /// <summary>
        /// Segment Group Level 9
        /// </summary>
        [Column("lm_level9g")]
        [Display(Name = "Segment Group Level9")]
        public virtual string SegmentGroupLevel9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentGroupLevel9' instead.", true)]
        public virtual string _lm_level9g { get; set; }

        /// <summary>
        /// Segment Sequence Level 1
        /// </summary>
        [Column("lm_level1s")]
        [Display(Name = "Segment Sequence L1")]
        public virtual string SegmentSequenceL1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL1' instead.", true)]
        public virtual string _lm_level1s { get; set; }

        /// <summary>
        /// Segment Sequence Level 2
        /// </summary>
        [Column("lm_level2s")]
        [Display(Name = "Segment Sequence L2")]
        public virtual string SegmentSequenceL2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL2' instead.", true)]
        public virtual string _lm_level2s { get; set; }

        /// <summary>
        /// Segment Sequence Level 3
        /// </summary>
        [Column("lm_level3s")]
        [Display(Name = "Segment Sequence L3")]
        public virtual string SegmentSequenceL3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL3' instead.", true)]
        public virtual string _lm_level3s { get; set; }

        /// <summary>
        /// Segment Sequence Level 4
        /// </summary>
        [Column("lm_level4s")]
        [Display(Name = "Segment Sequence L4")]
        public virtual string SegmentSequenceL4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL4' instead.", true)]
        public virtual string _lm_level4s { get; set; }

        /// <summary>
        /// Segment Sequence Level 5
        /// </summary>
        [Column("lm_level5s")]
        [Display(Name = "Segment Sequence L5")]
        public virtual string SegmentSequenceL5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL5' instead.", true)]
        public virtual string _lm_level5s { get; set; }

        /// <summary>
        /// Segment Sequence Level 6
        /// </summary>
        [Column("lm_level6s")]
        [Display(Name = "Segment Sequence L6")]
        public virtual string SegmentSequenceL6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL6' instead.", true)]
        public virtual string _lm_level6s { get; set; }

        /// <summary>
        /// Segment Sequence Level 7
        /// </summary>
        [Column("lm_level7s")]
        [Display(Name = "Segment Sequence L7")]
        public virtual string SegmentSequenceL7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL7' instead.", true)]
        public virtual string _lm_level7s { get; set; }

        /// <summary>
        /// Segment Sequence Level 8
        /// </summary>
        [Column("lm_level8s")]
        [Display(Name = "Segment Sequence L8")]
        public virtual string SegmentSequenceL8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL8' instead.", true)]
        public virtual string _lm_level8s { get; set; }

        /// <summary>
        /// Segment Sequence Level 9
        /// </summary>
        [Column("lm_level9s")]
        [Display(Name = "Segment Sequence L9")]
        public virtual string SegmentSequenceL9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SegmentSequenceL9' instead.", true)]
        public virtual string _lm_level9s { get; set; }

        /// <summary>
        /// Date the record was created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// The twin is a plain non-nullable DateTime like RecordCreationDate but carries no
        /// OperaRequired or Column attribute. Only the named property takes part in mapping and
        /// validation.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date the record was last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Record state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// The twin matches the short type of RecordStatus. RecordStatusType below reads and writes
        /// that same short value rather than storing anything of its own.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Record state as a typed value
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These three codes are the only stored values that map to a named state. The
                // setter below writes 1 and 2 as literals, so those literals must stay in step
                // with these locals.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // The checks run in order and the first match wins. For example, a stored 2 gives
                // Deleted, a 3 gives Transaction, and a 0 from an entity built without defaults,
                // or any other number such as 4, gives UnknownType.
                if (this.RecordStatus == active) return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted have cases. Assigning Transaction or UnknownType matches
                // no case, so RecordStatus keeps its previous value; for example, a stored 3 stays
                // 3.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writing 1 round-trips, so the getter then returns Active.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Writing 2 round-trips, so the getter then returns Deleted. The code
                        // value is stored in the same short column that copies transfer through
                        // Fields.RecordStatus.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
		/// EditionEdiMessageCopy Record Request Class for Fluent code
		/// </summary>
		public class EditionEdiMessageCopyRecordRequest
        {
            /// <summary>
            /// Parent Entity of this fluent class
            /// </summary>
            private EditionEdiMessage ParentEntity { get; set; }
            /// <summary>
            /// Optional Template Entity
            /// </summary>
            private EditionEdiMessage TemplateSalesAccount { get; set; }

            /// <summary>
            /// List of fields that are to be included in the copy process
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// List of fields that are to be excluded in the copy process
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// EditionEdiMessage Copy Record Request Constructor
            /// </summary>
            /// <param name="entity">A reference to the parent entity e.g. itself</param>
            public EditionEdiMessageCopyRecordRequest(EditionEdiMessage entity)
            {
                // Only the reference is kept, not a snapshot. Into reads the parent's properties
                // when it runs, so changes made to the parent after CopyRecord but before Into
                // show up in the copy.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Indicate which fields you want to explicitly copy
            /// </summary>
            /// <param name="field">First Field</param>
            /// <param name="fields">Second Field</param>
            /// <returns></returns>
            public EditionEdiMessageCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes a new list, which replaces any list set by an earlier
                // WithFields call instead of adding to it. Calling WithFields(MessageName) and
                // then WithFields(MessageType) leaves only MessageType included.
                IncludedFields = (fields).ToList();
                // The first argument is appended after the params values. Order has no effect,
                // because Into only asks whether a member is contained, and duplicates are
                // harmless for the same reason.
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Indicate which fields you DON'T want to explicitly copy
            /// </summary>
            /// <param name="field">First Field</param>
            /// <param name="fields">Second Field</param>
            /// <returns></returns>
            public EditionEdiMessageCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // A second ExceptFields call also replaces the earlier list. Exclusion takes
                // priority in Into: WithFields(MessageName, MessageType).ExceptFields(MessageType)
                // copies only MessageName.
                ExcludedFields = (fields).ToList();
                // Because the first parameter is required, ExceptFields always leaves at least one
                // member in the list. The list can stay empty only when ExceptFields is never
                // called.
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy Parent Entity Values to provided Template Entity
            /// </summary>
            /// <param name="template">Entity to Copy Values To</param>
            public void Into(EditionEdiMessage template)
            {
                // Copy Required Fields
                if (!this.ExcludedFields.Contains(Fields.AmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = this.ParentEntity.AmendmentDate;
                // Every line in Into applies the same test. A field is skipped if it is excluded;
                // otherwise it is copied when the include list is empty or contains it. For
                // example, with no WithFields or ExceptFields call, all 70 Fields members are
                // copied. With WithFields(MessageName) alone, only MessageName is copied, and
                // every other target property keeps its prior value.
                if (!this.ExcludedFields.Contains(Fields.AmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = this.ParentEntity.AmendmentTime;
                if (!this.ExcludedFields.Contains(Fields.AmendmentUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = this.ParentEntity.AmendmentUser;
                // The creation and amendment audit columns are copied like any other field, so by
                // default the target receives the source's dates, times and users. Exclude
                // CreationDate, CreationTime, CreationUser and the three Amendment members to keep
                // the target's own values.
                if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = this.ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(Fields.CreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = this.ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(Fields.CreationUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = this.ParentEntity.CreationUser;
                if (!this.ExcludedFields.Contains(Fields.ExternalType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExternalType))) template.ExternalType = this.ParentEntity.ExternalType;
                if (!this.ExcludedFields.Contains(Fields.FeatureIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FeatureIndicator))) template.FeatureIndicator = this.ParentEntity.FeatureIndicator;
                if (!this.ExcludedFields.Contains(Fields.FieldSeperator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FieldSeperator))) template.FieldSeperator = this.ParentEntity.FieldSeperator;
                // Values are assigned directly, with no Range check, so a source FileLevel1 of 12
                // is copied as 12. Only a validator run on the target would report it.
                if (!this.ExcludedFields.Contains(Fields.FileLevel1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel1))) template.FileLevel1 = this.ParentEntity.FileLevel1;
                if (!this.ExcludedFields.Contains(Fields.FileLevel2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel2))) template.FileLevel2 = this.ParentEntity.FileLevel2;
                if (!this.ExcludedFields.Contains(Fields.FileLevel3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel3))) template.FileLevel3 = this.ParentEntity.FileLevel3;
                if (!this.ExcludedFields.Contains(Fields.FileLevel4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel4))) template.FileLevel4 = this.ParentEntity.FileLevel4;
                if (!this.ExcludedFields.Contains(Fields.FileLevel5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel5))) template.FileLevel5 = this.ParentEntity.FileLevel5;
                if (!this.ExcludedFields.Contains(Fields.FileLevel6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel6))) template.FileLevel6 = this.ParentEntity.FileLevel6;
                if (!this.ExcludedFields.Contains(Fields.FileLevel7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel7))) template.FileLevel7 = this.ParentEntity.FileLevel7;
                if (!this.ExcludedFields.Contains(Fields.FileLevel8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel8))) template.FileLevel8 = this.ParentEntity.FileLevel8;
                if (!this.ExcludedFields.Contains(Fields.FileLevel9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FileLevel9))) template.FileLevel9 = this.ParentEntity.FileLevel9;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading1))) template.LevelHeading1 = this.ParentEntity.LevelHeading1;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading2))) template.LevelHeading2 = this.ParentEntity.LevelHeading2;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading3))) template.LevelHeading3 = this.ParentEntity.LevelHeading3;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading4))) template.LevelHeading4 = this.ParentEntity.LevelHeading4;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading5))) template.LevelHeading5 = this.ParentEntity.LevelHeading5;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading6))) template.LevelHeading6 = this.ParentEntity.LevelHeading6;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading7))) template.LevelHeading7 = this.ParentEntity.LevelHeading7;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading8))) template.LevelHeading8 = this.ParentEntity.LevelHeading8;
                if (!this.ExcludedFields.Contains(Fields.LevelHeading9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LevelHeading9))) template.LevelHeading9 = this.ParentEntity.LevelHeading9;
                // Strings are assigned by reference. Because .NET strings are immutable, later
                // changes on either entity do not affect the other.
                if (!this.ExcludedFields.Contains(Fields.MessageDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MessageDescription))) template.MessageDescription = this.ParentEntity.MessageDescription;
                if (!this.ExcludedFields.Contains(Fields.MessageName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MessageName))) template.MessageName = this.ParentEntity.MessageName;
                // A null MessageRevisionDte on the source is copied as null and overwrites
                // whatever date the target held. The same holds for the other nullable dates and
                // for null strings.
                if (!this.ExcludedFields.Contains(Fields.MessageRevisionDte) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MessageRevisionDte))) template.MessageRevisionDte = this.ParentEntity.MessageRevisionDte;
                if (!this.ExcludedFields.Contains(Fields.MessageType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MessageType))) template.MessageType = this.ParentEntity.MessageType;
                // The raw short is copied, so a source holding 3 gives a target holding 3, a value
                // the RecordStatusType setter itself never writes. The target's getter then also
                // reports Transaction.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel1))) template.SegmentGroupLevel1 = this.ParentEntity.SegmentGroupLevel1;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel2))) template.SegmentGroupLevel2 = this.ParentEntity.SegmentGroupLevel2;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel3))) template.SegmentGroupLevel3 = this.ParentEntity.SegmentGroupLevel3;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel4))) template.SegmentGroupLevel4 = this.ParentEntity.SegmentGroupLevel4;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel5))) template.SegmentGroupLevel5 = this.ParentEntity.SegmentGroupLevel5;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel6))) template.SegmentGroupLevel6 = this.ParentEntity.SegmentGroupLevel6;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel7))) template.SegmentGroupLevel7 = this.ParentEntity.SegmentGroupLevel7;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel8))) template.SegmentGroupLevel8 = this.ParentEntity.SegmentGroupLevel8;
                if (!this.ExcludedFields.Contains(Fields.SegmentGroupLevel9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentGroupLevel9))) template.SegmentGroupLevel9 = this.ParentEntity.SegmentGroupLevel9;
                // SegmentIdentLength is copied without checking its -9 to 99 Range, in the same
                // way as the other decimal columns.
                if (!this.ExcludedFields.Contains(Fields.SegmentIdentLength) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentIdentLength))) template.SegmentIdentLength = this.ParentEntity.SegmentIdentLength;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL1))) template.SegmentSequenceL1 = this.ParentEntity.SegmentSequenceL1;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL2))) template.SegmentSequenceL2 = this.ParentEntity.SegmentSequenceL2;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL3))) template.SegmentSequenceL3 = this.ParentEntity.SegmentSequenceL3;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL4))) template.SegmentSequenceL4 = this.ParentEntity.SegmentSequenceL4;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL5))) template.SegmentSequenceL5 = this.ParentEntity.SegmentSequenceL5;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL6))) template.SegmentSequenceL6 = this.ParentEntity.SegmentSequenceL6;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL7))) template.SegmentSequenceL7 = this.ParentEntity.SegmentSequenceL7;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL8))) template.SegmentSequenceL8 = this.ParentEntity.SegmentSequenceL8;
                if (!this.ExcludedFields.Contains(Fields.SegmentSequenceL9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentSequenceL9))) template.SegmentSequenceL9 = this.ParentEntity.SegmentSequenceL9;
                // SegmentsLevel, LevelHeading, SegmentGroupLevel and SegmentSequenceL each copy as
                // nine independent lines. Including SegmentsLevel1 does not bring along
                // LevelHeading1 or any other member of the same level.
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel1))) template.SegmentsLevel1 = this.ParentEntity.SegmentsLevel1;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel2))) template.SegmentsLevel2 = this.ParentEntity.SegmentsLevel2;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel3))) template.SegmentsLevel3 = this.ParentEntity.SegmentsLevel3;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel4))) template.SegmentsLevel4 = this.ParentEntity.SegmentsLevel4;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel5))) template.SegmentsLevel5 = this.ParentEntity.SegmentsLevel5;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel6))) template.SegmentsLevel6 = this.ParentEntity.SegmentsLevel6;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel7))) template.SegmentsLevel7 = this.ParentEntity.SegmentsLevel7;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel8))) template.SegmentsLevel8 = this.ParentEntity.SegmentsLevel8;
                if (!this.ExcludedFields.Contains(Fields.SegmentsLevel9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SegmentsLevel9))) template.SegmentsLevel9 = this.ParentEntity.SegmentsLevel9;
                if (!this.ExcludedFields.Contains(Fields.SourceOfMessage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SourceOfMessage))) template.SourceOfMessage = this.ParentEntity.SourceOfMessage;
                // The VersionLevel decimals are copied value by value, and the same include and
                // exclude test is applied to each of the nine levels separately.
                if (!this.ExcludedFields.Contains(Fields.VersionLevel1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel1))) template.VersionLevel1 = this.ParentEntity.VersionLevel1;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel2))) template.VersionLevel2 = this.ParentEntity.VersionLevel2;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel3))) template.VersionLevel3 = this.ParentEntity.VersionLevel3;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel4))) template.VersionLevel4 = this.ParentEntity.VersionLevel4;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel5))) template.VersionLevel5 = this.ParentEntity.VersionLevel5;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel6))) template.VersionLevel6 = this.ParentEntity.VersionLevel6;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel7))) template.VersionLevel7 = this.ParentEntity.VersionLevel7;
                if (!this.ExcludedFields.Contains(Fields.VersionLevel8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel8))) template.VersionLevel8 = this.ParentEntity.VersionLevel8;
                // RecordCreationDate and RecordLastModifiedDate have no Fields member and no line
                // here, so Into never copies them. A target keeps its own record dates whatever
                // lists were given.
                if (!this.ExcludedFields.Contains(Fields.VersionLevel9) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionLevel9))) template.VersionLevel9 = this.ParentEntity.VersionLevel9;
            }

            /// <summary>
            /// Create a new EditionEdiMessage based on this entity
            /// </summary>

            /// <returns></returns>
            public EditionEdiMessage AsEditionEdiMessage()
            {

                // With a parent context, the target comes from that context's
                // GetNewEditionEdiMessage. Without one, the parameterless constructor is used,
                // which sets no defaults, no id and no context. In that case any field the lists
                // keep out of the copy stays null, 0 or DateTime.MinValue, and RecordStatus
                // reports UnknownType unless it was copied.
                var template =
                    this.ParentEntity.ParentContext != null
                    ? (this.ParentEntity.ParentContext as CompanyDatabase).GetNewEditionEdiMessage(false, true)
                    : new EditionEdiMessage();

                // Into applies the same include and exclude lists here, so WithFields and
                // ExceptFields calls made before AsEditionEdiMessage shape the new entity in the
                // same way.
                this.Into(template);

                // The returned entity holds the copied values on top of whatever its creation step
                // set. Excluded fields keep those starting values, and this method does nothing
                // more with the entity after filling it.
                return template;
            }

        }

        /// <summary>
        /// List of available fields to be passed to the copy fluent building methods
        /// </summary>
        public  enum Fields : int
        {
			/// <summary>
			/// The members are int-backed and numbered from 0 in declaration order, so
			/// AmendmentDate is 0. Into uses them only for list membership, never their numbers.
			/// Each member needs a matching line in Into; a member without one would be accepted by
			/// WithFields and ExceptFields but never copied.
			/// </summary>
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			CreationDate,
			CreationTime,
			CreationUser,
			ExternalType,
			FeatureIndicator,
			FieldSeperator,
			FileLevel1,
			FileLevel2,
			FileLevel3,
			FileLevel4,
			FileLevel5,
			FileLevel6,
			FileLevel7,
			FileLevel8,
			FileLevel9,
			LevelHeading1,
			LevelHeading2,
			LevelHeading3,
			LevelHeading4,
			LevelHeading5,
			LevelHeading6,
			LevelHeading7,
			LevelHeading8,
			LevelHeading9,
			MessageDescription,
			MessageName,
			/// <summary>
			/// The spelling follows the property MessageRevisionDte, not the column lm_rdate.
			/// </summary>
			MessageRevisionDte,
			MessageType,
			/// <summary>
			/// RecordStatus is the only record-state column with a member here. The two record
			/// dates have none, which is why Into never copies them.
			/// </summary>
			RecordStatus,
			SegmentGroupLevel1,
			SegmentGroupLevel2,
			SegmentGroupLevel3,
			SegmentGroupLevel4,
			SegmentGroupLevel5,
			SegmentGroupLevel6,
			SegmentGroupLevel7,
			SegmentGroupLevel8,
			SegmentGroupLevel9,
			/// <summary>
			/// SegmentIdentLength sits between the SegmentGroupLevel and SegmentSequenceL families,
			/// following the alphabetical order that the lines in Into also use.
			/// </summary>
			SegmentIdentLength,
			SegmentSequenceL1,
			SegmentSequenceL2,
			SegmentSequenceL3,
			SegmentSequenceL4,
			SegmentSequenceL5,
			SegmentSequenceL6,
			SegmentSequenceL7,
			SegmentSequenceL8,
			SegmentSequenceL9,
			SegmentsLevel1,
			SegmentsLevel2,
			SegmentsLevel3,
			SegmentsLevel4,
			SegmentsLevel5,
			SegmentsLevel6,
			SegmentsLevel7,
			SegmentsLevel8,
			SegmentsLevel9,
			SourceOfMessage,
			VersionLevel1,
			VersionLevel2,
			VersionLevel3,
			VersionLevel4,
			VersionLevel5,
			VersionLevel6,
			VersionLevel7,
			VersionLevel8,
			/// <summary>
			/// Last member, with value 69, and it matches the last assignment in Into. New members
			/// can go anywhere in the list, since nothing depends on their numeric values.
			/// </summary>
			VersionLevel9
        }
    }
}
