/*
 * Maps one row of the hrparm table to a model whose properties carry column names, display names
 * and validation bounds, and adds helpers for building, defaulting and copying such rows. A caller
 * makes an instance either empty or through the context constructor, which can fill defaults and
 * then draw a new RecordId from the base class. RecordStatusType is an enum view over the stored
 * short status, and only two of its values are ever written back. CopyRecord returns a request
 * object that keeps a reference to the source record and gathers include and exclude lists. That
 * request then writes the selected properties into a given instance, or into a new one made
 * through the source's context.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name is given here and returned by both methods below, so a rename has to change
    /// all three.
    /// </summary>
    [Table("hrparm")]
    public class PersonnelOption : CoreModelClass
    {
        /// <summary>
        /// Returns the same text as the Table attribute and the static method, and works through
        /// the CoreModelClass override.
        /// </summary>
        public override string GetTableName()
        {
            return "hrparm";
        }

        /// <summary>
        /// Static counterpart that gives the table name without needing an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "hrparm";
        }

        /// <summary>
        /// Leaves ParentContext null and applies no defaults or id. AsPersonnelOption falls back to
        /// this constructor when the source record has no context.
        /// </summary>
        public PersonnelOption()
        {

        }

        /// <summary>
        /// Defaults are applied before the id, and each step runs only when asked for. Passing
        /// false for both leaves every field at its CLR default, with null strings and a
        /// RecordStatus of 0.
        /// </summary>
        public PersonnelOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is what AsPersonnelOption later checks to decide how a copied record
            // is created.
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Text columns start as empty strings rather than null, and RecordStatus 1 reads back as
        /// Active. CreationDate, AmendmentDate and DateHolCarryOverLastRan are left null.
        /// </summary>
        public void SetDefaultValues()
        {
            // Numeric settings such as YearsToKeepRecs and flags such as HourlyPaid are not
            // touched here, so on a new instance they stay at 0 and false.
            Button4Desc = "";
            Button5Desc = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // These are the two properties marked OperaRequired as dates, and here they take their
            // values from the base class's Now().
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites RecordId with whatever the base class's NewId() returns. It is kept apart
        /// from SetDefaultValues so that either can run without the other.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Copying is configured on the returned request and only happens when Into or
        /// AsPersonnelOption is called.
        /// </summary>
        public PersonnelOptionCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this record, not a snapshot, so any change made
            // here before Into runs is what gets copied.
            return new PersonnelOptionCopyRecordRequest(this);
        }
        /// <summary>
        /// Range validation rejects values outside -9 to 99. The other numeric settings carry their
        /// own bounds in the same way.
        /// </summary>
        [Column("hm_keepr")]
        [Display(Name = "Years to Keep Recs")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal YearsToKeepRecs { get; set; }

        /// <summary>
        /// Each underscore-named twin carries a compile-time error, so any use of the raw column
        /// name fails to build. NotMapped keeps it out of the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'YearsToKeepRecs' instead.", true)]
        public virtual decimal _hm_keepr { get; set; }



        /// <summary>
        /// Same -9 to 99 bounds as YearsToKeepRecs.
        /// </summary>
        [Column("hm_keept")]
        [Display(Name = "Years to Keep Trans")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal YearsToKeepTrans { get; set; }

        [NotMapped]
        [Obsolete("Use property 'YearsToKeepTrans' instead.", true)]
        public virtual decimal _hm_keept { get; set; }



        /// <summary>
        /// As with the other numeric ranges, the lower bound has one digit fewer than the upper,
        /// which gives -99999 to 999999 here.
        /// </summary>
        [Column("hm_hours")]
        [Display(Name = "Default Weekly Hours")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultWeeklyHours { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultWeeklyHours' instead.", true)]
        public virtual decimal _hm_hours { get; set; }



        /// <summary>
        /// Not set by SetDefaultValues, so it is false on any freshly built instance.
        /// </summary>
        [Column("hm_hrssal")]
        [Display(Name = "Hourly Paid")]
        public virtual bool HourlyPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HourlyPaid' instead.", true)]
        public virtual bool _hm_hrssal { get; set; }



        /// <summary>
        /// Bounded to -99 to 999, the same as BasicPayNumber.
        /// </summary>
        [Column("hm_payno")]
        [Display(Name = "Salary Number")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalaryNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalaryNumber' instead.", true)]
        public virtual decimal _hm_payno { get; set; }



        /// <summary>
        /// Validation bounds it only to -9 to 99, the same limits as the two year counts.
        /// </summary>
        [Column("hm_holsrt")]
        [Display(Name = "Hol Start Month")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HolStartMonth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HolStartMonth' instead.", true)]
        public virtual decimal _hm_holsrt { get; set; }



        /// <summary>
        /// SetDefaultValues starts this as an empty string. No length attribute is given here, so
        /// this class checks no length limit.
        /// </summary>
        [Column("hm_butt4")]
        [Display(Name = "Button 4 Desc")]
        public virtual string Button4Desc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Button4Desc' instead.", true)]
        public virtual string _hm_butt4 { get; set; }



        /// <summary>
        /// Treated the same way as Button4Desc: empty string by default, copied like any other
        /// listed field.
        /// </summary>
        [Column("hm_butt5")]
        [Display(Name = "Button 5 Desc")]
        public virtual string Button5Desc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Button5Desc' instead.", true)]
        public virtual string _hm_butt5 { get; set; }



        /// <summary>
        /// Shares the -99 to 999 bounds with SalaryNumber.
        /// </summary>
        [Column("hm_basno")]
        [Display(Name = "Basic Pay Number")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BasicPayNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BasicPayNumber' instead.", true)]
        public virtual decimal _hm_basno { get; set; }



        /// <summary>
        /// Plain flag with no validation attribute, false until set.
        /// </summary>
        [Column("hm_hrsdorm")]
        [Display(Name = "Hours Min/Dec")]
        public virtual bool HoursMinDec { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoursMinDec' instead.", true)]
        public virtual bool _hm_hrsdorm { get; set; }



        [Column("hm_holent")]
        [Display(Name = "Pro-Rata Hol. Ent.")]
        public virtual bool ProRataHolEnt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProRataHolEnt' instead.", true)]
        public virtual bool _hm_holent { get; set; }



        /// <summary>
        /// Nullable, so null is a valid stored state, and the copy request carries a null across
        /// just like a date.
        /// </summary>
        [Column("hm_hcdate")]
        [Display(Name = "Date Hol. Carry-Over Last Ran")]
        public virtual DateTime? DateHolCarryOverLastRan { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateHolCarryOverLastRan' instead.", true)]
        public virtual DateTime? _hm_hcdate { get; set; }



        /// <summary>
        /// Allows -9999 to 99999, following the same one-digit-shorter negative bound as the other
        /// ranges.
        /// </summary>
        [Column("hm_hcdays")]
        [Display(Name = "Max. Holiday Carry-Over Days")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxHolidayCarryOverDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxHolidayCarryOverDays' instead.", true)]
        public virtual decimal _hm_hcdays { get; set; }



        /// <summary>
        /// Unlike RecordCreationDate, this date is listed in Fields, so the copy request moves it
        /// between records.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }



        /// <summary>
        /// Paired with CreationDate but held as a string, empty by default.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }



        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }



        /// <summary>
        /// Nullable like CreationDate and copied by the request. SetDefaultValues does not stamp
        /// it.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }



        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }



        /// <summary>
        /// Empty string by default, and copied like the other audit text fields.
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment  User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }



        /// <summary>
        /// Flag with no validation attribute, false until set.
        /// </summary>
        [Column("hm_hcactiv")]
        [Display(Name = "Activate Holiday Carryover")]
        public virtual bool ActivateHolidayCarryover { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActivateHolidayCarryover' instead.", true)]
        public virtual bool _hm_hcactiv { get; set; }



        /// <summary>
        /// Non-nullable, so an instance built without defaults holds DateTime.MinValue here rather
        /// than null.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }



        /// <summary>
        /// SetDefaultValues stamps it once. Nothing in this class refreshes it when other
        /// properties change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }



        /// <summary>
        /// Stored as a small integer. RecordStatusType below is the enum view of this value.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }



        /// <summary>
        /// NotMapped keeps it out of the table. It has no storage of its own and reads and writes
        /// RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These numbers match the 1 written by SetDefaultValues and the 1 and 2 written by
                // the setter below.
                short STATE_ACTIVE = 1;
                short STATE_DELETED = 2;
                short STATE_TRANSACTION = 3;

                // 1 reads as Active, 2 as Deleted and 3 as Transaction. Any other value, including
                // 0 from an instance built without defaults, reads as UnknownType.
                if (this.RecordStatus == STATE_ACTIVE)
                    return RecordStatusTypes.Active;

                else if (this.RecordStatus == STATE_DELETED)
                    return RecordStatusTypes.Deleted;

                else if (this.RecordStatus == STATE_TRANSACTION)
                    return RecordStatusTypes.Transaction;

                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was, so reading the property back can give a different value
                // from the one assigned.
                switch (value)
                {
                    // For example, assigning Active stores 1 and assigning Deleted stores 2, and
                    // the getter then returns the same enum value.
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Lists the properties that the copy request can move. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate are absent, so they are never copied. A new copyable property
        /// needs an entry here and a line in Into.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members are in alphabetical order, matching the order of the assignments in Into.
            /// </summary>
            ActivateHolidayCarryover,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            BasicPayNumber,
            Button4Desc,
            Button5Desc,
            CreationDate,
            CreationTime,
            CreationUser,
            DateHolCarryOverLastRan,
            DefaultWeeklyHours,
            HolStartMonth,
            HourlyPaid,
            HoursMinDec,
            MaxHolidayCarryOverDays,
            ProRataHolEnt,
            /// <summary>
            /// RecordStatus can be copied. A full copy of a record that reads as Deleted therefore
            /// gives a target that also reads as Deleted, unless this field is excluded.
            /// </summary>
            RecordStatus,
            SalaryNumber,
            YearsToKeepRecs,
            YearsToKeepTrans,

        }
        /// <summary>
        /// Copies settings from the record that created it into another record. Include and exclude
        /// lists narrow which fields are copied.
        /// </summary>
        public class PersonnelOptionCopyRecordRequest
        {

            /// <summary>
            /// Source record. Into reads from it, and AsPersonnelOption uses its ParentContext.
            /// </summary>
            private PersonnelOption ParentEntity { get; set; }
            private PersonnelOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty by default, which Into treats as a request to copy every listed field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Empty by default, so nothing is excluded until ExceptFields is called.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// There is no null check here. A null entity fails with NullReferenceException once
            /// Into reads a property from it, or at once in AsPersonnelOption.
            /// </summary>
            public PersonnelOptionCopyRecordRequest(PersonnelOption entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it. For example,
            /// WithFields(HourlyPaid) followed by WithFields(SalaryNumber) copies only
            /// SalaryNumber. Duplicates and order make no difference.
            /// </summary>
            public PersonnelOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes the new list and the required first argument is
                // appended to it, so after this call at least one field is always included.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This also replaces rather than appends: only the last call's exclusions apply.
            /// </summary>
            public PersonnelOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Built the same way as in WithFields, so after this call at least one field is
                // always excluded.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// An empty include list means every field is copied. An exclusion always wins over an
            /// inclusion. For example, WithFields(A, B).ExceptFields(B) copies only A. Fields that
            /// are not selected keep their current values in the target.
            /// </summary>
            public void Into(PersonnelOption template)
            {
                // Each line applies one test: the field must not be excluded, and the include list
                // must either be empty or name it. For example, ExceptFields(RecordStatus) alone
                // leaves the include list empty, so every line runs except the RecordStatus one.
                if (!this.ExcludedFields.Contains(Fields.ActivateHolidayCarryover) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActivateHolidayCarryover))) template.ActivateHolidayCarryover = this.ParentEntity.ActivateHolidayCarryover;
                if (!this.ExcludedFields.Contains(Fields.AmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = this.ParentEntity.AmendmentDate;
                if (!this.ExcludedFields.Contains(Fields.AmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = this.ParentEntity.AmendmentTime;
                if (!this.ExcludedFields.Contains(Fields.AmendmentUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = this.ParentEntity.AmendmentUser;
                if (!this.ExcludedFields.Contains(Fields.BasicPayNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BasicPayNumber))) template.BasicPayNumber = this.ParentEntity.BasicPayNumber;
                if (!this.ExcludedFields.Contains(Fields.Button4Desc) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Button4Desc))) template.Button4Desc = this.ParentEntity.Button4Desc;
                if (!this.ExcludedFields.Contains(Fields.Button5Desc) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Button5Desc))) template.Button5Desc = this.ParentEntity.Button5Desc;
                if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = this.ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(Fields.CreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = this.ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(Fields.CreationUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = this.ParentEntity.CreationUser;
                if (!this.ExcludedFields.Contains(Fields.DateHolCarryOverLastRan) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateHolCarryOverLastRan))) template.DateHolCarryOverLastRan = this.ParentEntity.DateHolCarryOverLastRan;
                if (!this.ExcludedFields.Contains(Fields.DefaultWeeklyHours) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DefaultWeeklyHours))) template.DefaultWeeklyHours = this.ParentEntity.DefaultWeeklyHours;
                if (!this.ExcludedFields.Contains(Fields.HolStartMonth) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HolStartMonth))) template.HolStartMonth = this.ParentEntity.HolStartMonth;
                if (!this.ExcludedFields.Contains(Fields.HourlyPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HourlyPaid))) template.HourlyPaid = this.ParentEntity.HourlyPaid;
                if (!this.ExcludedFields.Contains(Fields.HoursMinDec) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HoursMinDec))) template.HoursMinDec = this.ParentEntity.HoursMinDec;
                if (!this.ExcludedFields.Contains(Fields.MaxHolidayCarryOverDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MaxHolidayCarryOverDays))) template.MaxHolidayCarryOverDays = this.ParentEntity.MaxHolidayCarryOverDays;
                if (!this.ExcludedFields.Contains(Fields.ProRataHolEnt) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProRataHolEnt))) template.ProRataHolEnt = this.ParentEntity.ProRataHolEnt;
                // Copies the raw short, so a stored value that the enum setter cannot write, such
                // as 3, still reaches the target.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SalaryNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalaryNumber))) template.SalaryNumber = this.ParentEntity.SalaryNumber;
                if (!this.ExcludedFields.Contains(Fields.YearsToKeepRecs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.YearsToKeepRecs))) template.YearsToKeepRecs = this.ParentEntity.YearsToKeepRecs;
                // Into returns nothing, so callers read the result from the instance they passed
                // in.
                if (!this.ExcludedFields.Contains(Fields.YearsToKeepTrans) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.YearsToKeepTrans))) template.YearsToKeepTrans = this.ParentEntity.YearsToKeepTrans;
            }

            /// <summary>
            /// Builds a fresh target and fills it through Into, using whatever include and exclude
            /// lists the request holds at the time of the call.
            /// </summary>
            public PersonnelOption AsPersonnelOption()
            {
                // With a context, the new record gets a fresh RecordId but no defaults. Without
                // one, it gets neither, so RecordCreationDate and RecordLastModifiedDate stay at
                // DateTime.MinValue unless the caller sets them.
                var personneloption = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelOption(initialiseValues: false, initialiseRecordId: true) : new PersonnelOption();
                // Into runs after creation, so the copied fields overwrite whatever the new
                // instance started with, RecordStatus included when it is selected.
                this.Into(personneloption);
                return personneloption;
            }
        }
    }
}
