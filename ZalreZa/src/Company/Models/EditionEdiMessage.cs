/*
 * Maps rows of the database table lmess onto an Entity Framework Core entity class with one
 * auto-implemented property per column and no behavior of its own. Each property names its column
 * through ColumnAttribute and gives a DisplayAttribute name equal to the property name, so a
 * property and its column can be named differently. Most columns form nine numbered levels
 * repeated across six families whose column names differ only by a trailing letter. Two separate
 * sets of creation and modification stamps follow. The class validates nothing and links no field
 * to another, so any rule between columns is not enforced here.
 */
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name is fixed here rather than taken from the class name, so renaming the class
    /// leaves the mapping to lmess intact. PrimaryKeyAttribute refers to RecordId by a plain
    /// string, so renaming that property without editing this string leaves the key pointing at a
    /// property that no longer exists.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("lmess")]
    [global::Microsoft.EntityFrameworkCore.PrimaryKeyAttribute("RecordId")]
    public class EditionEdiMessage
    {
        /// <summary>
        /// RecordId maps to the column id and is marked as the key twice, here by KeyAttribute and
        /// at class level by PrimaryKeyAttribute, so a change to the key must be made in both
        /// places. By EF Core convention a single int key is treated as generated on insert, so a
        /// new entity left at 0 gets its id from the database unless configured otherwise.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("id")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordId")]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        public virtual int RecordId
        {
            // Like every property in this class the accessors are virtual, so proxy types that EF
            // Core can generate for the entity are able to override them; keep new properties
            // virtual to match.
            get;
            set;
        }

        /// <summary>
        /// A non-nullable DateTime means every row must hold a value in datecreated, since a null
        /// there cannot be read into this property. A new entity whose creation date is never
        /// assigned is written with DateTime.MinValue.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("datecreated")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordCreationDate")]
        public virtual global::System.DateTime RecordCreationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing in this class refreshes the modification date when other properties change, so
        /// SaveChanges stores whatever value the caller last assigned.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("datemodified")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordLastModifiedDate")]
        public virtual global::System.DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a short, so only values from -32768 to 32767 can be held, and a new entity
        /// starts at 0 unless a value is assigned.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("state")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// The property and column names differ, so raw SQL against this table must use lm_message
        /// while LINQ queries use MessageName.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_message")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "MessageName")]
        public virtual string MessageName
        {
            get;
            set;
        }

        /// <summary>
        /// Like the other string columns this one carries no length or Required attribute, so this
        /// class imposes no size limit or presence check on it.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_desc")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "MessageDescription")]
        public virtual string MessageDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike the two record dates above, so a row may leave lm_rdate empty and the
        /// property then reads as null.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_rdate")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "MessageRevisionDte")]
        public virtual global::System.Nullable<global::System.DateTime> MessageRevisionDte
        {
            get;
            set;
        }

        /// <summary>
        /// A plain string mapped to lm_source with no format checked here.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_source")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SourceOfMessage")]
        public virtual string SourceOfMessage
        {
            get;
            set;
        }

        /// <summary>
        /// MessageType and the ExternalType below sit in neighboring columns lm_mtype and lm_xtype;
        /// the class keeps them independent and checks no relation between them.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_mtype")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "MessageType")]
        public virtual string MessageType
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_xtype")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ExternalType")]
        public virtual string ExternalType
        {
            get;
            set;
        }

        /// <summary>
        /// First of nine level-numbered families; this one uses bare column names lm_level1 to
        /// lm_level9, while the families further down add a trailing letter to the same number. For
        /// level 4 the columns are lm_level4, lm_level4t, lm_level4v, lm_level4f, lm_level4g and
        /// lm_level4s, each with its own property.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel1")]
        public virtual string SegmentsLevel1
        {
            get;
            set;
        }

        /// <summary>
        /// Level 2 of the bare family, column lm_level2; the levels are separate properties, not an
        /// array, so code that walks them must name each one.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel2")]
        public virtual string SegmentsLevel2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel3")]
        public virtual string SegmentsLevel3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel4")]
        public virtual string SegmentsLevel4
        {
            get;
            set;
        }

        /// <summary>
        /// Level 5 of the bare family, mapped to lm_level5.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel5")]
        public virtual string SegmentsLevel5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel6")]
        public virtual string SegmentsLevel6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel7")]
        public virtual string SegmentsLevel7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel8")]
        public virtual string SegmentsLevel8
        {
            get;
            set;
        }

        /// <summary>
        /// The last level of this family; nine is the fixed count, so adding a tenth level means
        /// six new properties, one per family, each with its own column.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentsLevel9")]
        public virtual string SegmentsLevel9
        {
            get;
            set;
        }

        /// <summary>
        /// The heading family uses the suffix t, so LevelHeading1 maps to lm_level1t and
        /// LevelHeading9 to lm_level9t. No code here ties a heading to the matching SegmentsLevel
        /// value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading1")]
        public virtual string LevelHeading1
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading2")]
        public virtual string LevelHeading2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading3")]
        public virtual string LevelHeading3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading4")]
        public virtual string LevelHeading4
        {
            get;
            set;
        }

        /// <summary>
        /// Heading for level 5, column lm_level5t.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading5")]
        public virtual string LevelHeading5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading6")]
        public virtual string LevelHeading6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading7")]
        public virtual string LevelHeading7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading8")]
        public virtual string LevelHeading8
        {
            get;
            set;
        }

        /// <summary>
        /// Last heading, mapped to lm_level9t.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9t")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LevelHeading9")]
        public virtual string LevelHeading9
        {
            get;
            set;
        }

        /// <summary>
        /// The version family uses the suffix v and nullable decimals, so an empty column reads as
        /// null rather than 0. No precision or scale is declared here, so those come from the
        /// database provider's defaults or from configuration elsewhere.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel1")]
        public virtual global::System.Nullable<decimal> VersionLevel1
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel2")]
        public virtual global::System.Nullable<decimal> VersionLevel2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel3")]
        public virtual global::System.Nullable<decimal> VersionLevel3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel4")]
        public virtual global::System.Nullable<decimal> VersionLevel4
        {
            get;
            set;
        }

        /// <summary>
        /// Version for level 5, column lm_level5v.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel5")]
        public virtual global::System.Nullable<decimal> VersionLevel5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel6")]
        public virtual global::System.Nullable<decimal> VersionLevel6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel7")]
        public virtual global::System.Nullable<decimal> VersionLevel7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel8")]
        public virtual global::System.Nullable<decimal> VersionLevel8
        {
            get;
            set;
        }

        /// <summary>
        /// Last version value, mapped to lm_level9v.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9v")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VersionLevel9")]
        public virtual global::System.Nullable<decimal> VersionLevel9
        {
            get;
            set;
        }

        /// <summary>
        /// The file family uses the suffix f and, like the versions, nullable decimals, so
        /// lm_level1f through lm_level9f accept fractional values and nulls with no range check in
        /// this class.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel1")]
        public virtual global::System.Nullable<decimal> FileLevel1
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel2")]
        public virtual global::System.Nullable<decimal> FileLevel2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel3")]
        public virtual global::System.Nullable<decimal> FileLevel3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel4")]
        public virtual global::System.Nullable<decimal> FileLevel4
        {
            get;
            set;
        }

        /// <summary>
        /// File value for level 5, column lm_level5f.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel5")]
        public virtual global::System.Nullable<decimal> FileLevel5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel6")]
        public virtual global::System.Nullable<decimal> FileLevel6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel7")]
        public virtual global::System.Nullable<decimal> FileLevel7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel8")]
        public virtual global::System.Nullable<decimal> FileLevel8
        {
            get;
            set;
        }

        /// <summary>
        /// Last file value, mapped to lm_level9f.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9f")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FileLevel9")]
        public virtual global::System.Nullable<decimal> FileLevel9
        {
            get;
            set;
        }

        /// <summary>
        /// The property name and column name diverge here: FieldSeperator is stored in lm_filler,
        /// so raw SQL must use the column name and LINQ must use the property name as spelled.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_filler")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FieldSeperator")]
        public virtual string FieldSeperator
        {
            get;
            set;
        }

        /// <summary>
        /// A plain string mapped to lm_feature; no allowed values are enforced by this class.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_feature")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FeatureIndicator")]
        public virtual string FeatureIndicator
        {
            get;
            set;
        }

        /// <summary>
        /// A second creation stamp with the sq_ prefix, separate from RecordCreationDate above.
        /// Here the date is a nullable DateTime and the time sits in its own string column, so
        /// nothing in this class combines the two into one moment.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_crdate")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationDate")]
        public virtual global::System.Nullable<global::System.DateTime> CreationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string, not a TimeSpan, so its format is not fixed by this class, and sorting
        /// or comparing creation moments needs CreationDate plus whatever parsing the stored text
        /// requires.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_crtime")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationTime")]
        public virtual string CreationTime
        {
            get;
            set;
        }

        /// <summary>
        /// User of the sq_ creation stamp, a plain string with no length limit set here.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_cruser")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationUser")]
        public virtual string CreationUser
        {
            get;
            set;
        }

        /// <summary>
        /// Amendment date of the sq_ stamp set; like CreationDate it is nullable, and it is not
        /// kept in step with RecordLastModifiedDate by this class.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amdate")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentDate")]
        public virtual global::System.Nullable<global::System.DateTime> AmendmentDate
        {
            get;
            set;
        }

        /// <summary>
        /// Amendment time as a string, paired with AmendmentDate in the same way CreationTime pairs
        /// with CreationDate.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amtime")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentTime")]
        public virtual string AmendmentTime
        {
            get;
            set;
        }

        /// <summary>
        /// User of the sq_ amendment stamp; nothing here fills it on save.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amuser")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentUser")]
        public virtual string AmendmentUser
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the lm_ prefix but belongs to no numbered level; as a nullable decimal it accepts
        /// null and fractional values, and no check here limits it to whole numbers.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_slength")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentIdentLength")]
        public virtual global::System.Nullable<decimal> SegmentIdentLength
        {
            get;
            set;
        }

        /// <summary>
        /// The group family uses the suffix g, mapping SegmentGroupLevel1 to lm_level1g through
        /// SegmentGroupLevel9 to lm_level9g, and is stored as strings.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel1")]
        public virtual string SegmentGroupLevel1
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel2")]
        public virtual string SegmentGroupLevel2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel3")]
        public virtual string SegmentGroupLevel3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel4")]
        public virtual string SegmentGroupLevel4
        {
            get;
            set;
        }

        /// <summary>
        /// Group value for level 5, column lm_level5g.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel5")]
        public virtual string SegmentGroupLevel5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel6")]
        public virtual string SegmentGroupLevel6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel7")]
        public virtual string SegmentGroupLevel7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel8")]
        public virtual string SegmentGroupLevel8
        {
            get;
            set;
        }

        /// <summary>
        /// Last group value, mapped to lm_level9g.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9g")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentGroupLevel9")]
        public virtual string SegmentGroupLevel9
        {
            get;
            set;
        }

        /// <summary>
        /// The sequence family uses the suffix s; its property names shorten Level to L, so
        /// SegmentSequenceL1 still maps to lm_level1s even though the name pattern differs from the
        /// other families.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level1s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL1")]
        public virtual string SegmentSequenceL1
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level2s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL2")]
        public virtual string SegmentSequenceL2
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level3s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL3")]
        public virtual string SegmentSequenceL3
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level4s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL4")]
        public virtual string SegmentSequenceL4
        {
            get;
            set;
        }

        /// <summary>
        /// Sequence value for level 5, column lm_level5s.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level5s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL5")]
        public virtual string SegmentSequenceL5
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level6s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL6")]
        public virtual string SegmentSequenceL6
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level7s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL7")]
        public virtual string SegmentSequenceL7
        {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level8s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL8")]
        public virtual string SegmentSequenceL8
        {
            get;
            set;
        }

        /// <summary>
        /// Last sequence value, mapped to lm_level9s, which closes the six nine-level families.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("lm_level9s")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SegmentSequenceL9")]
        public virtual string SegmentSequenceL9
        {
            get;
            set;
        }

        /// <summary>
        /// An empty public parameterless constructor, which EF Core can use when materializing
        /// rows. A new instance starts with RecordId and RecordStatus at 0, both record dates at
        /// DateTime.MinValue, and every string and nullable property at null.
        /// </summary>
        public EditionEdiMessage()
        {
        }
    }
}
