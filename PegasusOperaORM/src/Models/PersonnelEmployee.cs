/*
 * Maps rows of the hname table to an object holding one person's HR details, and lets callers
 * clone chosen columns from one record onto another. A new record is usually built through the
 * context-aware constructor, which stores the owning CompanyDatabase and can then blank every text
 * column and assign a fresh RecordId. Copying starts with CopyRecord, which wraps this record in a
 * request object. WithFields and ExceptFields narrow the column set, and Into or
 * AsPersonnelEmployee then assigns the chosen values onto a target. The Fields enum links those
 * filters to the copy branches, and RecordStatusType converts the numeric state column to and from
 * RecordStatusTypes.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name in this attribute, in GetTableName and in GetDatabaseTableName is the same
    /// literal, and the three must stay equal. If they drift, the attribute-driven mapping and any
    /// code that asks either method for the name would refer to different tables. DebuggerDisplay
    /// shows only EmployeeReference, so two unsaved records whose references are still empty look
    /// identical in a watch window.
    /// </summary>
    [Table("hname")]
    [DebuggerDisplay("PersonnelEmployee [EmployeeReference={EmployeeReference}]")]
    public class PersonnelEmployee : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base-class hook. It returns the same literal as the static
        /// GetDatabaseTableName, so a caller gets one answer whether it holds an object or only the
        /// type.
        /// </summary>
        public override string GetTableName()
        {
            return "hname";
        }

        /// <summary>
        /// Static, so the table name can be read without creating or loading a record. Keep it
        /// equal to the override above and to the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "hname";
        }

        /// <summary>
        /// This class assigns nothing here, so its own properties start at their type defaults:
        /// strings null, decimals 0, bools false, nullable dates null, non-nullable dates
        /// DateTime.MinValue and RecordStatus 0. RecordStatusType reports a status of 0 as
        /// UnknownType. ParentContext is not set either. AsPersonnelEmployee falls back to this
        /// constructor when the source record has no context, so such copies begin from this bare
        /// state.
        /// </summary>
        public PersonnelEmployee()
            : base()
        {
        }

        /// <summary>
        /// ParentContext is stored first, before either optional step runs. SetDefaultValues never
        /// writes RecordId and SetNewRecordId writes nothing else, so the two flags are independent
        /// and either can be used alone. For example, (db, true, false) gives blank text columns,
        /// status 1 and fresh stamp dates, but leaves RecordId at whatever the base class gave it.
        /// (db, false, false) gives a record that is tied to the context but otherwise bare.
        /// </summary>
        public PersonnelEmployee(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if(setDefaultValues)
                this.SetDefaultValues();

            if(setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Puts a fresh object into a known blank state. Each text column assigned here becomes an
        /// empty string instead of null. The bool, decimal and nullable date columns are not
        /// touched and keep whatever they already hold. It also stamps PwxUniqueId, the two record
        /// dates and the status. Calling it on a loaded record overwrites all of those text columns
        /// with blanks, so use it only where the current text values can be thrown away.
        /// </summary>
        public void SetDefaultValues()
        {
            // Starts as an empty string, not null. Any real reference must come afterwards from
            // the caller or from Into. This is also the value the debugger display shows, so a
            // defaulted record appears with an empty reference.
            this.EmployeeReference = "";
            this.PayrollGroupCode = "";
            this.JobTitle = "";
            this.HomeTelephoneNumber = "";
            this.DisabledNumber = "";
            this.EthnicOriginCode = "";
            this.MaritalStatusCode = "";
            this.MaidenName = "";
            this.CarRegistration = "";
            this.LicenceNumber = "";
            this.Memo = "";
            // Contact 1 and contact 2 each have the same set of text columns: names, title,
            // relation, five address lines and three phone numbers. Every one of them is blanked
            // in this list. Contact1Address1 is assigned further down the list rather than here,
            // which has no effect because each assignment stands alone.
            this.Contact1Surname = "";
            this.Contact1Forenames = "";
            this.Contact1Title = "";
            this.Contact1Relation = "";
            this.Contact1Address2 = "";
            this.Contact1Address3 = "";
            this.Contact1Address4 = "";
            this.Contact1Address5 = "";
            this.Contact1HomeTel = "";
            this.Contact1WorkTel = "";
            this.Contact1MobileTel = "";
            this.Contact2Surname = "";
            this.Contact2Forenames = "";
            this.Contact2Title = "";
            this.Contact2Relation = "";
            this.Contact2Address1 = "";
            this.Contact2Address2 = "";
            this.Contact2Address3 = "";
            this.Contact2Address4 = "";
            this.Contact2Address5 = "";
            this.Contact2HomeTel = "";
            this.Contact2WorkTel = "";
            this.Contact2MobileTel = "";
            this.LockerNumber = "";
            this.BadgeNumber = "";
            this.OtherQualifications = "";
            this.ContactsMemo = "";
            this.Contact1Address1 = "";
            // Only the Comment column of each legacy benefit group is blanked. The paired Flag and
            // Value columns are bool and decimal, so they keep their previous contents on a reused
            // object and their type defaults on a new one.
            this.LegacyCompanyCarComment = "";
            this.LegacyCarFuelBenComment = "";
            this.LegacyTravAndSubsComment = "";
            this.LegacyPrivMedicalComm = "";
            this.LegacySubsComment = "";
            this.LegacyEducAssistComment = "";
            this.LegacyTelephoneComment = "";
            this.LegacyNurseryComment = "";
            this.LegacyVouchersComment = "";
            this.LegacyBenLoanComment = "";
            this.LegacyRelocationComment = "";
            this.LegacyMiscComment = "";
            this.SchoolAttended = "";
            this.EducationalDetails = "";
            this.FurtherEducation = "";
            this.FurtherQual = "";
            this.FurtherDetails = "";
            this.IdOfChecker = "";
            this.IDofChecker2 = "";
            this.MobilePhoneNumber = "";
            // CreationTime and AmendmentTime are string columns, so they are blanked like any
            // other text, as are the two user columns. Their date partners CreationDate and
            // AmendmentDate are nullable dates and are not set here, so on a new object they stay
            // null.
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.PersonnelEmailAddress = "";
            // The value comes from the base helper GetPwxGuid. Fields lists PwxUniqueId, so Into
            // copies it by default. A clone made without ExceptFields(Fields.PwxUniqueId)
            // therefore ends up with the source's value in place of whatever its own defaults
            // produced.
            this.PwxUniqueId = GetPwxGuid();
            // Both record dates come from the base Now() helper. Neither property is a member of
            // Fields, so Into never overwrites them on a copy target. A target keeps the creation
            // and modification dates of its own construction.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the code that RecordStatusType reads back as Active, so every defaulted record
            // starts active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// The id comes from the base helper NewId and is written to RecordId. RecordId has no
        /// member in Fields, so Into never carries an id from the source to a target. Each copy
        /// keeps the id it was given when it was built.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a new request on every call. The request holds a reference to this record, not a
        /// snapshot of its values. Values are read only when Into runs, so edits made to this
        /// record between CopyRecord and Into show up in the copy.
        /// </summary>
        public PersonnelEmployeeCopyRecordRequest CopyRecord()
        {
            return new PersonnelEmployeeCopyRecordRequest(this);
        }

        /// <summary>
        /// One member per copyable mapped column, each named exactly like its property. Into has
        /// one branch per member. Adding a column therefore means adding both a member here and a
        /// branch in Into, because a member without a branch is never copied. The obsolete twins,
        /// RecordId, RecordCreationDate, RecordLastModifiedDate, RecordStatusType and the
        /// navigation properties have no member. The integer values follow list position, so
        /// inserting a member renumbers every member after it.
        /// </summary>
        public enum Fields
        {
            ALevels,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AsLevels,
            BadgeNumber,
            CarInsuredForBusinessUse,
            CarOwner,
            CarRegistration,
            CleanLicence,
            CompanyCar,
            Contact1Address1,
            Contact1Address2,
            Contact1Address3,
            Contact1Address4,
            Contact1Address5,
            Contact1Emergency,
            Contact1Forenames,
            Contact1HomeTel,
            Contact1MobileTel,
            Contact1NextKin,
            Contact1Relation,
            Contact1Surname,
            Contact1Title,
            Contact1WorkTel,
            Contact2Address1,
            Contact2Address2,
            Contact2Address3,
            Contact2Address4,
            Contact2Address5,
            Contact2Emergency,
            Contact2Forenames,
            Contact2HomeTel,
            Contact2MobileTel,
            Contact2NextKin,
            Contact2Relation,
            Contact2Surname,
            Contact2Title,
            Contact2WorkTel,
            ContactsMemo,
            /// <summary>
            /// The creation and amendment columns (date, time and user) are all members, so a
            /// default copy takes on the source's audit values as well as its HR data.
            /// </summary>
            CreationDate,
            CreationTime,
            CreationUser,
            DateChecked,
            Dependents,
            Disabled,
            DisabledNumber,
            DobVerified,
            EducationalDetails,
            EmployeeReference,
            EthnicOriginCode,
            EyeTestDate,
            FurtherDateFrom,
            FurtherDateTo,
            FurtherDetails,
            FurtherEducation,
            FurtherQual,
            FutherChecked,
            Gcses,
            HomeTelephoneNumber,
            HourlyPaid,
            IdOfChecker,
            IDofChecker2,
            JobTitle,
            LegacyBeneficialLoanFlag,
            LegacyBenLoanComment,
            LegacyBenLoanValue,
            LegacyCarFuelBenComment,
            LegacyCarFuelBenFlag,
            LegacyCarFuelBenValue,
            LegacyCompanyCarComment,
            LegacyCompanyCarFlag,
            LegacyCompanyCarValue,
            LegacyEducAssistComment,
            LegacyEducAssistFlag,
            LegacyEducAssistValue,
            LegacyMiscComment,
            LegacyMiscellaneousFlag,
            LegacyMiscValue,
            LegacyNurseryComment,
            LegacyNurseryFlag,
            LegacyNurseryValue,
            LegacyPrivMedicalComm,
            LegacyPrivMedicalFlag,
            LegacyPrivMedicalValue,
            LegacyRelocationComment,
            LegacyRelocationFlag,
            LegacyRelocationValue,
            LegacySubsComment,
            LegacySubsFlag,
            LegacySubsValue,
            LegacyTelephoneComment,
            LegacyTelephoneFlag,
            LegacyTelephoneValue,
            LegacyTravAndSubsComment,
            LegacyTravAndSubsFlag,
            LegacyTravAndSubsValue,
            LegacyVouchersComment,
            LegacyVouchersFlag,
            LegacyVouchersValue,
            LicenceNumber,
            LockerNumber,
            MaidenName,
            MaritalStatusCode,
            MedicalDate,
            Memo,
            MobilePhoneNumber,
            NumberHolidayDaysCarriedOver,
            Nvqs,
            OLevels,
            OtherCerts,
            OtherQualifications,
            PayrollGroupCode,
            PersonalMobileFlag,
            PersonnelEmailAddress,
            PointsOnLicence,
            PwxUniqueId,
            QualsChecked,
            RecordStatus,
            SchoolAttended,
            SchoolDateFrom,
            SchoolDateTo,
            Smoker
        }

        #region HREF

        /// <summary>
        /// Fluent request for a single column copy. It holds the source record plus an include list
        /// and an exclude list. WithFields and ExceptFields return the same instance so calls
        /// chain, for example
        /// record.CopyRecord().ExceptFields(Fields.EmployeeReference).Into(other). Nothing is
        /// copied until Into or AsPersonnelEmployee runs. Both lists persist on the instance, so a
        /// request can be run again against several targets with the same filter.
        /// </summary>
        public class PersonnelEmployeeCopyRecordRequest
        {
            /// <summary>
            /// Stores the source by reference. A null entity is accepted here. It fails with a
            /// NullReferenceException only later: when AsPersonnelEmployee reads ParentContext, or
            /// when Into reads the first selected field.
            /// </summary>
            public PersonnelEmployeeCopyRecordRequest(PersonnelEmployee entity)
            {
                this.ParentEntity = entity;
            }

            private PersonnelEmployee ParentEntity { get; set; }
            private PersonnelEmployee TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means every Fields member is a candidate. The list becomes non-empty
            /// only through WithFields. It is initialised inline, so Into never meets a null list.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Into checks exclusions first in every branch, so a field that appears in both lists
            /// is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Replaces the include list rather than adding to it: WithFields(A) followed by
            /// WithFields(B) leaves only B. The required first parameter means the list always ends
            /// up non-empty, so once this has been called, "copy everything" cannot be restored
            /// through the public methods. The first field is appended after the params fields.
            /// Order and duplicates do not matter, because Into only tests whether a field is in
            /// the list.
            /// </summary>
            public PersonnelEmployeeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // If a caller passes null as the params array, ToList throws ArgumentNullException
                // before the list is replaced, so the old include list stays in place.
                this.IncludedFields = fields.ToList<Fields>();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Follows the same replace rule as WithFields: ExceptFields(A).ExceptFields(B)
            /// excludes only B. Combined with WithFields, the effective set is the included fields
            /// minus the excluded ones. For example, WithFields(JobTitle, Memo).ExceptFields(Memo)
            /// copies only JobTitle.
            /// </summary>
            public PersonnelEmployeeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList<Fields>();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Goes through every Fields member in enum order. Each member is assigned from source
            /// to target when it passes the filter: it must not be excluded, and either the include
            /// list is empty or it is in that list. Fields that are not selected keep what the
            /// target already had, so Into merges into the target rather than resetting it. The
            /// target is changed in place and nothing is saved. A null target throws
            /// NullReferenceException at the first selected field. Each Contains call is a linear
            /// scan of a List.
            /// </summary>
            public void Into(PersonnelEmployee template)
            {
                // Worked case: with IncludedFields empty and ExcludedFields = [Memo], this test is
                // true for ALevels (not excluded, count 0), so ALevels is copied. At the Memo
                // branch the first test fails, and the target's Memo is left as it was.
                if ((!ExcludedFields.Contains(Fields.ALevels)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ALevels))))
                    template.ALevels = ParentEntity.ALevels;

                if ((!ExcludedFields.Contains(Fields.AmendmentDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AmendmentDate))))
                    template.AmendmentDate = ParentEntity.AmendmentDate;

                if ((!ExcludedFields.Contains(Fields.AmendmentTime)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AmendmentTime))))
                    template.AmendmentTime = ParentEntity.AmendmentTime;

                if ((!ExcludedFields.Contains(Fields.AmendmentUser)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AmendmentUser))))
                    template.AmendmentUser = ParentEntity.AmendmentUser;

                if ((!ExcludedFields.Contains(Fields.AsLevels)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AsLevels))))
                    template.AsLevels = ParentEntity.AsLevels;

                if ((!ExcludedFields.Contains(Fields.BadgeNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BadgeNumber))))
                    template.BadgeNumber = ParentEntity.BadgeNumber;

                // Bool and decimal fields are copied by value, so later changes to either record
                // do not affect the other.
                if ((!ExcludedFields.Contains(Fields.CarInsuredForBusinessUse)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CarInsuredForBusinessUse))))
                    template.CarInsuredForBusinessUse = ParentEntity.CarInsuredForBusinessUse;

                if ((!ExcludedFields.Contains(Fields.CarOwner)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CarOwner))))
                    template.CarOwner = ParentEntity.CarOwner;

                if ((!ExcludedFields.Contains(Fields.CarRegistration)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CarRegistration))))
                    template.CarRegistration = ParentEntity.CarRegistration;

                if ((!ExcludedFields.Contains(Fields.CleanLicence)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CleanLicence))))
                    template.CleanLicence = ParentEntity.CleanLicence;

                if ((!ExcludedFields.Contains(Fields.CompanyCar)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CompanyCar))))
                    template.CompanyCar = ParentEntity.CompanyCar;

                // Strings are assigned by reference. .NET strings are immutable, so neither record
                // can change the other's text through a shared string.
                if ((!ExcludedFields.Contains(Fields.Contact1Address1)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Address1))))
                    template.Contact1Address1 = ParentEntity.Contact1Address1;

                if ((!ExcludedFields.Contains(Fields.Contact1Address2)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Address2))))
                    template.Contact1Address2 = ParentEntity.Contact1Address2;

                if ((!ExcludedFields.Contains(Fields.Contact1Address3)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Address3))))
                    template.Contact1Address3 = ParentEntity.Contact1Address3;

                if ((!ExcludedFields.Contains(Fields.Contact1Address4)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Address4))))
                    template.Contact1Address4 = ParentEntity.Contact1Address4;

                if ((!ExcludedFields.Contains(Fields.Contact1Address5)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Address5))))
                    template.Contact1Address5 = ParentEntity.Contact1Address5;

                if ((!ExcludedFields.Contains(Fields.Contact1Emergency)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Emergency))))
                    template.Contact1Emergency = ParentEntity.Contact1Emergency;

                if ((!ExcludedFields.Contains(Fields.Contact1Forenames)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Forenames))))
                    template.Contact1Forenames = ParentEntity.Contact1Forenames;

                if ((!ExcludedFields.Contains(Fields.Contact1HomeTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1HomeTel))))
                    template.Contact1HomeTel = ParentEntity.Contact1HomeTel;

                if ((!ExcludedFields.Contains(Fields.Contact1MobileTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1MobileTel))))
                    template.Contact1MobileTel = ParentEntity.Contact1MobileTel;

                if ((!ExcludedFields.Contains(Fields.Contact1NextKin)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1NextKin))))
                    template.Contact1NextKin = ParentEntity.Contact1NextKin;

                if ((!ExcludedFields.Contains(Fields.Contact1Relation)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Relation))))
                    template.Contact1Relation = ParentEntity.Contact1Relation;

                if ((!ExcludedFields.Contains(Fields.Contact1Surname)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Surname))))
                    template.Contact1Surname = ParentEntity.Contact1Surname;

                if ((!ExcludedFields.Contains(Fields.Contact1Title)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1Title))))
                    template.Contact1Title = ParentEntity.Contact1Title;

                if ((!ExcludedFields.Contains(Fields.Contact1WorkTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact1WorkTel))))
                    template.Contact1WorkTel = ParentEntity.Contact1WorkTel;

                if ((!ExcludedFields.Contains(Fields.Contact2Address1)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Address1))))
                    template.Contact2Address1 = ParentEntity.Contact2Address1;

                if ((!ExcludedFields.Contains(Fields.Contact2Address2)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Address2))))
                    template.Contact2Address2 = ParentEntity.Contact2Address2;

                if ((!ExcludedFields.Contains(Fields.Contact2Address3)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Address3))))
                    template.Contact2Address3 = ParentEntity.Contact2Address3;

                if ((!ExcludedFields.Contains(Fields.Contact2Address4)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Address4))))
                    template.Contact2Address4 = ParentEntity.Contact2Address4;

                if ((!ExcludedFields.Contains(Fields.Contact2Address5)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Address5))))
                    template.Contact2Address5 = ParentEntity.Contact2Address5;

                if ((!ExcludedFields.Contains(Fields.Contact2Emergency)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Emergency))))
                    template.Contact2Emergency = ParentEntity.Contact2Emergency;

                if ((!ExcludedFields.Contains(Fields.Contact2Forenames)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Forenames))))
                    template.Contact2Forenames = ParentEntity.Contact2Forenames;

                if ((!ExcludedFields.Contains(Fields.Contact2HomeTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2HomeTel))))
                    template.Contact2HomeTel = ParentEntity.Contact2HomeTel;

                if ((!ExcludedFields.Contains(Fields.Contact2MobileTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2MobileTel))))
                    template.Contact2MobileTel = ParentEntity.Contact2MobileTel;

                if ((!ExcludedFields.Contains(Fields.Contact2NextKin)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2NextKin))))
                    template.Contact2NextKin = ParentEntity.Contact2NextKin;

                if ((!ExcludedFields.Contains(Fields.Contact2Relation)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Relation))))
                    template.Contact2Relation = ParentEntity.Contact2Relation;

                if ((!ExcludedFields.Contains(Fields.Contact2Surname)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Surname))))
                    template.Contact2Surname = ParentEntity.Contact2Surname;

                if ((!ExcludedFields.Contains(Fields.Contact2Title)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2Title))))
                    template.Contact2Title = ParentEntity.Contact2Title;

                if ((!ExcludedFields.Contains(Fields.Contact2WorkTel)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Contact2WorkTel))))
                    template.Contact2WorkTel = ParentEntity.Contact2WorkTel;

                if ((!ExcludedFields.Contains(Fields.ContactsMemo)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ContactsMemo))))
                    template.ContactsMemo = ParentEntity.ContactsMemo;

                // The creation stamp is copied by default, so a clone appears created on the same
                // date as its source unless CreationDate is excluded. The mapped
                // RecordCreationDate column is a separate property and Into never writes it.
                if ((!ExcludedFields.Contains(Fields.CreationDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CreationDate))))
                    template.CreationDate = ParentEntity.CreationDate;

                if ((!ExcludedFields.Contains(Fields.CreationTime)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CreationTime))))
                    template.CreationTime = ParentEntity.CreationTime;

                if ((!ExcludedFields.Contains(Fields.CreationUser)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CreationUser))))
                    template.CreationUser = ParentEntity.CreationUser;

                // Nullable dates are copied as they are, including null. A source with no date
                // therefore clears a date the target already had, unless that field is filtered
                // out.
                if ((!ExcludedFields.Contains(Fields.DateChecked)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DateChecked))))
                    template.DateChecked = ParentEntity.DateChecked;

                if ((!ExcludedFields.Contains(Fields.Dependents)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Dependents))))
                    template.Dependents = ParentEntity.Dependents;

                if ((!ExcludedFields.Contains(Fields.Disabled)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Disabled))))
                    template.Disabled = ParentEntity.Disabled;

                if ((!ExcludedFields.Contains(Fields.DisabledNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DisabledNumber))))
                    template.DisabledNumber = ParentEntity.DisabledNumber;

                if ((!ExcludedFields.Contains(Fields.DobVerified)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DobVerified))))
                    template.DobVerified = ParentEntity.DobVerified;

                if ((!ExcludedFields.Contains(Fields.EducationalDetails)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.EducationalDetails))))
                    template.EducationalDetails = ParentEntity.EducationalDetails;

                // The employee reference is copied as well. A full copy into a new record
                // therefore carries the same reference as the source, unless EmployeeReference is
                // excluded or reassigned afterwards.
                if ((!ExcludedFields.Contains(Fields.EmployeeReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.EmployeeReference))))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if ((!ExcludedFields.Contains(Fields.EthnicOriginCode)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.EthnicOriginCode))))
                    template.EthnicOriginCode = ParentEntity.EthnicOriginCode;

                if ((!ExcludedFields.Contains(Fields.EyeTestDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.EyeTestDate))))
                    template.EyeTestDate = ParentEntity.EyeTestDate;

                if ((!ExcludedFields.Contains(Fields.FurtherDateFrom)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FurtherDateFrom))))
                    template.FurtherDateFrom = ParentEntity.FurtherDateFrom;

                if ((!ExcludedFields.Contains(Fields.FurtherDateTo)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FurtherDateTo))))
                    template.FurtherDateTo = ParentEntity.FurtherDateTo;

                if ((!ExcludedFields.Contains(Fields.FurtherDetails)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FurtherDetails))))
                    template.FurtherDetails = ParentEntity.FurtherDetails;

                if ((!ExcludedFields.Contains(Fields.FurtherEducation)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FurtherEducation))))
                    template.FurtherEducation = ParentEntity.FurtherEducation;

                if ((!ExcludedFields.Contains(Fields.FurtherQual)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FurtherQual))))
                    template.FurtherQual = ParentEntity.FurtherQual;

                if ((!ExcludedFields.Contains(Fields.FutherChecked)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FutherChecked))))
                    template.FutherChecked = ParentEntity.FutherChecked;

                if ((!ExcludedFields.Contains(Fields.Gcses)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Gcses))))
                    template.Gcses = ParentEntity.Gcses;

                if ((!ExcludedFields.Contains(Fields.HomeTelephoneNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.HomeTelephoneNumber))))
                    template.HomeTelephoneNumber = ParentEntity.HomeTelephoneNumber;

                if ((!ExcludedFields.Contains(Fields.HourlyPaid)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.HourlyPaid))))
                    template.HourlyPaid = ParentEntity.HourlyPaid;

                if ((!ExcludedFields.Contains(Fields.IdOfChecker)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.IdOfChecker))))
                    template.IdOfChecker = ParentEntity.IdOfChecker;

                if ((!ExcludedFields.Contains(Fields.IDofChecker2)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.IDofChecker2))))
                    template.IDofChecker2 = ParentEntity.IDofChecker2;

                if ((!ExcludedFields.Contains(Fields.JobTitle)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.JobTitle))))
                    template.JobTitle = ParentEntity.JobTitle;

                // Each legacy benefit has a Flag, Value and Comment, and each is filtered
                // separately. For example, excluding only LegacyBenLoanValue still overwrites the
                // target's flag and comment but leaves its loan value untouched.
                if ((!ExcludedFields.Contains(Fields.LegacyBeneficialLoanFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyBeneficialLoanFlag))))
                    template.LegacyBeneficialLoanFlag = ParentEntity.LegacyBeneficialLoanFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyBenLoanComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyBenLoanComment))))
                    template.LegacyBenLoanComment = ParentEntity.LegacyBenLoanComment;

                if ((!ExcludedFields.Contains(Fields.LegacyBenLoanValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyBenLoanValue))))
                    template.LegacyBenLoanValue = ParentEntity.LegacyBenLoanValue;

                if ((!ExcludedFields.Contains(Fields.LegacyCarFuelBenComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCarFuelBenComment))))
                    template.LegacyCarFuelBenComment = ParentEntity.LegacyCarFuelBenComment;

                if ((!ExcludedFields.Contains(Fields.LegacyCarFuelBenFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCarFuelBenFlag))))
                    template.LegacyCarFuelBenFlag = ParentEntity.LegacyCarFuelBenFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyCarFuelBenValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCarFuelBenValue))))
                    template.LegacyCarFuelBenValue = ParentEntity.LegacyCarFuelBenValue;

                if ((!ExcludedFields.Contains(Fields.LegacyCompanyCarComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCompanyCarComment))))
                    template.LegacyCompanyCarComment = ParentEntity.LegacyCompanyCarComment;

                if ((!ExcludedFields.Contains(Fields.LegacyCompanyCarFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCompanyCarFlag))))
                    template.LegacyCompanyCarFlag = ParentEntity.LegacyCompanyCarFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyCompanyCarValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyCompanyCarValue))))
                    template.LegacyCompanyCarValue = ParentEntity.LegacyCompanyCarValue;

                if ((!ExcludedFields.Contains(Fields.LegacyEducAssistComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyEducAssistComment))))
                    template.LegacyEducAssistComment = ParentEntity.LegacyEducAssistComment;

                if ((!ExcludedFields.Contains(Fields.LegacyEducAssistFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyEducAssistFlag))))
                    template.LegacyEducAssistFlag = ParentEntity.LegacyEducAssistFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyEducAssistValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyEducAssistValue))))
                    template.LegacyEducAssistValue = ParentEntity.LegacyEducAssistValue;

                if ((!ExcludedFields.Contains(Fields.LegacyMiscComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyMiscComment))))
                    template.LegacyMiscComment = ParentEntity.LegacyMiscComment;

                if ((!ExcludedFields.Contains(Fields.LegacyMiscellaneousFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyMiscellaneousFlag))))
                    template.LegacyMiscellaneousFlag = ParentEntity.LegacyMiscellaneousFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyMiscValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyMiscValue))))
                    template.LegacyMiscValue = ParentEntity.LegacyMiscValue;

                if ((!ExcludedFields.Contains(Fields.LegacyNurseryComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyNurseryComment))))
                    template.LegacyNurseryComment = ParentEntity.LegacyNurseryComment;

                if ((!ExcludedFields.Contains(Fields.LegacyNurseryFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyNurseryFlag))))
                    template.LegacyNurseryFlag = ParentEntity.LegacyNurseryFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyNurseryValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyNurseryValue))))
                    template.LegacyNurseryValue = ParentEntity.LegacyNurseryValue;

                if ((!ExcludedFields.Contains(Fields.LegacyPrivMedicalComm)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyPrivMedicalComm))))
                    template.LegacyPrivMedicalComm = ParentEntity.LegacyPrivMedicalComm;

                if ((!ExcludedFields.Contains(Fields.LegacyPrivMedicalFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyPrivMedicalFlag))))
                    template.LegacyPrivMedicalFlag = ParentEntity.LegacyPrivMedicalFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyPrivMedicalValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyPrivMedicalValue))))
                    template.LegacyPrivMedicalValue = ParentEntity.LegacyPrivMedicalValue;

                if ((!ExcludedFields.Contains(Fields.LegacyRelocationComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyRelocationComment))))
                    template.LegacyRelocationComment = ParentEntity.LegacyRelocationComment;

                if ((!ExcludedFields.Contains(Fields.LegacyRelocationFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyRelocationFlag))))
                    template.LegacyRelocationFlag = ParentEntity.LegacyRelocationFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyRelocationValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyRelocationValue))))
                    template.LegacyRelocationValue = ParentEntity.LegacyRelocationValue;

                if ((!ExcludedFields.Contains(Fields.LegacySubsComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacySubsComment))))
                    template.LegacySubsComment = ParentEntity.LegacySubsComment;

                if ((!ExcludedFields.Contains(Fields.LegacySubsFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacySubsFlag))))
                    template.LegacySubsFlag = ParentEntity.LegacySubsFlag;

                if ((!ExcludedFields.Contains(Fields.LegacySubsValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacySubsValue))))
                    template.LegacySubsValue = ParentEntity.LegacySubsValue;

                if ((!ExcludedFields.Contains(Fields.LegacyTelephoneComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTelephoneComment))))
                    template.LegacyTelephoneComment = ParentEntity.LegacyTelephoneComment;

                if ((!ExcludedFields.Contains(Fields.LegacyTelephoneFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTelephoneFlag))))
                    template.LegacyTelephoneFlag = ParentEntity.LegacyTelephoneFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyTelephoneValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTelephoneValue))))
                    template.LegacyTelephoneValue = ParentEntity.LegacyTelephoneValue;

                if ((!ExcludedFields.Contains(Fields.LegacyTravAndSubsComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTravAndSubsComment))))
                    template.LegacyTravAndSubsComment = ParentEntity.LegacyTravAndSubsComment;

                if ((!ExcludedFields.Contains(Fields.LegacyTravAndSubsFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTravAndSubsFlag))))
                    template.LegacyTravAndSubsFlag = ParentEntity.LegacyTravAndSubsFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyTravAndSubsValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyTravAndSubsValue))))
                    template.LegacyTravAndSubsValue = ParentEntity.LegacyTravAndSubsValue;

                if ((!ExcludedFields.Contains(Fields.LegacyVouchersComment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyVouchersComment))))
                    template.LegacyVouchersComment = ParentEntity.LegacyVouchersComment;

                if ((!ExcludedFields.Contains(Fields.LegacyVouchersFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyVouchersFlag))))
                    template.LegacyVouchersFlag = ParentEntity.LegacyVouchersFlag;

                if ((!ExcludedFields.Contains(Fields.LegacyVouchersValue)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LegacyVouchersValue))))
                    template.LegacyVouchersValue = ParentEntity.LegacyVouchersValue;

                if ((!ExcludedFields.Contains(Fields.LicenceNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LicenceNumber))))
                    template.LicenceNumber = ParentEntity.LicenceNumber;

                if ((!ExcludedFields.Contains(Fields.LockerNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LockerNumber))))
                    template.LockerNumber = ParentEntity.LockerNumber;

                if ((!ExcludedFields.Contains(Fields.MaidenName)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MaidenName))))
                    template.MaidenName = ParentEntity.MaidenName;

                if ((!ExcludedFields.Contains(Fields.MaritalStatusCode)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MaritalStatusCode))))
                    template.MaritalStatusCode = ParentEntity.MaritalStatusCode;

                if ((!ExcludedFields.Contains(Fields.MedicalDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MedicalDate))))
                    template.MedicalDate = ParentEntity.MedicalDate;

                if ((!ExcludedFields.Contains(Fields.Memo)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Memo))))
                    template.Memo = ParentEntity.Memo;

                if ((!ExcludedFields.Contains(Fields.MobilePhoneNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MobilePhoneNumber))))
                    template.MobilePhoneNumber = ParentEntity.MobilePhoneNumber;

                // Decimal values are assigned directly, and the Range attributes on the target's
                // properties are not checked during the copy. An out-of-range source value, such
                // as 100000 carried-over holiday days, crosses unchanged and would only be caught
                // if the target is validated later.
                if ((!ExcludedFields.Contains(Fields.NumberHolidayDaysCarriedOver)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.NumberHolidayDaysCarriedOver))))
                    template.NumberHolidayDaysCarriedOver = ParentEntity.NumberHolidayDaysCarriedOver;

                if ((!ExcludedFields.Contains(Fields.Nvqs)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Nvqs))))
                    template.Nvqs = ParentEntity.Nvqs;

                if ((!ExcludedFields.Contains(Fields.OLevels)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.OLevels))))
                    template.OLevels = ParentEntity.OLevels;

                if ((!ExcludedFields.Contains(Fields.OtherCerts)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.OtherCerts))))
                    template.OtherCerts = ParentEntity.OtherCerts;

                if ((!ExcludedFields.Contains(Fields.OtherQualifications)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.OtherQualifications))))
                    template.OtherQualifications = ParentEntity.OtherQualifications;

                if ((!ExcludedFields.Contains(Fields.PayrollGroupCode)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PayrollGroupCode))))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                if ((!ExcludedFields.Contains(Fields.PersonalMobileFlag)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PersonalMobileFlag))))
                    template.PersonalMobileFlag = ParentEntity.PersonalMobileFlag;

                if ((!ExcludedFields.Contains(Fields.PersonnelEmailAddress)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PersonnelEmailAddress))))
                    template.PersonnelEmailAddress = ParentEntity.PersonnelEmailAddress;

                if ((!ExcludedFields.Contains(Fields.PointsOnLicence)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PointsOnLicence))))
                    template.PointsOnLicence = ParentEntity.PointsOnLicence;

                // Overwrites the target's PwxUniqueId with the source's. Any value the target
                // received from SetDefaultValues is lost unless PwxUniqueId is excluded.
                if ((!ExcludedFields.Contains(Fields.PwxUniqueId)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PwxUniqueId))))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;

                if ((!ExcludedFields.Contains(Fields.QualsChecked)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.QualsChecked))))
                    template.QualsChecked = ParentEntity.QualsChecked;

                // The status travels with the copy. Copying a Deleted source (status 2) onto an
                // active target makes the target Deleted too, unless RecordStatus is excluded.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus))))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if ((!ExcludedFields.Contains(Fields.SchoolAttended)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SchoolAttended))))
                    template.SchoolAttended = ParentEntity.SchoolAttended;

                if ((!ExcludedFields.Contains(Fields.SchoolDateFrom)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SchoolDateFrom))))
                    template.SchoolDateFrom = ParentEntity.SchoolDateFrom;

                if ((!ExcludedFields.Contains(Fields.SchoolDateTo)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SchoolDateTo))))
                    template.SchoolDateTo = ParentEntity.SchoolDateTo;

                // Last branch. The method returns nothing, and it never touches the target's
                // RecordId, RecordCreationDate, RecordLastModifiedDate, ParentContext or
                // navigation properties.
                if ((!ExcludedFields.Contains(Fields.Smoker)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Smoker))))
                    template.Smoker = ParentEntity.Smoker;
            }

            /// <summary>
            /// Builds a new target and copies into it. If the source has a context, the target
            /// comes from that context's GetNewPersonnelEmployee(false, true). Otherwise it is a
            /// bare object from the parameterless constructor, with no defaults, no RecordId and no
            /// context. Any field the filters leave out keeps whatever the chosen path gave it. For
            /// example, with ExceptFields(Fields.Memo) and no context, the new record's Memo is
            /// null.
            /// </summary>
            public PersonnelEmployee AsPersonnelEmployee()
            {
                PersonnelEmployee template;

                // The explicit cast means a context that is not a CompanyDatabase throws
                // InvalidCastException here, before anything is copied.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPersonnelEmployee(false, true);
                else
                    template = new PersonnelEmployee();

                // The copy runs after construction, so selected fields overwrite whatever the
                // factory or the constructor set on those properties.
                this.Into(template);

                return template;
            }
        }

        #endregion

        #region HRREF

        /// <summary>
        /// Mapped to hr_ref and marked with OperaRequired using the text data type.
        /// SetDefaultValues leaves it as an empty string, so any real reference has to come from
        /// the caller or from Into.
        /// </summary>
        [Column("hr_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Every mapped property has a NotMapped twin named after the raw column and marked
        /// Obsolete with error set to true. The mapping skips the twin, and any code that uses it
        /// fails to build, which sends callers to the descriptive property. The twin is a separate
        /// auto-property, so a value set on it, even through reflection, never reaches the mapped
        /// column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _hr_ref { get; set; }

        #endregion

        #region HRGROUP

        /// <summary>
        /// A text column blanked by SetDefaultValues. Its Display label reads Employee Group, and
        /// DataAnnotations validation messages use that label rather than the property name.
        /// </summary>
        [Column("hr_group")]
        [Display(Name = "Employee Group")]
        public virtual string PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _hr_group { get; set; }

        #endregion

        #region HRVERDOB

        /// <summary>
        /// A non-nullable bool, so records from either constructor start false. SetDefaultValues
        /// does not set it.
        /// </summary>
        [Column("hr_verdob")]
        [Display(Name = "DOB Verified")]
        public virtual bool DobVerified { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DobVerified' instead.", true)]
        public virtual bool _hr_verdob { get; set; }

        #endregion

        #region HRJTITLE

        [Column("hr_jtitle")]
        [Display(Name = "Job Title")]
        public virtual string JobTitle { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JobTitle' instead.", true)]
        public virtual string _hr_jtitle { get; set; }

        #endregion

        #region HRHTELE

        /// <summary>
        /// Stored as free text, not as a number, so leading zeros and spacing are kept. No
        /// attribute here checks the format.
        /// </summary>
        [Column("hr_htele")]
        [Display(Name = "Home Telephone No.")]
        public virtual string HomeTelephoneNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HomeTelephoneNumber' instead.", true)]
        public virtual string _hr_htele { get; set; }

        #endregion

        #region HRDISABL

        /// <summary>
        /// A plain bool with no link in code to DisabledNumber. The two are set and copied
        /// independently.
        /// </summary>
        [Column("hr_disabl")]
        [Display(Name = "Disabled")]
        public virtual bool Disabled { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Disabled' instead.", true)]
        public virtual bool _hr_disabl { get; set; }

        #endregion

        #region HRDISABLN

        /// <summary>
        /// Text kept beside the Disabled flag. Nothing here keeps the two consistent, so
        /// DisabledNumber can be non-empty while Disabled is false.
        /// </summary>
        [Column("hr_disabln")]
        [Display(Name = "Disabled Number")]
        public virtual string DisabledNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisabledNumber' instead.", true)]
        public virtual string _hr_disabln { get; set; }

        #endregion

        #region HRETHNICO

        /// <summary>
        /// Holds the code as text. The EthnicOrigin navigation property at the end of the class
        /// refers to a related record, but Into copies only this code and never the navigation
        /// property.
        /// </summary>
        [Column("hr_ethnico")]
        [Display(Name = "Ethnic Origin")]
        public virtual string EthnicOriginCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EthnicOriginCode' instead.", true)]
        public virtual string _hr_ethnico { get; set; }

        #endregion

        #region HRMARITAL

        /// <summary>
        /// Code text, paired with the MaritalStatus navigation property below. As with ethnic
        /// origin, only this string is copied.
        /// </summary>
        [Column("hr_marital")]
        [Display(Name = "Marital Status Code")]
        public virtual string MaritalStatusCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaritalStatusCode' instead.", true)]
        public virtual string _hr_marital { get; set; }

        #endregion

        #region HRDEPEND

        /// <summary>
        /// The bounds are given as strings and parsed as decimal, so the accepted range is -9 to 99
        /// inclusive. 99 passes, while 100 and -10 fail when the object is validated through
        /// DataAnnotations. A fraction such as 2.5 also passes, because RangeAttribute checks only
        /// the bounds. The same -9 to 99 bounds appear on PointsOnLicence and on the qualification
        /// counts.
        /// </summary>
        [Column("hr_depend")]
        [Display(Name = "Dependents")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Dependents { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Dependents' instead.", true)]
        public virtual decimal _hr_depend { get; set; }

        #endregion

        #region HRMAIDEN

        /// <summary>
        /// Text, blanked by SetDefaultValues like the other personal text columns.
        /// </summary>
        [Column("hr_maiden")]
        [Display(Name = "Maiden Name")]
        public virtual string MaidenName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaidenName' instead.", true)]
        public virtual string _hr_maiden { get; set; }

        #endregion

        #region HRCARORWNR

        /// <summary>
        /// CarOwner, CompanyCar and CarInsuredForBusinessUse are three separate bools. No code here
        /// makes one imply another.
        /// </summary>
        [Column("hr_carownr")]
        [Display(Name = "Car Owner")]
        public virtual bool CarOwner { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CarOwner' instead.", true)]
        public virtual bool _hr_carownr { get; set; }

        #endregion

        #region HRCOMPCAR

        [Column("hr_compcar")]
        [Display(Name = "Company Car")]
        public virtual bool CompanyCar { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompanyCar' instead.", true)]
        public virtual bool _hr_compcar { get; set; }

        #endregion

        #region HRCARREG

        /// <summary>
        /// Free-text registration, blanked by SetDefaultValues. No attribute checks its format.
        /// </summary>
        [Column("hr_carreg")]
        [Display(Name = "Car Registration")]
        public virtual string CarRegistration { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CarRegistration' instead.", true)]
        public virtual string _hr_carreg { get; set; }

        #endregion

        #region HRLICNO

        [Column("hr_licno")]
        [Display(Name = "Licence Number")]
        public virtual string LicenceNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LicenceNumber' instead.", true)]
        public virtual string _hr_licno { get; set; }

        #endregion

        #region HRLICCLN

        /// <summary>
        /// Independent of PointsOnLicence in code. For example, CleanLicence true with 6 points
        /// passes every attribute shown.
        /// </summary>
        [Column("hr_liccln")]
        [Display(Name = "Clean Licence")]
        public virtual bool CleanLicence { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CleanLicence' instead.", true)]
        public virtual bool _hr_liccln { get; set; }

        #endregion

        #region HRPOINTS

        /// <summary>
        /// Uses the same -9 to 99 decimal bounds as Dependents. For example, 12 passes and 120
        /// fails validation.
        /// </summary>
        [Column("hr_points")]
        [Display(Name = "Points on Licence")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PointsOnLicence { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PointsOnLicence' instead.", true)]
        public virtual decimal _hr_points { get; set; }

        #endregion

        #region HRCHKDTE

        /// <summary>
        /// Nullable, and null means no date is stored. SetDefaultValues leaves it null, and there
        /// is no range check, so any DateTime value is accepted.
        /// </summary>
        [Column("hr_chkdte")]
        [Display(Name = "Date Checked")]
        public virtual DateTime? DateChecked { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateChecked' instead.", true)]
        public virtual DateTime? _hr_chkdte { get; set; }

        #endregion

        #region HREYETEST

        /// <summary>
        /// Optional date with no validation attribute. Like the other nullable dates, it starts
        /// null on a defaulted record.
        /// </summary>
        [Column("hr_eyetest")]
        [Display(Name = "Eye Test Date")]
        public virtual DateTime? EyeTestDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EyeTestDate' instead.", true)]
        public virtual DateTime? _hr_eyetest { get; set; }

        #endregion

        #region HRMEDDATE

        /// <summary>
        /// Optional date. Into copies null as well as real values, so it can clear the target's
        /// medical date.
        /// </summary>
        [Column("hr_meddate")]
        [Display(Name = "Medical Date")]
        public virtual DateTime? MedicalDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MedicalDate' instead.", true)]
        public virtual DateTime? _hr_meddate { get; set; }

        #endregion

        #region HRPERMEMO

        /// <summary>
        /// General memo text, blanked by SetDefaultValues. It is separate from ContactsMemo, which
        /// has its own column.
        /// </summary>
        [Column("hr_permemo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _hr_permemo { get; set; }

        #endregion

        #region HRC1SURN

        /// <summary>
        /// First column of the contact-1 set. Contact 2 mirrors it column for column, with c2 in
        /// place of c1 in the column names.
        /// </summary>
        [Column("hr_c1surn")]
        [Display(Name = "Contact 1 Surname")]
        public virtual string Contact1Surname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Surname' instead.", true)]
        public virtual string _hr_c1surn { get; set; }

        #endregion

        #region HRC1FOREN

        [Column("hr_c1foren")]
        [Display(Name = "Contact 1 Forenames")]
        public virtual string Contact1Forenames { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Forenames' instead.", true)]
        public virtual string _hr_c1foren { get; set; }

        #endregion

        #region HRC1TITLE

        [Column("hr_c1title")]
        [Display(Name = "Contact 1 Title")]
        public virtual string Contact1Title { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Title' instead.", true)]
        public virtual string _hr_c1title { get; set; }

        #endregion

        #region HRC1REL

        [Column("hr_c1rel")]
        [Display(Name = "Contact 1 Relation")]
        public virtual string Contact1Relation { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Relation' instead.", true)]
        public virtual string _hr_c1rel { get; set; }

        #endregion

        #region HRC1NXTK

        /// <summary>
        /// The next-of-kin and emergency flags belong to each contact separately and are
        /// independent. Both contacts can be flagged as next of kin at the same time.
        /// </summary>
        [Column("hr_c1nxtk")]
        [Display(Name = "Contact 1 Next Kin")]
        public virtual bool Contact1NextKin { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1NextKin' instead.", true)]
        public virtual bool _hr_c1nxtk { get; set; }

        #endregion

        #region HRC1EMERG

        [Column("hr_c1emerg")]
        [Display(Name = "Contact 1 Emergency")]
        public virtual bool Contact1Emergency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Emergency' instead.", true)]
        public virtual bool _hr_c1emerg { get; set; }

        #endregion

        #region HRC1ADDR2

        /// <summary>
        /// Address lines are plain text columns, not a composite type. Contact1Address1 is declared
        /// further down, after ContactsMemo, but is mapped the same way.
        /// </summary>
        [Column("hr_c1addr2")]
        [Display(Name = "Contact 1 Address 2")]
        public virtual string Contact1Address2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Address2' instead.", true)]
        public virtual string _hr_c1addr2 { get; set; }

        #endregion

        #region HRC1ADDR3

        [Column("hr_c1addr3")]
        [Display(Name = "Contact 1 Address 3")]
        public virtual string Contact1Address3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Address3' instead.", true)]
        public virtual string _hr_c1addr3 { get; set; }

        #endregion

        #region HRC1ADDR4

        [Column("hr_c1addr4")]
        [Display(Name = "Contact 1 Address 4")]
        public virtual string Contact1Address4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Address4' instead.", true)]
        public virtual string _hr_c1addr4 { get; set; }

        #endregion

        #region HRC1ADDR5

        [Column("hr_c1addr5")]
        [Display(Name = "Contact 1 Address 5")]
        public virtual string Contact1Address5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Address5' instead.", true)]
        public virtual string _hr_c1addr5 { get; set; }

        #endregion

        #region HRC1HTEL

        /// <summary>
        /// The home, work and mobile numbers are separate free-text columns, each blanked by
        /// SetDefaultValues.
        /// </summary>
        [Column("hr_c1htel")]
        [Display(Name = "Contact 1 Home Tel.")]
        public virtual string Contact1HomeTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1HomeTel' instead.", true)]
        public virtual string _hr_c1htel { get; set; }

        #endregion

        #region HRC1WTEL

        [Column("hr_c1wtel")]
        [Display(Name = "Contact 1 Work Tel.")]
        public virtual string Contact1WorkTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1WorkTel' instead.", true)]
        public virtual string _hr_c1wtel { get; set; }

        #endregion

        #region HRC1MTEL

        [Column("hr_c1mtel")]
        [Display(Name = "Contact 1 Mobile Tel")]
        public virtual string Contact1MobileTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1MobileTel' instead.", true)]
        public virtual string _hr_c1mtel { get; set; }

        #endregion

        #region HRC2SURN

        /// <summary>
        /// Start of the contact-2 columns, which match contact 1 in type and default handling.
        /// </summary>
        [Column("hr_c2surn")]
        [Display(Name = "Contact 2 Surname")]
        public virtual string Contact2Surname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Surname' instead.", true)]
        public virtual string _hr_c2surn { get; set; }

        #endregion

        #region HRC2FOREN

        [Column("hr_c2foren")]
        [Display(Name = "Contact 2 Forenames")]
        public virtual string Contact2Forenames { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Forenames' instead.", true)]
        public virtual string _hr_c2foren { get; set; }

        #endregion

        #region HRC2TITLE

        [Column("hr_c2title")]
        [Display(Name = "Contact 2 Title")]
        public virtual string Contact2Title { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Title' instead.", true)]
        public virtual string _hr_c2title { get; set; }

        #endregion

        #region HRC2REL

        [Column("hr_c2rel")]
        [Display(Name = "Contact 2 Relation")]
        public virtual string Contact2Relation { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Relation' instead.", true)]
        public virtual string _hr_c2rel { get; set; }

        #endregion

        #region HRC2NXTK

        [Column("hr_c2nxtk")]
        [Display(Name = "Contact 2 Next Kin")]
        public virtual bool Contact2NextKin { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2NextKin' instead.", true)]
        public virtual bool _hr_c2nxtk { get; set; }

        #endregion

        #region HRC2EMERG

        [Column("hr_c2emerg")]
        [Display(Name = "Contact 2 Emergency")]
        public virtual bool Contact2Emergency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Emergency' instead.", true)]
        public virtual bool _hr_c2emerg { get; set; }

        #endregion

        #region HRC2ADDR1

        [Column("hr_c2addr1")]
        [Display(Name = "Contact 2 Address 1")]
        public virtual string Contact2Address1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Address1' instead.", true)]
        public virtual string _hr_c2addr1 { get; set; }

        #endregion

        #region HRC2ADDR2

        [Column("hr_c2addr2")]
        [Display(Name = "Contact 2 Address 2")]
        public virtual string Contact2Address2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Address2' instead.", true)]
        public virtual string _hr_c2addr2 { get; set; }

        #endregion

        #region HRC2ADDR3

        [Column("hr_c2addr3")]
        [Display(Name = "Contact 2 Address 3")]
        public virtual string Contact2Address3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Address3' instead.", true)]
        public virtual string _hr_c2addr3 { get; set; }

        #endregion

        #region HRC2ADDR4

        [Column("hr_c2addr4")]
        [Display(Name = "Contact 2 Address 4")]
        public virtual string Contact2Address4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Address4' instead.", true)]
        public virtual string _hr_c2addr4 { get; set; }

        #endregion

        #region HRC2ADDR5

        [Column("hr_c2addr5")]
        [Display(Name = "Contact 2 Address 5")]
        public virtual string Contact2Address5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2Address5' instead.", true)]
        public virtual string _hr_c2addr5 { get; set; }

        #endregion

        #region HRC2HTEL

        [Column("hr_c2htel")]
        [Display(Name = "Contact 2 Home Tel.")]
        public virtual string Contact2HomeTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2HomeTel' instead.", true)]
        public virtual string _hr_c2htel { get; set; }

        #endregion

        #region HRC2WTEL

        [Column("hr_c2wtel")]
        [Display(Name = "Contact 2 Work Tel.")]
        public virtual string Contact2WorkTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2WorkTel' instead.", true)]
        public virtual string _hr_c2wtel { get; set; }

        #endregion

        #region HRC2MTEL

        [Column("hr_c2mtel")]
        [Display(Name = "Contact 2 Mobile Tel")]
        public virtual string Contact2MobileTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact2MobileTel' instead.", true)]
        public virtual string _hr_c2mtel { get; set; }

        #endregion

        #region HRSMOKER

        /// <summary>
        /// A bool with no default assignment, so it starts false.
        /// </summary>
        [Column("hr_smoker")]
        [Display(Name = "Smoker")]
        public virtual bool Smoker { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Smoker' instead.", true)]
        public virtual bool _hr_smoker { get; set; }

        #endregion

        #region HRLOCKER

        /// <summary>
        /// Locker and badge numbers are stored as text, so values with letters or leading zeros are
        /// kept exactly as entered.
        /// </summary>
        [Column("hr_locker")]
        [Display(Name = "Locker Number")]
        public virtual string LockerNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LockerNumber' instead.", true)]
        public virtual string _hr_locker { get; set; }

        #endregion

        #region HRBADGE

        [Column("hr_badge")]
        [Display(Name = "Badge Number")]
        public virtual string BadgeNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BadgeNumber' instead.", true)]
        public virtual string _hr_badge { get; set; }

        #endregion

        #region HROTHERS

        /// <summary>
        /// Free-text qualifications, distinct from OtherCerts, which is a decimal count limited to
        /// -9 to 99.
        /// </summary>
        [Column("hr_others")]
        [Display(Name = "Other Qualifications")]
        public virtual string OtherQualifications { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OtherQualifications' instead.", true)]
        public virtual string _hr_others { get; set; }

        #endregion

        #region HRCNTMEMO

        /// <summary>
        /// Memo text for the contacts, separate from Memo, and blanked by SetDefaultValues.
        /// </summary>
        [Column("hr_cntmemo")]
        [Display(Name = "Contacts Memo")]
        public virtual string ContactsMemo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ContactsMemo' instead.", true)]
        public virtual string _hr_cntmemo { get; set; }

        #endregion

        #region HRC1ADDR1

        [Column("hr_c1addr1")]
        [Display(Name = "Contact 1 Address 1")]
        public virtual string Contact1Address1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact1Address1' instead.", true)]
        public virtual string _hr_c1addr1 { get; set; }

        #endregion

        #region HRCCL

        /// <summary>
        /// First of twelve legacy benefit groups. Each group is a bool Flag, a decimal Value and a
        /// text Comment, mapped to columns ending in l, v and c. For example, hr_ccl, hr_ccv and
        /// hr_ccc belong to the company car group.
        /// </summary>
        [Column("hr_ccl")]
        [Display(Name = "Legacy - Company Car Flag")]
        public virtual bool LegacyCompanyCarFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCompanyCarFlag' instead.", true)]
        public virtual bool _hr_ccl { get; set; }

        #endregion

        #region HRCCV

        /// <summary>
        /// The bounds are -999999999 to 9999999999, and the upper bound has one more digit than the
        /// lower. For example, 9999999999 passes, while -1000000000 fails validation. Every legacy
        /// Value property uses these same bounds.
        /// </summary>
        [Column("hr_ccv")]
        [Display(Name = "Legacy - Company Car Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyCompanyCarValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCompanyCarValue' instead.", true)]
        public virtual decimal _hr_ccv { get; set; }

        #endregion

        #region HRCCC

        /// <summary>
        /// A comment column blanked by SetDefaultValues. Its Flag and Value partners are not
        /// blanked.
        /// </summary>
        [Column("hr_ccc")]
        [Display(Name = "Legacy - Company Car Comment")]
        public virtual string LegacyCompanyCarComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCompanyCarComment' instead.", true)]
        public virtual string _hr_ccc { get; set; }

        #endregion

        #region HRCFBL

        /// <summary>
        /// Car fuel benefit flag. A bool, not linked in code to CompanyCar or LegacyCompanyCarFlag.
        /// </summary>
        [Column("hr_cfbl")]
        [Display(Name = "Legacy - Car Fuel Ben Flag")]
        public virtual bool LegacyCarFuelBenFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCarFuelBenFlag' instead.", true)]
        public virtual bool _hr_cfbl { get; set; }

        #endregion

        #region HRCFBV

        /// <summary>
        /// Uses the same wide decimal bounds as the other legacy values. For example, 1500.75
        /// passes.
        /// </summary>
        [Column("hr_cfbv")]
        [Display(Name = "Legacy - Car Fuel Ben Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyCarFuelBenValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCarFuelBenValue' instead.", true)]
        public virtual decimal _hr_cfbv { get; set; }

        #endregion

        #region HRCFBC

        [Column("hr_cfbc")]
        [Display(Name = "Legacy - Car Fuel Ben Comment")]
        public virtual string LegacyCarFuelBenComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyCarFuelBenComment' instead.", true)]
        public virtual string _hr_cfbc { get; set; }

        #endregion

        #region HRTASL

        /// <summary>
        /// Travel and subsistence flag. A bool that starts false and is not set by
        /// SetDefaultValues.
        /// </summary>
        [Column("hr_tasl")]
        [Display(Name = "Legacy - Trav & Subs Flag")]
        public virtual bool LegacyTravAndSubsFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTravAndSubsFlag' instead.", true)]
        public virtual bool _hr_tasl { get; set; }

        #endregion

        #region HRTASV

        [Column("hr_tasv")]
        [Display(Name = "Legacy - Trav & Subs Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyTravAndSubsValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTravAndSubsValue' instead.", true)]
        public virtual decimal _hr_tasv { get; set; }

        #endregion

        #region HRTASC

        [Column("hr_tasc")]
        [Display(Name = "Legacy - Trav & Subs Comment")]
        public virtual string LegacyTravAndSubsComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTravAndSubsComment' instead.", true)]
        public virtual string _hr_tasc { get; set; }

        #endregion

        #region HRPML

        /// <summary>
        /// The private medical group follows the same Flag, Value and Comment pattern. Its comment
        /// property is named LegacyPrivMedicalComm, and Fields and Into use that name exactly.
        /// </summary>
        [Column("hr_pml")]
        [Display(Name = "Legacy - Priv Medical Flag")]
        public virtual bool LegacyPrivMedicalFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyPrivMedicalFlag' instead.", true)]
        public virtual bool _hr_pml { get; set; }

        #endregion

        #region HRPMV

        [Column("hr_pmv")]
        [Display(Name = "Legacy - Priv Medical Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyPrivMedicalValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyPrivMedicalValue' instead.", true)]
        public virtual decimal _hr_pmv { get; set; }

        #endregion

        #region HRPMC

        [Column("hr_pmc")]
        [Display(Name = "Legacy - Priv Medical Comm")]
        public virtual string LegacyPrivMedicalComm { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyPrivMedicalComm' instead.", true)]
        public virtual string _hr_pmc { get; set; }

        #endregion

        #region HRSUBSL

        /// <summary>
        /// Subs group flag, kept separate from the travel and subsistence group above.
        /// </summary>
        [Column("hr_subsl")]
        [Display(Name = "Legacy - Subs Flag")]
        public virtual bool LegacySubsFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacySubsFlag' instead.", true)]
        public virtual bool _hr_subsl { get; set; }

        #endregion

        #region HRSUBSV

        [Column("hr_subsv")]
        [Display(Name = "Legacy - Subs Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacySubsValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacySubsValue' instead.", true)]
        public virtual decimal _hr_subsv { get; set; }

        #endregion

        #region HRSUBSC

        [Column("hr_subsc")]
        [Display(Name = "Legacy - Subs Comment")]
        public virtual string LegacySubsComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacySubsComment' instead.", true)]
        public virtual string _hr_subsc { get; set; }

        #endregion

        #region HREDSUBL

        /// <summary>
        /// Education assistance flag. It has no link in code to the education and qualification
        /// columns further down.
        /// </summary>
        [Column("hr_edsubl")]
        [Display(Name = "Legacy - Educ Assist Flag")]
        public virtual bool LegacyEducAssistFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyEducAssistFlag' instead.", true)]
        public virtual bool _hr_edsubl { get; set; }

        #endregion

        #region HREDSUBV

        [Column("hr_edsubv")]
        [Display(Name = "Legacy - Educ Assist Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyEducAssistValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyEducAssistValue' instead.", true)]
        public virtual decimal _hr_edsubv { get; set; }

        #endregion

        #region HREDSUBC

        [Column("hr_edsubc")]
        [Display(Name = "Legacy - Educ Assist Comment")]
        public virtual string LegacyEducAssistComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyEducAssistComment' instead.", true)]
        public virtual string _hr_edsubc { get; set; }

        #endregion

        #region HRTELL

        /// <summary>
        /// Telephone benefit flag. It is unrelated in code to the phone number columns.
        /// </summary>
        [Column("hr_tell")]
        [Display(Name = "Legacy - Telephone Flag")]
        public virtual bool LegacyTelephoneFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTelephoneFlag' instead.", true)]
        public virtual bool _hr_tell { get; set; }

        #endregion

        #region HRTELV

        [Column("hr_telv")]
        [Display(Name = "Legacy - Telephone Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyTelephoneValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTelephoneValue' instead.", true)]
        public virtual decimal _hr_telv { get; set; }

        #endregion

        #region HRTELC

        [Column("hr_telc")]
        [Display(Name = "Legacy - Telephone Comment")]
        public virtual string LegacyTelephoneComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyTelephoneComment' instead.", true)]
        public virtual string _hr_telc { get; set; }

        #endregion

        #region HRNURSEL

        /// <summary>
        /// Nursery benefit flag, with the usual decimal Value and text Comment partners.
        /// </summary>
        [Column("hr_nursel")]
        [Display(Name = "Legacy - Nursery Flag")]
        public virtual bool LegacyNurseryFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyNurseryFlag' instead.", true)]
        public virtual bool _hr_nursel { get; set; }

        #endregion

        #region HRNURSEV

        [Column("hr_nursev")]
        [Display(Name = "Legacy - Nursery Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyNurseryValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyNurseryValue' instead.", true)]
        public virtual decimal _hr_nursev { get; set; }

        #endregion

        #region HRNURSEC

        [Column("hr_nursec")]
        [Display(Name = "Legacy - Nursery Comment")]
        public virtual string LegacyNurseryComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyNurseryComment' instead.", true)]
        public virtual string _hr_nursec { get; set; }

        #endregion

        #region HRVOUCHL

        /// <summary>
        /// Vouchers benefit flag. A plain bool with no default assignment.
        /// </summary>
        [Column("hr_vouchl")]
        [Display(Name = "Legacy - Vouchers Flag")]
        public virtual bool LegacyVouchersFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyVouchersFlag' instead.", true)]
        public virtual bool _hr_vouchl { get; set; }

        #endregion

        #region HRVOUCHV

        [Column("hr_vouchv")]
        [Display(Name = "Legacy - Vouchers Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyVouchersValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyVouchersValue' instead.", true)]
        public virtual decimal _hr_vouchv { get; set; }

        #endregion

        #region HRVOUCHC

        [Column("hr_vouchc")]
        [Display(Name = "Legacy - Vouchers Comment")]
        public virtual string LegacyVouchersComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyVouchersComment' instead.", true)]
        public virtual string _hr_vouchc { get; set; }

        #endregion

        #region HRBLOANL

        /// <summary>
        /// Beneficial loan flag. Its Value and Comment partners are named LegacyBenLoanValue and
        /// LegacyBenLoanComment.
        /// </summary>
        [Column("hr_bloanl")]
        [Display(Name = "Legacy - Beneficial Loan Flag")]
        public virtual bool LegacyBeneficialLoanFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyBeneficialLoanFlag' instead.", true)]
        public virtual bool _hr_bloanl { get; set; }

        #endregion

        #region HRBLOANV

        [Column("hr_bloanv")]
        [Display(Name = "Legacy - Ben Loan Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyBenLoanValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyBenLoanValue' instead.", true)]
        public virtual decimal _hr_bloanv { get; set; }

        #endregion

        #region HRBLOANC

        [Column("hr_bloanc")]
        [Display(Name = "Legacy - Ben Loan Comment")]
        public virtual string LegacyBenLoanComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyBenLoanComment' instead.", true)]
        public virtual string _hr_bloanc { get; set; }

        #endregion

        #region HRRELOCL

        /// <summary>
        /// Relocation benefit flag, followed by its Value and Comment columns.
        /// </summary>
        [Column("hr_relocl")]
        [Display(Name = "Legacy - Relocation Flag")]
        public virtual bool LegacyRelocationFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyRelocationFlag' instead.", true)]
        public virtual bool _hr_relocl { get; set; }

        #endregion

        #region HRRELOCV

        [Column("hr_relocv")]
        [Display(Name = "Legacy - Relocation Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyRelocationValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyRelocationValue' instead.", true)]
        public virtual decimal _hr_relocv { get; set; }

        #endregion

        #region HRRELOCC

        [Column("hr_relocc")]
        [Display(Name = "Legacy - Relocation Comment")]
        public virtual string LegacyRelocationComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyRelocationComment' instead.", true)]
        public virtual string _hr_relocc { get; set; }

        #endregion

        #region HRMISCL

        /// <summary>
        /// Miscellaneous benefit flag. Its partners are LegacyMiscValue and LegacyMiscComment.
        /// </summary>
        [Column("hr_miscl")]
        [Display(Name = "Legacy - Miscellaneous Flag")]
        public virtual bool LegacyMiscellaneousFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyMiscellaneousFlag' instead.", true)]
        public virtual bool _hr_miscl { get; set; }

        #endregion

        #region HRMISCV

        [Column("hr_miscv")]
        [Display(Name = "Legacy - Misc Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LegacyMiscValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyMiscValue' instead.", true)]
        public virtual decimal _hr_miscv { get; set; }

        #endregion

        #region HRMISCC

        [Column("hr_miscc")]
        [Display(Name = "Legacy - Misc Comment")]
        public virtual string LegacyMiscComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LegacyMiscComment' instead.", true)]
        public virtual string _hr_miscc { get; set; }

        #endregion

        #region HRSCHOOL

        /// <summary>
        /// School name text, blanked by SetDefaultValues.
        /// </summary>
        [Column("hr_school")]
        [Display(Name = "School Attended")]
        public virtual string SchoolAttended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchoolAttended' instead.", true)]
        public virtual string _hr_school { get; set; }

        #endregion

        #region HRSDATEF

        /// <summary>
        /// The SchoolDateFrom and SchoolDateTo pair has no ordering check in code, so a To date
        /// earlier than the From date is accepted.
        /// </summary>
        [Column("hr_sdatef")]
        [Display(Name = "School Date From")]
        public virtual DateTime? SchoolDateFrom { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchoolDateFrom' instead.", true)]
        public virtual DateTime? _hr_sdatef { get; set; }

        #endregion

        #region HRSDATET

        [Column("hr_sdatet")]
        [Display(Name = "School Date To")]
        public virtual DateTime? SchoolDateTo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SchoolDateTo' instead.", true)]
        public virtual DateTime? _hr_sdatet { get; set; }

        #endregion

        #region HRGCSE

        /// <summary>
        /// Counts of qualifications are decimals limited to -9 to 99. For example, 8 passes and 100
        /// fails; negative values down to -9 also pass.
        /// </summary>
        [Column("hr_gcse")]
        [Display(Name = "GCSE's")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Gcses { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Gcses' instead.", true)]
        public virtual decimal _hr_gcse { get; set; }

        #endregion

        #region HROLEVELS

        [Column("hr_olevels")]
        [Display(Name = "O Levels")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OLevels { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OLevels' instead.", true)]
        public virtual decimal _hr_olevels { get; set; }

        #endregion

        #region HRNVQS

        [Column("hr_nvqs")]
        [Display(Name = "NVQ's")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Nvqs { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Nvqs' instead.", true)]
        public virtual decimal _hr_nvqs { get; set; }

        #endregion

        #region HRALEVELS

        [Column("hr_alevels")]
        [Display(Name = "A Levels")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ALevels { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ALevels' instead.", true)]
        public virtual decimal _hr_alevels { get; set; }

        #endregion

        #region HRSLEVELS

        [Column("hr_slevels")]
        [Display(Name = "AS Levels")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AsLevels { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AsLevels' instead.", true)]
        public virtual decimal _hr_slevels { get; set; }

        #endregion

        #region HROEDUC

        [Column("hr_oeduc")]
        [Display(Name = "Other Certs")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OtherCerts { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OtherCerts' instead.", true)]
        public virtual decimal _hr_oeduc { get; set; }

        #endregion

        #region HREDDETS

        /// <summary>
        /// Free-text education details, blanked by SetDefaultValues.
        /// </summary>
        [Column("hr_eddets")]
        [Display(Name = "Educational Details")]
        public virtual string EducationalDetails { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EducationalDetails' instead.", true)]
        public virtual string _hr_eddets { get; set; }

        #endregion

        #region HREDCHK

        /// <summary>
        /// A bool that starts false and is independent of every qualification count.
        /// </summary>
        [Column("hr_edchk")]
        [Display(Name = "Quals Checked")]
        public virtual bool QualsChecked { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QualsChecked' instead.", true)]
        public virtual bool _hr_edchk { get; set; }

        #endregion

        #region HRFURTHED

        /// <summary>
        /// Further education text. Its dates, qualification, details and checked flag are separate
        /// columns that follow.
        /// </summary>
        [Column("hr_furthed")]
        [Display(Name = "Further Education")]
        public virtual string FurtherEducation { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FurtherEducation' instead.", true)]
        public virtual string _hr_furthed { get; set; }

        #endregion

        #region HRFURTHDF

        /// <summary>
        /// As with the school dates, From and To are independent nullable dates with no check on
        /// their order.
        /// </summary>
        [Column("hr_furthdf")]
        [Display(Name = "Further Date From")]
        public virtual DateTime? FurtherDateFrom { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FurtherDateFrom' instead.", true)]
        public virtual DateTime? _hr_furthdf { get; set; }

        #endregion

        #region HRFURTHDT

        [Column("hr_furthdt")]
        [Display(Name = "Further Date To")]
        public virtual DateTime? FurtherDateTo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FurtherDateTo' instead.", true)]
        public virtual DateTime? _hr_furthdt { get; set; }

        #endregion

        #region HRFURTHQL

        [Column("hr_furthql")]
        [Display(Name = "Further Qual.")]
        public virtual string FurtherQual { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FurtherQual' instead.", true)]
        public virtual string _hr_furthql { get; set; }

        #endregion

        #region HRFURTHDE

        [Column("hr_furthde")]
        [Display(Name = "Further Details")]
        public virtual string FurtherDetails { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FurtherDetails' instead.", true)]
        public virtual string _hr_furthde { get; set; }

        #endregion

        #region HRFURTHCH

        [Column("hr_furthch")]
        [Display(Name = "Futher Checked")]
        public virtual bool FutherChecked { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FutherChecked' instead.", true)]
        public virtual bool _hr_furthch { get; set; }

        #endregion

        #region HRCHKR1ID

        /// <summary>
        /// Checker identity text, blanked by SetDefaultValues. The second checker column follows
        /// and is handled the same way.
        /// </summary>
        [Column("hr_chkr1id")]
        [Display(Name = "ID of Checker")]
        public virtual string IdOfChecker { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IdOfChecker' instead.", true)]
        public virtual string _hr_chkr1id { get; set; }

        #endregion

        #region HRCHKR2ID

        [Column("hr_chkr2id")]
        [Display(Name = "ID of Checker")]
        public virtual string IDofChecker2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IDofChecker2' instead.", true)]
        public virtual string _hr_chkr2id { get; set; }

        #endregion

        #region HRHOURLY

        /// <summary>
        /// A bool that starts false. No code here links it to the payroll group.
        /// </summary>
        [Column("hr_hourly")]
        [Display(Name = "Hourly Paid")]
        public virtual bool HourlyPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HourlyPaid' instead.", true)]
        public virtual bool _hr_hourly { get; set; }

        #endregion

        #region HRMOBILE

        /// <summary>
        /// Free-text mobile number. PersonalMobileFlag, the next property, is a separate bool.
        /// </summary>
        [Column("hr_mobile")]
        [Display(Name = "Mobile Phone Number")]
        public virtual string MobilePhoneNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MobilePhoneNumber' instead.", true)]
        public virtual string _hr_mobile { get; set; }

        #endregion

        #region HRMOBPER

        [Column("hr_mobper")]
        [Display(Name = "Personal Mobile Flag")]
        public virtual bool PersonalMobileFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PersonalMobileFlag' instead.", true)]
        public virtual bool _hr_mobper { get; set; }

        #endregion

        #region HRCARINSB

        /// <summary>
        /// A third car-related bool, independent of CarOwner and CompanyCar.
        /// </summary>
        [Column("hr_carinsb")]
        [Display(Name = "Car Insured For Business Use")]
        public virtual bool CarInsuredForBusinessUse { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CarInsuredForBusinessUse' instead.", true)]
        public virtual bool _hr_carinsb { get; set; }

        #endregion

        #region HRHOLCARR

        /// <summary>
        /// Wider bounds than the small counts: -9999 to 99999. For example, 25 passes, a fractional
        /// 2.5 days passes, and 100000 fails.
        /// </summary>
        [Column("hr_holcarr")]
        [Display(Name = "No. Holiday Days Carried-Over")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberHolidayDaysCarriedOver { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberHolidayDaysCarriedOver' instead.", true)]
        public virtual decimal _hr_holcarr { get; set; }

        #endregion

        #region SQCRDATE

        /// <summary>
        /// The audit columns split date from time. The dates are nullable DateTime values, while
        /// time and user are text. SetDefaultValues therefore blanks the time and user columns but
        /// leaves both dates null.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        #endregion

        #region SQCRTIME

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        #endregion

        #region SQCRUSER

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        #endregion

        #region SQAMDATE

        /// <summary>
        /// Nothing in this class updates the amendment columns when another property changes. They
        /// change only through direct assignment or Into.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        #endregion

        #region SQAMTIME

        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        #endregion

        #region SQAMUSER

        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        #endregion

        #region HREMAIL

        [Column("hr_email")]
        [Display(Name = "Personnel E-Mail Address")]
        public virtual string PersonnelEmailAddress { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PersonnelEmailAddress' instead.", true)]
        public virtual string _hr_email { get; set; }

        #endregion

        #region PWXID

        /// <summary>
        /// A text column filled by GetPwxGuid in SetDefaultValues. It holds whatever string that
        /// helper returns, and Into copies it by default.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid { get; set; }

        #endregion

        #region DATECREATED

        /// <summary>
        /// A non-nullable DateTime, so an object that never had it set holds DateTime.MinValue. In
        /// this class, only SetDefaultValues fills it, and Into leaves it alone.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        #endregion

        #region DATEMODIFIED

        /// <summary>
        /// Set alongside RecordCreationDate by SetDefaultValues. Nothing here refreshes it when the
        /// record is later edited.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        #endregion

        #region STATE

        /// <summary>
        /// Int16 state code behind RecordStatusType. 1, 2 and 3 are the values the computed
        /// property recognises. The 0 left by the parameterless constructor, or any other number,
        /// reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region CS_RECORD_STATUS_TYPE

        /// <summary>
        /// NotMapped, so it has no column of its own and reads and writes through RecordStatus. The
        /// getter maps 1 to Active, 2 to Deleted, 3 to Transaction and anything else to
        /// UnknownType. The setter writes only for Active and Deleted. Any other value leaves
        /// RecordStatus as it was.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local constants keep the numeric codes beside the comparisons. They must stay
                // equal to the literals in the setter and to the 1 written by SetDefaultValues.
                Int16 ACTIVE = 1;
                Int16 DELETED = 2;
                Int16 TRANSACTION = 3;

                if (this.RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // The switch has no default branch, so values other than the two listed cases make
                // no assignment.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

        #region NAVIGATION_PROPERTIES

        /// <summary>
        /// Reference to a related payroll record. It has no Fields member, so copies never carry
        /// it.
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee PayrollEmployee { get; set; }

        /// <summary>
        /// Navigation property paired with the EthnicOriginCode text column. Into copies the code
        /// but not this reference.
        /// </summary>
        [Display(Name = "Ethnic")]
        public virtual PersonnelEthnic EthnicOrigin { get; set; }

        /// <summary>
        /// Navigation property paired with MaritalStatusCode. Like the other navigation properties,
        /// it is left untouched by Into and SetDefaultValues.
        /// </summary>
        [Display(Name = "Marital Status File")]
        public virtual PersonnelMaritalStatusFile MaritalStatus { get; set; }

        #endregion
    }
}
