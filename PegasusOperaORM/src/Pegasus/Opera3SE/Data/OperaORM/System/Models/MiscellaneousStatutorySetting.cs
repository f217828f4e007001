/*
 * Maps one row of the frwmisc table to an Entity Framework entity with 78 wp_ columns: 68
 * whole-number decimals, two nullable dates, six strings and two flags, plus creation date,
 * modified date and state columns. Each mapped column has an underscore twin that fails
 * compilation on use and is kept out of the mapping. A new record is built through the
 * context-aware constructor, which stores the parent context first, then optionally fills defaults
 * and then assigns a new record id. RecordStatusType converts the stored short status to and from
 * RecordStatusTypes without a column of its own. CopyRecord starts a fluent request that filters
 * values by the nested Fields enum and copies them into another instance or into a freshly built
 * one.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Data.Entity;
    using global::System.Linq;

    /// <summary>
    /// The table name given here must stay equal to the literal returned by GetTableName and
    /// GetDatabaseTableName. The attribute drives the Entity Framework mapping, while the two
    /// methods return the name to code that asks for it at run time. Renaming only one of the three
    /// would leave the mapping and the reported name pointing at different tables.
    /// </summary>
    [Table("frwmisc")]
    public class MiscellaneousStatutorySetting : CoreModelClass
    {
        #region Enum Properties

        /// <summary>
        /// Lists the properties that the copy request can select or skip. It holds RecordStatus and
        /// every wp_ property, but not RecordId, RecordCreationDate or RecordLastModifiedDate, so
        /// no copy ever carries a record's identity or timestamps. The copy request only checks
        /// membership with List.Contains, so the order of members and their numeric values have no
        /// effect on copying. A new mapped column is never copied until it gets a member here and a
        /// matching step in Into.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// This is the only bookkeeping column in the enum, so a copy carries the active,
            /// deleted or other status code but keeps the target's own id and dates.
            /// </summary>
            RecordStatus,
            WpBsrtpnt,
            WpBsrtps,
            WpBsrtpt2,
            WpBsrts2,
            WpEaaer,
            WpEalimt,
            WpEtcdes,
            WpEtcode,
            WpKlimit,
            WpKlimit2,
            WpLimits1,
            WpLimits2,
            WpLvalw,
            WpLvrate,
            WpNewdte,
            WpNewetl,
            WpNewfdur,
            WpNewfust,
            WpNewlel,
            WpNewmth,
            WpNewst,
            WpNewtl,
            WpNewuel,
            WpNewvdur,
            WpNewweek,
            WpNewyear,
            WpNewzdur,
            WpNewzust,
            WpNlm,
            WpOeaer,
            WpOealimt,
            WpOetcdes,
            WpOetcode,
            WpOlddte,
            WpOldetl,
            WpOldfdur,
            WpOldfust,
            WpOldlel,
            WpOldmth,
            WpOldst,
            WpOldtl,
            WpOlduel,
            WpOldvdur,
            WpOldweek,
            WpOldyear,
            WpOldzdur,
            WpOldzust,
            WpOlvalw,
            WpOlvrate,
            WpOnlm,
            WpOplper,
            WpOplthr,
            WpOslper2,
            WpOslper4,
            WpOslper5,
            WpOslperc,
            WpOslthr,
            WpOslthr2,
            WpOslthr4,
            WpOslthr5,
            WpOssprte,
            WpOtrmr1a,
            WpOtrmthr,
            WpOtstthr,
            WpPlper,
            WpPlthr,
            WpPrevlel,
            WpSlper2,
            WpSlper4,
            WpSlper5,
            WpSlperc,
            WpSlthr,
            WpSlthr2,
            WpSlthr4,
            WpSlthr5,
            WpTrmr1a,
            WpTrmthr,
            WpTstthr,
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Instance override of the base-class hook. It returns the same literal as the Table
        /// attribute, so code holding only a CoreModelClass reference can still find out which
        /// table the entity lives in.
        /// </summary>
        public override string GetTableName()
        {
            return "frwmisc";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance, such as code building a
        /// query before any record is loaded. It must return the same string as the override and
        /// the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "frwmisc";
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public MiscellaneousStatutorySetting()
        { }

        /// <summary>
        /// Construct and assign parent class
        /// </summary>
        /// <param name="parentContext">Parent system database context</param>
        /// <param name="setDefaultValues">Set to true to set the default property values</param>
        /// <param name="setRecordNewId">Set to true to set a new unique record identifier</param>
        public MiscellaneousStatutorySetting(Pegasus.Opera3SE.Data.OperaORM.System.Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run, so the instance is already tied
            // to its database when defaults and the id are set. AsMiscellaneousStatutorySetting
            // later reads this reference to choose how a copy is created; a record built with the
            // parameterless constructor has no context at this point.
            ParentContext = parentContext;

            // With setDefaultValues false, nothing is filled in: the strings stay null, decimals
            // stay 0, flags stay false, the dates stay at their CLR defaults, and RecordStatus
            // stays 0, which RecordStatusType reports as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // Assigning the id is independent of the defaults. A caller can ask for either, both
            // or neither; passing true for both gives a record with populated defaults and a fresh
            // RecordId.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set default values for a new record
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the six string columns are set here, turning them from null into empty strings.
            // The decimal and bool columns already start at 0 and false as CLR defaults, and the
            // two nullable wp_ dates are left null.
            WpOldyear = "";
            WpNewyear = "";
            WpOetcode = "";
            WpEtcode = "";
            WpEtcdes = "";
            WpOetcdes = "";

            // Creation and modification times both come from the base-class Now call, made once
            // for each property. These two properties and RecordStatus are the three that carry
            // OperaRequired attributes, so a record built without defaults has to get them some
            // other way.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 is the one RecordStatusType reads as Active and writes for
            // RecordStatusTypes.Active, matching the default noted on the state column.
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces whatever RecordId the instance had with the result of the base-class NewId
        /// call. Calling it on a loaded record gives that instance a different identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is not in the Fields enum, so an id set here is never overwritten by a
            // later Into call on this instance.
            RecordId = NewId();
        }

        /// <summary>
        /// Begins a fluent copy: chain WithFields or ExceptFields to choose values, then finish
        /// with Into an existing instance or AsMiscellaneousStatutorySetting for a new one. Nothing
        /// is copied until one of those two methods runs.
        /// </summary>
        public MiscellaneousStatutorySettingCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this instance rather than a snapshot, so values
            // changed between CopyRecord and Into are the ones that get copied.
            return new MiscellaneousStatutorySettingCopyRecordRequest(this);
        }

        #endregion

        #region Database Fields

        ///<summary>Ordinal: 0; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldlel")]
        [Display(Name = "Wp_oldlel")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldlel { get; set; }
        /// <summary>
        /// The WpOldlel property above accepts -9 through 99 under its Range attribute: 99 passes,
        /// 100 fails, -9 passes and -10 fails. Such checks run only when DataAnnotations validation
        /// is invoked, not on plain assignment. This underscore twin is marked obsolete with error
        /// set to true, so any code that names it fails to compile, and NotMapped keeps Entity
        /// Framework from treating it as a column; the same pattern repeats for every mapped
        /// property below.
        /// </summary>
        [Obsolete("Use property 'WpOldlel' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldlel { get; set; }

        ///<summary>Ordinal: 1; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newlel")]
        [Display(Name = "Wp_newlel")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewlel { get; set; }
        [Obsolete("Use property 'WpNewlel' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newlel { get; set; }

        ///<summary>Ordinal: 2; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_olduel")]
        [Display(Name = "Wp_olduel")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOlduel { get; set; }
        [Obsolete("Use property 'WpOlduel' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_olduel { get; set; }

        ///<summary>Ordinal: 3; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newuel")]
        [Display(Name = "Wp_newuel")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewuel { get; set; }
        [Obsolete("Use property 'WpNewuel' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newuel { get; set; }

        ///<summary>Ordinal: 4; Type: DateTime</summary>
        [Column("wp_olddte")]
        [Display(Name = "Wp_olddte")]
        public virtual DateTime? WpOlddte { get; set; }
        /// <summary>
        /// WpOlddte above is a nullable DateTime, so unlike the decimal columns it starts as null.
        /// SetDefaultValues does not set it, and Into copies null along with any date, so a null in
        /// the source replaces a date in the target.
        /// </summary>
        [Obsolete("Use property 'WpOlddte' instead.", true)]
        [NotMapped()]
        public virtual DateTime? _wp_olddte { get; set; }

        ///<summary>Ordinal: 5; Type: DateTime</summary>
        [Column("wp_newdte")]
        [Display(Name = "Wp_newdte")]
        public virtual DateTime? WpNewdte { get; set; }
        [Obsolete("Use property 'WpNewdte' instead.", true)]
        [NotMapped()]
        public virtual DateTime? _wp_newdte { get; set; }

        ///<summary>Ordinal: 6; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldweek")]
        [Display(Name = "Wp_oldweek")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldweek { get; set; }
        [Obsolete("Use property 'WpOldweek' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldweek { get; set; }

        ///<summary>Ordinal: 7; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newweek")]
        [Display(Name = "Wp_newweek")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewweek { get; set; }
        /// <summary>
        /// WpNewweek above has the same -9 to 99 range as the other precision-2 columns. Its value
        /// is stored as a decimal with scale 0, but nothing in this class rounds fractional input,
        /// so 2.5 is still inside the range check.
        /// </summary>
        [Obsolete("Use property 'WpNewweek' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newweek { get; set; }

        ///<summary>Ordinal: 8; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldmth")]
        [Display(Name = "Wp_oldmth")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldmth { get; set; }
        [Obsolete("Use property 'WpOldmth' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldmth { get; set; }

        ///<summary>Ordinal: 9; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newmth")]
        [Display(Name = "Wp_newmth")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewmth { get; set; }
        [Obsolete("Use property 'WpNewmth' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newmth { get; set; }

        ///<summary>Ordinal: 10; Type: AnsiString; Size: 4</summary>
        [Column("wp_oldyear")]
        [Display(Name = "Wp_oldyear")]
        public virtual string WpOldyear { get; set; }
        /// <summary>
        /// WpOldyear above has no length attribute, so the four-character size named in its summary
        /// is not checked by anything in this class. SetDefaultValues makes it an empty string
        /// instead of null.
        /// </summary>
        [Obsolete("Use property 'WpOldyear' instead.", true)]
        [NotMapped()]
        public virtual string _wp_oldyear { get; set; }

        ///<summary>Ordinal: 11; Type: AnsiString; Size: 4</summary>
        [Column("wp_newyear")]
        [Display(Name = "Wp_newyear")]
        public virtual string WpNewyear { get; set; }
        /// <summary>
        /// Into assigns string properties by reference, which is harmless because .NET strings are
        /// immutable; editing the copy's string later replaces the reference instead of changing
        /// the source.
        /// </summary>
        [Obsolete("Use property 'WpNewyear' instead.", true)]
        [NotMapped()]
        public virtual string _wp_newyear { get; set; }

        ///<summary>Ordinal: 12; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldtl")]
        [Display(Name = "Wp_oldtl")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldtl { get; set; }
        [Obsolete("Use property 'WpOldtl' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldtl { get; set; }

        ///<summary>Ordinal: 13; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newtl")]
        [Display(Name = "Wp_newtl")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewtl { get; set; }
        [Obsolete("Use property 'WpNewtl' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newtl { get; set; }

        ///<summary>Ordinal: 14; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldetl")]
        [Display(Name = "Wp_oldetl")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldetl { get; set; }
        [Obsolete("Use property 'WpOldetl' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldetl { get; set; }

        ///<summary>Ordinal: 15; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newetl")]
        [Display(Name = "Wp_newetl")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewetl { get; set; }
        [Obsolete("Use property 'WpNewetl' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newetl { get; set; }

        ///<summary>Ordinal: 16; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldst")]
        [Display(Name = "Wp_oldst")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldst { get; set; }
        [Obsolete("Use property 'WpOldst' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldst { get; set; }

        ///<summary>Ordinal: 17; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newst")]
        [Display(Name = "Wp_newst")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewst { get; set; }
        [Obsolete("Use property 'WpNewst' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newst { get; set; }

        ///<summary>Ordinal: 18; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_bsrtpnt")]
        [Display(Name = "Wp_bsrtpnt")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpBsrtpnt { get; set; }
        [Obsolete("Use property 'WpBsrtpnt' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_bsrtpnt { get; set; }

        ///<summary>Ordinal: 19; Type: Decimal; Precision: 10; Scale: 0 (Default: 0)</summary>
        [Column("wp_prevlel")]
        [Display(Name = "Wp_prevlel")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpPrevlel { get; set; }
        /// <summary>
        /// WpPrevlel above uses the wider range of -999999999 through 9999999999: a ten-digit
        /// 9999999999 passes, while 10000000000 fails. The negative bound has one digit fewer than
        /// the positive one, as in the precision-2 columns.
        /// </summary>
        [Obsolete("Use property 'WpPrevlel' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_prevlel { get; set; }

        ///<summary>Ordinal: 20; Type: Decimal; Precision: 10; Scale: 0 (Default: 0)</summary>
        [Column("wp_ossprte")]
        [Display(Name = "Wp_ossprte")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOssprte { get; set; }
        [Obsolete("Use property 'WpOssprte' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_ossprte { get; set; }

        ///<summary>Ordinal: 21; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslthr")]
        [Display(Name = "Wp_oslthr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslthr { get; set; }
        [Obsolete("Use property 'WpOslthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslthr { get; set; }

        ///<summary>Ordinal: 22; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slthr")]
        [Display(Name = "Wp_slthr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlthr { get; set; }
        [Obsolete("Use property 'WpSlthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slthr { get; set; }

        ///<summary>Ordinal: 23; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslperc")]
        [Display(Name = "Wp_oslperc")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslperc { get; set; }
        [Obsolete("Use property 'WpOslperc' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslperc { get; set; }

        ///<summary>Ordinal: 24; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slperc")]
        [Display(Name = "Wp_slperc")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlperc { get; set; }
        [Obsolete("Use property 'WpSlperc' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slperc { get; set; }

        ///<summary>Ordinal: 25; Type: AnsiString; Size: 4</summary>
        [Column("wp_oetcode")]
        [Display(Name = "Wp_oetcode")]
        public virtual string WpOetcode { get; set; }
        /// <summary>
        /// WpOetcode above is one of the six strings that SetDefaultValues sets to empty. Into
        /// copies it independently of WpEtcode below, so a caller can copy only one of the pair by
        /// listing it in WithFields.
        /// </summary>
        [Obsolete("Use property 'WpOetcode' instead.", true)]
        [NotMapped()]
        public virtual string _wp_oetcode { get; set; }

        ///<summary>Ordinal: 26; Type: AnsiString; Size: 4</summary>
        [Column("wp_etcode")]
        [Display(Name = "Wp_etcode")]
        public virtual string WpEtcode { get; set; }
        [Obsolete("Use property 'WpEtcode' instead.", true)]
        [NotMapped()]
        public virtual string _wp_etcode { get; set; }

        ///<summary>Ordinal: 27; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_oealimt")]
        [Display(Name = "Wp_oealimt")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOealimt { get; set; }
        /// <summary>
        /// WpOealimt above allows -99999999999 through 999999999999: twelve nines pass, while
        /// 1000000000000 fails. This range is shared by the other precision-12 columns in this
        /// class.
        /// </summary>
        [Obsolete("Use property 'WpOealimt' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oealimt { get; set; }

        ///<summary>Ordinal: 28; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_ealimt")]
        [Display(Name = "Wp_ealimt")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpEalimt { get; set; }
        [Obsolete("Use property 'WpEalimt' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_ealimt { get; set; }

        ///<summary>Ordinal: 29; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslthr2")]
        [Display(Name = "Wp_oslthr2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslthr2 { get; set; }
        [Obsolete("Use property 'WpOslthr2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslthr2 { get; set; }

        ///<summary>Ordinal: 30; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslper2")]
        [Display(Name = "Wp_oslper2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslper2 { get; set; }
        [Obsolete("Use property 'WpOslper2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslper2 { get; set; }

        ///<summary>Ordinal: 31; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slthr2")]
        [Display(Name = "Wp_slthr2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlthr2 { get; set; }
        [Obsolete("Use property 'WpSlthr2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slthr2 { get; set; }

        ///<summary>Ordinal: 32; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slper2")]
        [Display(Name = "Wp_slper2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlper2 { get; set; }
        [Obsolete("Use property 'WpSlper2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slper2 { get; set; }

        ///<summary>Ordinal: 33; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_bsrtpt2")]
        [Display(Name = "Wp_bsrtpt2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpBsrtpt2 { get; set; }
        [Obsolete("Use property 'WpBsrtpt2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_bsrtpt2 { get; set; }

        ///<summary>Ordinal: 34; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_bsrtps")]
        [Display(Name = "Wp_bsrtps")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpBsrtps { get; set; }
        [Obsolete("Use property 'WpBsrtps' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_bsrtps { get; set; }

        ///<summary>Ordinal: 35; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_bsrts2")]
        [Display(Name = "Wp_bsrts2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpBsrts2 { get; set; }
        [Obsolete("Use property 'WpBsrts2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_bsrts2 { get; set; }

        ///<summary>Ordinal: 36; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_klimit2")]
        [Display(Name = "Wp_klimit2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpKlimit2 { get; set; }
        [Obsolete("Use property 'WpKlimit2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_klimit2 { get; set; }

        ///<summary>Ordinal: 37; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_limits1")]
        [Display(Name = "Wp_limits1")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpLimits1 { get; set; }
        [Obsolete("Use property 'WpLimits1' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_limits1 { get; set; }

        ///<summary>Ordinal: 38; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_limits2")]
        [Display(Name = "Wp_limits2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpLimits2 { get; set; }
        [Obsolete("Use property 'WpLimits2' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_limits2 { get; set; }

        ///<summary>Ordinal: 39; Type: AnsiString; Size: 26</summary>
        [Column("wp_etcdes")]
        [Display(Name = "Wp_etcdes")]
        public virtual string WpEtcdes { get; set; }
        /// <summary>
        /// WpEtcdes above is a 26-character column in its summary but, like the other strings here,
        /// has no length attribute; SetDefaultValues sets it to an empty string.
        /// </summary>
        [Obsolete("Use property 'WpEtcdes' instead.", true)]
        [NotMapped()]
        public virtual string _wp_etcdes { get; set; }

        ///<summary>Ordinal: 40; Type: AnsiString; Size: 26</summary>
        [Column("wp_oetcdes")]
        [Display(Name = "Wp_oetcdes")]
        public virtual string WpOetcdes { get; set; }
        [Obsolete("Use property 'WpOetcdes' instead.", true)]
        [NotMapped()]
        public virtual string _wp_oetcdes { get; set; }

        ///<summary>Ordinal: 41; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_olvrate")]
        [Display(Name = "Wp_olvrate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOlvrate { get; set; }
        [Obsolete("Use property 'WpOlvrate' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_olvrate { get; set; }

        ///<summary>Ordinal: 42; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_lvrate")]
        [Display(Name = "Wp_lvrate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpLvrate { get; set; }
        [Obsolete("Use property 'WpLvrate' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_lvrate { get; set; }

        ///<summary>Ordinal: 43; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_olvalw")]
        [Display(Name = "Wp_olvalw")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOlvalw { get; set; }
        [Obsolete("Use property 'WpOlvalw' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_olvalw { get; set; }

        ///<summary>Ordinal: 44; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_lvalw")]
        [Display(Name = "Wp_lvalw")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpLvalw { get; set; }
        [Obsolete("Use property 'WpLvalw' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_lvalw { get; set; }

        ///<summary>Ordinal: 45; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_klimit")]
        [Display(Name = "Wp_klimit")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpKlimit { get; set; }
        [Obsolete("Use property 'WpKlimit' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_klimit { get; set; }

        ///<summary>Ordinal: 46; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oplthr")]
        [Display(Name = "Wp_oplthr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOplthr { get; set; }
        [Obsolete("Use property 'WpOplthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oplthr { get; set; }

        ///<summary>Ordinal: 47; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oplper")]
        [Display(Name = "Wp_oplper")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOplper { get; set; }
        [Obsolete("Use property 'WpOplper' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oplper { get; set; }

        ///<summary>Ordinal: 48; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_plthr")]
        [Display(Name = "Wp_plthr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpPlthr { get; set; }
        [Obsolete("Use property 'WpPlthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_plthr { get; set; }

        ///<summary>Ordinal: 49; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_plper")]
        [Display(Name = "Wp_plper")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpPlper { get; set; }
        [Obsolete("Use property 'WpPlper' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_plper { get; set; }

        ///<summary>Ordinal: 50; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_oeaer")]
        [Display(Name = "Wp_oeaer")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOeaer { get; set; }
        [Obsolete("Use property 'WpOeaer' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oeaer { get; set; }

        ///<summary>Ordinal: 51; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_eaaer")]
        [Display(Name = "Wp_eaaer")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpEaaer { get; set; }
        [Obsolete("Use property 'WpEaaer' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_eaaer { get; set; }

        ///<summary>Ordinal: 52; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_otrmr1a")]
        [Display(Name = "Wp_otrmr1a")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOtrmr1a { get; set; }
        [Obsolete("Use property 'WpOtrmr1a' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_otrmr1a { get; set; }

        ///<summary>Ordinal: 53; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_otrmthr")]
        [Display(Name = "Wp_otrmthr")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOtrmthr { get; set; }
        [Obsolete("Use property 'WpOtrmthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_otrmthr { get; set; }

        ///<summary>Ordinal: 54; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_otstthr")]
        [Display(Name = "Wp_otstthr")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOtstthr { get; set; }
        [Obsolete("Use property 'WpOtstthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_otstthr { get; set; }

        ///<summary>Ordinal: 55; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_trmr1a")]
        [Display(Name = "Wp_trmr1a")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpTrmr1a { get; set; }
        [Obsolete("Use property 'WpTrmr1a' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_trmr1a { get; set; }

        ///<summary>Ordinal: 56; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_trmthr")]
        [Display(Name = "Wp_trmthr")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpTrmthr { get; set; }
        [Obsolete("Use property 'WpTrmthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_trmthr { get; set; }

        ///<summary>Ordinal: 57; Type: Decimal; Precision: 12; Scale: 0 (Default: 0)</summary>
        [Column("wp_tstthr")]
        [Display(Name = "Wp_tstthr")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpTstthr { get; set; }
        [Obsolete("Use property 'WpTstthr' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_tstthr { get; set; }

        ///<summary>Ordinal: 58; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslthr4")]
        [Display(Name = "Wp_oslthr4")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslthr4 { get; set; }
        [Obsolete("Use property 'WpOslthr4' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslthr4 { get; set; }

        ///<summary>Ordinal: 59; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslper4")]
        [Display(Name = "Wp_oslper4")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslper4 { get; set; }
        [Obsolete("Use property 'WpOslper4' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslper4 { get; set; }

        ///<summary>Ordinal: 60; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slthr4")]
        [Display(Name = "Wp_slthr4")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlthr4 { get; set; }
        [Obsolete("Use property 'WpSlthr4' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slthr4 { get; set; }

        ///<summary>Ordinal: 61; Type: Decimal; Precision: 4; Scale: 0 (Default: 0)</summary>
        [Column("wp_slper4")]
        [Display(Name = "Wp_slper4")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlper4 { get; set; }
        [Obsolete("Use property 'WpSlper4' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slper4 { get; set; }

        ///<summary>Ordinal: 62; Type: Boolean (Default: false)</summary>
        [Column("wp_onlm")]
        [Display(Name = "Wp_onlm")]
        public virtual bool WpOnlm { get; set; }
        /// <summary>
        /// WpOnlm above is a plain bool, so a record built without defaults already reads false
        /// here and the column needs no entry in SetDefaultValues.
        /// </summary>
        [Obsolete("Use property 'WpOnlm' instead.", true)]
        [NotMapped()]
        public virtual bool _wp_onlm { get; set; }

        ///<summary>Ordinal: 63; Type: Boolean (Default: false)</summary>
        [Column("wp_nlm")]
        [Display(Name = "Wp_nlm")]
        public virtual bool WpNlm { get; set; }
        /// <summary>
        /// WpNlm above is the second flag; Into copies each flag on its own, so excluding one
        /// leaves the target's existing value in place.
        /// </summary>
        [Obsolete("Use property 'WpNlm' instead.", true)]
        [NotMapped()]
        public virtual bool _wp_nlm { get; set; }

        ///<summary>Ordinal: 64; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldfust")]
        [Display(Name = "Wp_oldfust")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldfust { get; set; }
        [Obsolete("Use property 'WpOldfust' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldfust { get; set; }

        ///<summary>Ordinal: 65; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newfust")]
        [Display(Name = "Wp_newfust")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewfust { get; set; }
        [Obsolete("Use property 'WpNewfust' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newfust { get; set; }

        ///<summary>Ordinal: 66; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldvdur")]
        [Display(Name = "Wp_oldvdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldvdur { get; set; }
        [Obsolete("Use property 'WpOldvdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldvdur { get; set; }

        ///<summary>Ordinal: 67; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newvdur")]
        [Display(Name = "Wp_newvdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewvdur { get; set; }
        [Obsolete("Use property 'WpNewvdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newvdur { get; set; }

        ///<summary>Ordinal: 68; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldfdur")]
        [Display(Name = "Wp_oldfdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldfdur { get; set; }
        [Obsolete("Use property 'WpOldfdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldfdur { get; set; }

        ///<summary>Ordinal: 69; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newfdur")]
        [Display(Name = "Wp_newfdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewfdur { get; set; }
        [Obsolete("Use property 'WpNewfdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newfdur { get; set; }

        ///<summary>Ordinal: 70; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldzust")]
        [Display(Name = "Wp_oldzust")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldzust { get; set; }
        [Obsolete("Use property 'WpOldzust' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldzust { get; set; }

        ///<summary>Ordinal: 71; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newzust")]
        [Display(Name = "Wp_newzust")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewzust { get; set; }
        /// <summary>
        /// The wp_old and wp_new columns form pairs, but every pair is independent in this class:
        /// Into copies each member on its own, and no method here moves a new value into its old
        /// partner.
        /// </summary>
        [Obsolete("Use property 'WpNewzust' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newzust { get; set; }

        ///<summary>Ordinal: 72; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_oldzdur")]
        [Display(Name = "Wp_oldzdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOldzdur { get; set; }
        [Obsolete("Use property 'WpOldzdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oldzdur { get; set; }

        ///<summary>Ordinal: 73; Type: Decimal; Precision: 2; Scale: 0 (Default: 0)</summary>
        [Column("wp_newzdur")]
        [Display(Name = "Wp_newzdur")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpNewzdur { get; set; }
        [Obsolete("Use property 'WpNewzdur' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_newzdur { get; set; }

        ///<summary>Ordinal: 74; Type: Decimal; Precision: 6; Scale: 0 (Default: 0)</summary>
        [Column("wp_slper5")]
        [Display(Name = "Wp_slper5")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlper5 { get; set; }
        [Obsolete("Use property 'WpSlper5' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slper5 { get; set; }

        ///<summary>Ordinal: 75; Type: Decimal; Precision: 6; Scale: 0 (Default: 0)</summary>
        [Column("wp_slthr5")]
        [Display(Name = "Wp_slthr5")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpSlthr5 { get; set; }
        [Obsolete("Use property 'WpSlthr5' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_slthr5 { get; set; }

        ///<summary>Ordinal: 76; Type: Decimal; Precision: 6; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslper5")]
        [Display(Name = "Wp_oslper5")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslper5 { get; set; }
        [Obsolete("Use property 'WpOslper5' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslper5 { get; set; }

        ///<summary>Ordinal: 77; Type: Decimal; Precision: 6; Scale: 0 (Default: 0)</summary>
        [Column("wp_oslthr5")]
        [Display(Name = "Wp_oslthr5")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WpOslthr5 { get; set; }
        [Obsolete("Use property 'WpOslthr5' instead.", true)]
        [NotMapped()]
        public virtual decimal _wp_oslthr5 { get; set; }

        ///<summary>Type: DateTime</summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
            /// <summary>
            /// RecordCreationDate above is a non-nullable DateTime, so a record that skipped
            /// SetDefaultValues holds DateTime.MinValue here rather than null. This column is
            /// absent from Fields, so copies keep their own creation date.
            /// </summary>
            [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datecreated { get; set; }

        ///<summary>Type: DateTime</summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
            /// <summary>
            /// RecordLastModifiedDate above is set to Now by SetDefaultValues and is not touched by
            /// any other method in this class, including Into.
            /// </summary>
            [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datemodified { get; set; }

        ///<summary>Type: Int16 Default: 1(Active)</summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
            /// <summary>
            /// RecordStatus above is the stored state code; RecordStatusType below is the only
            /// place in this class that gives the numbers 1, 2 and 3 a meaning.
            /// </summary>
            [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped()]
        public virtual short _state { get; set; }
        /// <summary>
        /// NotMapped keeps this derived property out of the table: it reads and writes RecordStatus
        /// and has no column of its own.
        /// </summary>
        [NotMapped()]
            [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Compares the stored short against three fixed codes. For example, RecordStatus 2
            // returns Deleted, 3 returns Transaction, and 0, which a record built without defaults
            // holds, falls through to UnknownType.
            get
            {
                // The codes are kept in short locals so each comparison is between values of the
                // same short type as RecordStatus.
                short active = 1;
                short closed = 2;
                short transactional = 3;

                // The checks run in order from 1 to 3 and the first match wins; any value outside
                // 1 to 3, including negatives, ends in UnknownType.
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == closed)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactional)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the stored code. Assigning Transaction, UnknownType
            // or any other value leaves RecordStatus as it was, so reading the property back can
            // return a different value from the one assigned.
            set
            {
                switch (value)
                {
                    // Writes 1, the same code SetDefaultValues uses for a new record.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    // Deleted is stored as 2, the code the getter names closed, so a deleted
                    // record reads back as Deleted.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }



        #endregion

        #region Other

        /// <summary>
        /// Holds one pending copy: the source record plus optional include and exclude lists. A
        /// field is copied when it is not excluded and either no includes were given or it is among
        /// them, so exclusion always wins. For example, WithFields(WpOldlel, WpNewlel) with
        /// ExceptFields(WpNewlel) copies only WpOldlel.
        /// </summary>
        public class MiscellaneousStatutorySettingCopyRecordRequest
        {
            /// <summary>
            /// Set once by the constructor and read by Into and AsMiscellaneousStatutorySetting;
            /// the request never writes to it.
            /// </summary>
            private MiscellaneousStatutorySetting ParentEntity { get; set; }
            private MiscellaneousStatutorySetting TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in Fields is a candidate, which is why both
            /// lists start as empty lists rather than null.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Checked before the include list for every field, so a field listed here is skipped
            /// even when WithFields names it too.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Nothing here checks for null. A null entity is accepted, and the failure only
            /// appears when Into or AsMiscellaneousStatutorySetting reads from it.
            /// </summary>
            public MiscellaneousStatutorySettingCopyRecordRequest(MiscellaneousStatutorySetting entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The required first parameter means at least one field is always named, so calling
            /// this method can never leave the include list empty and silently mean every field.
            /// </summary>
            public MiscellaneousStatutorySettingCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Builds a new list instead of adding to the old one, so a second WithFields call
                // replaces the first call's fields; duplicates in the list are harmless because
                // only Contains is used.
                IncludedFields = fields.ToList();
                // The required field is appended after the params array, which has no effect on
                // copying because only membership is checked.
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Like WithFields, requires at least one field and replaces any earlier exclude list
            /// rather than extending it.
            /// </summary>
            public MiscellaneousStatutorySettingCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // A second ExceptFields call discards the fields from the first call, so all
                // exclusions must be passed in a single call.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the selected values onto template in place and returns nothing; fields that
            /// are not selected keep whatever template already held. It performs one test and
            /// assignment for each member of Fields, reading the source at the moment it is called.
            /// A null template throws as soon as the first selected field is assigned.
            /// </summary>
            public void Into(MiscellaneousStatutorySetting template)
            {

                // Every step repeats this test: not excluded, and either no include list or listed
                // in it. With WithFields(RecordStatus) only this step assigns, and every other
                // field of template stays as it was.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WpBsrtpnt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpBsrtpnt)))
                    template.WpBsrtpnt = ParentEntity.WpBsrtpnt;
                if (!ExcludedFields.Contains(Fields.WpBsrtps) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpBsrtps)))
                    template.WpBsrtps = ParentEntity.WpBsrtps;
                if (!ExcludedFields.Contains(Fields.WpBsrtpt2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpBsrtpt2)))
                    template.WpBsrtpt2 = ParentEntity.WpBsrtpt2;
                if (!ExcludedFields.Contains(Fields.WpBsrts2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpBsrts2)))
                    template.WpBsrts2 = ParentEntity.WpBsrts2;
                if (!ExcludedFields.Contains(Fields.WpEaaer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpEaaer)))
                    template.WpEaaer = ParentEntity.WpEaaer;
                if (!ExcludedFields.Contains(Fields.WpEalimt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpEalimt)))
                    template.WpEalimt = ParentEntity.WpEalimt;
                if (!ExcludedFields.Contains(Fields.WpEtcdes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpEtcdes)))
                    template.WpEtcdes = ParentEntity.WpEtcdes;
                if (!ExcludedFields.Contains(Fields.WpEtcode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpEtcode)))
                    template.WpEtcode = ParentEntity.WpEtcode;
                if (!ExcludedFields.Contains(Fields.WpKlimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpKlimit)))
                    template.WpKlimit = ParentEntity.WpKlimit;
                if (!ExcludedFields.Contains(Fields.WpKlimit2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpKlimit2)))
                    template.WpKlimit2 = ParentEntity.WpKlimit2;
                if (!ExcludedFields.Contains(Fields.WpLimits1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpLimits1)))
                    template.WpLimits1 = ParentEntity.WpLimits1;
                if (!ExcludedFields.Contains(Fields.WpLimits2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpLimits2)))
                    template.WpLimits2 = ParentEntity.WpLimits2;
                if (!ExcludedFields.Contains(Fields.WpLvalw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpLvalw)))
                    template.WpLvalw = ParentEntity.WpLvalw;
                if (!ExcludedFields.Contains(Fields.WpLvrate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpLvrate)))
                    template.WpLvrate = ParentEntity.WpLvrate;
                // Nullable dates are copied as they are, so a null WpNewdte in the source clears a
                // date that template already had.
                if (!ExcludedFields.Contains(Fields.WpNewdte) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewdte)))
                    template.WpNewdte = ParentEntity.WpNewdte;
                if (!ExcludedFields.Contains(Fields.WpNewetl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewetl)))
                    template.WpNewetl = ParentEntity.WpNewetl;
                if (!ExcludedFields.Contains(Fields.WpNewfdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewfdur)))
                    template.WpNewfdur = ParentEntity.WpNewfdur;
                if (!ExcludedFields.Contains(Fields.WpNewfust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewfust)))
                    template.WpNewfust = ParentEntity.WpNewfust;
                if (!ExcludedFields.Contains(Fields.WpNewlel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewlel)))
                    template.WpNewlel = ParentEntity.WpNewlel;
                if (!ExcludedFields.Contains(Fields.WpNewmth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewmth)))
                    template.WpNewmth = ParentEntity.WpNewmth;
                if (!ExcludedFields.Contains(Fields.WpNewst) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewst)))
                    template.WpNewst = ParentEntity.WpNewst;
                if (!ExcludedFields.Contains(Fields.WpNewtl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewtl)))
                    template.WpNewtl = ParentEntity.WpNewtl;
                if (!ExcludedFields.Contains(Fields.WpNewuel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewuel)))
                    template.WpNewuel = ParentEntity.WpNewuel;
                if (!ExcludedFields.Contains(Fields.WpNewvdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewvdur)))
                    template.WpNewvdur = ParentEntity.WpNewvdur;
                if (!ExcludedFields.Contains(Fields.WpNewweek) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewweek)))
                    template.WpNewweek = ParentEntity.WpNewweek;
                // Strings are copied as references, including null or empty ones, so an empty
                // source year replaces a filled one in template.
                if (!ExcludedFields.Contains(Fields.WpNewyear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewyear)))
                    template.WpNewyear = ParentEntity.WpNewyear;
                if (!ExcludedFields.Contains(Fields.WpNewzdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewzdur)))
                    template.WpNewzdur = ParentEntity.WpNewzdur;
                if (!ExcludedFields.Contains(Fields.WpNewzust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNewzust)))
                    template.WpNewzust = ParentEntity.WpNewzust;
                // Bool flags are copied directly; false in the source overwrites true in template
                // when this field is selected.
                if (!ExcludedFields.Contains(Fields.WpNlm) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpNlm)))
                    template.WpNlm = ParentEntity.WpNlm;
                if (!ExcludedFields.Contains(Fields.WpOeaer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOeaer)))
                    template.WpOeaer = ParentEntity.WpOeaer;
                if (!ExcludedFields.Contains(Fields.WpOealimt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOealimt)))
                    template.WpOealimt = ParentEntity.WpOealimt;
                if (!ExcludedFields.Contains(Fields.WpOetcdes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOetcdes)))
                    template.WpOetcdes = ParentEntity.WpOetcdes;
                if (!ExcludedFields.Contains(Fields.WpOetcode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOetcode)))
                    template.WpOetcode = ParentEntity.WpOetcode;
                if (!ExcludedFields.Contains(Fields.WpOlddte) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOlddte)))
                    template.WpOlddte = ParentEntity.WpOlddte;
                if (!ExcludedFields.Contains(Fields.WpOldetl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldetl)))
                    template.WpOldetl = ParentEntity.WpOldetl;
                if (!ExcludedFields.Contains(Fields.WpOldfdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldfdur)))
                    template.WpOldfdur = ParentEntity.WpOldfdur;
                if (!ExcludedFields.Contains(Fields.WpOldfust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldfust)))
                    template.WpOldfust = ParentEntity.WpOldfust;
                if (!ExcludedFields.Contains(Fields.WpOldlel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldlel)))
                    template.WpOldlel = ParentEntity.WpOldlel;
                if (!ExcludedFields.Contains(Fields.WpOldmth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldmth)))
                    template.WpOldmth = ParentEntity.WpOldmth;
                if (!ExcludedFields.Contains(Fields.WpOldst) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldst)))
                    template.WpOldst = ParentEntity.WpOldst;
                if (!ExcludedFields.Contains(Fields.WpOldtl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldtl)))
                    template.WpOldtl = ParentEntity.WpOldtl;
                if (!ExcludedFields.Contains(Fields.WpOlduel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOlduel)))
                    template.WpOlduel = ParentEntity.WpOlduel;
                if (!ExcludedFields.Contains(Fields.WpOldvdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldvdur)))
                    template.WpOldvdur = ParentEntity.WpOldvdur;
                if (!ExcludedFields.Contains(Fields.WpOldweek) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldweek)))
                    template.WpOldweek = ParentEntity.WpOldweek;
                if (!ExcludedFields.Contains(Fields.WpOldyear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldyear)))
                    template.WpOldyear = ParentEntity.WpOldyear;
                if (!ExcludedFields.Contains(Fields.WpOldzdur) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldzdur)))
                    template.WpOldzdur = ParentEntity.WpOldzdur;
                if (!ExcludedFields.Contains(Fields.WpOldzust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOldzust)))
                    template.WpOldzust = ParentEntity.WpOldzust;
                if (!ExcludedFields.Contains(Fields.WpOlvalw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOlvalw)))
                    template.WpOlvalw = ParentEntity.WpOlvalw;
                if (!ExcludedFields.Contains(Fields.WpOlvrate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOlvrate)))
                    template.WpOlvrate = ParentEntity.WpOlvrate;
                if (!ExcludedFields.Contains(Fields.WpOnlm) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOnlm)))
                    template.WpOnlm = ParentEntity.WpOnlm;
                if (!ExcludedFields.Contains(Fields.WpOplper) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOplper)))
                    template.WpOplper = ParentEntity.WpOplper;
                if (!ExcludedFields.Contains(Fields.WpOplthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOplthr)))
                    template.WpOplthr = ParentEntity.WpOplthr;
                if (!ExcludedFields.Contains(Fields.WpOslper2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslper2)))
                    template.WpOslper2 = ParentEntity.WpOslper2;
                if (!ExcludedFields.Contains(Fields.WpOslper4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslper4)))
                    template.WpOslper4 = ParentEntity.WpOslper4;
                if (!ExcludedFields.Contains(Fields.WpOslper5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslper5)))
                    template.WpOslper5 = ParentEntity.WpOslper5;
                if (!ExcludedFields.Contains(Fields.WpOslperc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslperc)))
                    template.WpOslperc = ParentEntity.WpOslperc;
                if (!ExcludedFields.Contains(Fields.WpOslthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslthr)))
                    template.WpOslthr = ParentEntity.WpOslthr;
                if (!ExcludedFields.Contains(Fields.WpOslthr2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslthr2)))
                    template.WpOslthr2 = ParentEntity.WpOslthr2;
                if (!ExcludedFields.Contains(Fields.WpOslthr4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslthr4)))
                    template.WpOslthr4 = ParentEntity.WpOslthr4;
                if (!ExcludedFields.Contains(Fields.WpOslthr5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOslthr5)))
                    template.WpOslthr5 = ParentEntity.WpOslthr5;
                if (!ExcludedFields.Contains(Fields.WpOssprte) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOssprte)))
                    template.WpOssprte = ParentEntity.WpOssprte;
                if (!ExcludedFields.Contains(Fields.WpOtrmr1a) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOtrmr1a)))
                    template.WpOtrmr1a = ParentEntity.WpOtrmr1a;
                if (!ExcludedFields.Contains(Fields.WpOtrmthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOtrmthr)))
                    template.WpOtrmthr = ParentEntity.WpOtrmthr;
                if (!ExcludedFields.Contains(Fields.WpOtstthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpOtstthr)))
                    template.WpOtstthr = ParentEntity.WpOtstthr;
                if (!ExcludedFields.Contains(Fields.WpPlper) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpPlper)))
                    template.WpPlper = ParentEntity.WpPlper;
                if (!ExcludedFields.Contains(Fields.WpPlthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpPlthr)))
                    template.WpPlthr = ParentEntity.WpPlthr;
                if (!ExcludedFields.Contains(Fields.WpPrevlel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpPrevlel)))
                    template.WpPrevlel = ParentEntity.WpPrevlel;
                if (!ExcludedFields.Contains(Fields.WpSlper2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlper2)))
                    template.WpSlper2 = ParentEntity.WpSlper2;
                if (!ExcludedFields.Contains(Fields.WpSlper4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlper4)))
                    template.WpSlper4 = ParentEntity.WpSlper4;
                if (!ExcludedFields.Contains(Fields.WpSlper5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlper5)))
                    template.WpSlper5 = ParentEntity.WpSlper5;
                if (!ExcludedFields.Contains(Fields.WpSlperc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlperc)))
                    template.WpSlperc = ParentEntity.WpSlperc;
                if (!ExcludedFields.Contains(Fields.WpSlthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlthr)))
                    template.WpSlthr = ParentEntity.WpSlthr;
                if (!ExcludedFields.Contains(Fields.WpSlthr2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlthr2)))
                    template.WpSlthr2 = ParentEntity.WpSlthr2;
                if (!ExcludedFields.Contains(Fields.WpSlthr4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlthr4)))
                    template.WpSlthr4 = ParentEntity.WpSlthr4;
                if (!ExcludedFields.Contains(Fields.WpSlthr5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpSlthr5)))
                    template.WpSlthr5 = ParentEntity.WpSlthr5;
                if (!ExcludedFields.Contains(Fields.WpTrmr1a) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpTrmr1a)))
                    template.WpTrmr1a = ParentEntity.WpTrmr1a;
                if (!ExcludedFields.Contains(Fields.WpTrmthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpTrmthr)))
                    template.WpTrmthr = ParentEntity.WpTrmthr;
                // The last step of the sequence. Nothing after it touches RecordId,
                // RecordCreationDate or RecordLastModifiedDate, so template keeps its own identity
                // and timestamps.
                if (!ExcludedFields.Contains(Fields.WpTstthr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WpTstthr)))
                    template.WpTstthr = ParentEntity.WpTstthr;
            }
            /// <summary>
            /// Creates the target record and then runs Into, so the result has this request's
            /// selected values and its own id and dates. Fields not selected keep whatever the
            /// chosen construction path gave them.
            /// </summary>
            public MiscellaneousStatutorySetting AsMiscellaneousStatutorySetting()
            {
                MiscellaneousStatutorySetting template;

                // When the source has a parent context, the new record comes from that context's
                // GetNewMiscellaneousStatutorySetting, called with false and true. Without a
                // context, the parameterless constructor is used, which leaves the record with no
                // context, null strings, no new id and a status of 0 unless RecordStatus is
                // copied.
                if (ParentEntity.ParentContext != null)
                    template = ((Opera3SE.Data.OperaORM.System.Context.SystemDatabase)ParentEntity.ParentContext).GetNewMiscellaneousStatutorySetting(false, true);
                else
                    template = new MiscellaneousStatutorySetting();

                // Reuses the same selection rules as a direct Into call, so the include and
                // exclude lists set earlier apply here too.
                Into(template);

                // The caller gets the new instance; nothing in this method adds it to a context's
                // set or saves it.
                return template;
            }

        }

        #endregion
    }
}
