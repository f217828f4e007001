/*
 * Maps rows of the frwcntry table to Country objects with three text columns plus creation date,
 * modification date and a numeric state. It also offers a fluent copy request that moves chosen
 * columns to another Country. A new record comes from the context-aware constructor, which can
 * fill defaults and assign a fresh RecordId. CopyRecord returns a request whose WithFields and
 * ExceptFields calls narrow the columns before Into or AsCountry applies them. RecordStatusType
 * translates the stored state number to and from RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    [Table("frwcntry")]
    public class Country : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute, so code holding only a CoreModelClass
        /// reference can ask the instance; GetDatabaseTableName gives it without an instance.
        /// </summary>
        public override string GetTableName()
        {
            return "frwcntry";
        }

        public static string GetDatabaseTableName()
        {
            return "frwcntry";
        }

        public Country() { }

        /// <summary>
        /// The context is stored before the optional steps, so AsCountry later sees a non-null
        /// ParentContext. Defaults are applied before the id, and passing false for both leaves
        /// every property at its CLR default.
        /// </summary>
        public Country(Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Text columns get empty strings rather than null, both timestamps come from the base
        /// Now(), and state 1 reads back as Active. RecordId is not touched here.
        /// </summary>
        public void SetDefaultValues()
        {
            FrcCode3 = "";
            FrcCode2 = "";
            FrcDesc = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public CountryCopyRecordRequest CopyRecord()
        {
            return new CountryCopyRecordRequest(this);
        }

        [Column("frc_code3"), Display(Name = "Frc_code3")]
        public virtual string FrcCode3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FrcCode3' instead.", true)]
        public virtual string _frc_code3 { get; set; }

        [Column("frc_code2"), Display(Name = "Frc_code2")]
        public virtual string FrcCode2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FrcCode2' instead.", true)]
        public virtual string _frc_code2 { get; set; }

        [Column("frc_desc"), Display(Name = "Frc_desc")]
        public virtual string FrcDesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FrcDesc' instead.", true)]
        public virtual string _frc_desc { get; set; }

        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// This is not a column. The getter maps state 1, 2 and 3 to Active, Deleted and
        /// Transaction, and any other number, such as 0 on a record built without defaults, to
        /// UnknownType.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short statusActive = 1;
                short statusDeleted = 2;
                short statusTransaction = 3;
                if (RecordStatus == statusActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == statusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == statusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted write a number. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was, so a state-1 record still reads Active
                // afterwards.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the source entity and two field filters. Into copies a field only when it is not
        /// excluded and either no inclusion list was given or the field is in it, so exclusion wins
        /// over inclusion.
        /// </summary>
        public class CountryCopyRecordRequest
        {
            private Country ParentEntity { get; set; }
            private Country TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CountryCopyRecordRequest(Country entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it. The leading parameter
            /// forces at least one field to be named.
            /// </summary>
            public CountryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public CountryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes into the given object and never touches its RecordId or dates, because Fields
            /// has no members for them. Example: WithFields(FrcCode2, FrcDesc) then
            /// ExceptFields(FrcDesc) copies only FrcCode2.
            /// </summary>
            public void Into(Country template)
            {
                if (
                        !ExcludedFields.Contains(Fields.FrcCode2)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.FrcCode2))
                        )
                    template.FrcCode2 = ParentEntity.FrcCode2;
                if (
                        !ExcludedFields.Contains(Fields.FrcCode3)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.FrcCode3))
                        )
                    template.FrcCode3 = ParentEntity.FrcCode3;
                if (
                        !ExcludedFields.Contains(Fields.FrcDesc)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.FrcDesc))
                        )
                    template.FrcDesc = ParentEntity.FrcDesc;
                if (
                        !ExcludedFields.Contains(Fields.RecordStatus)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.RecordStatus))
                        )
                    template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// With a context, the target comes from GetNewCountry(false, true) on the context cast
            /// to SystemDatabase. Without one, the parameterless constructor supplies a target with
            /// no defaults and no id.
            /// </summary>
            public Country AsCountry()
            {
                Country result;
                if (ParentEntity.ParentContext != null)
                    result = ((Context.SystemDatabase)ParentEntity.ParentContext).GetNewCountry(false, true);
                else
                    result = new Country();
                Into(result);
                return result;
            }
        }

        public enum Fields  // Names of the fields within this Model entity class
        {
            FrcCode2,  // frc_code2
            FrcCode3,  // frc_code3
            FrcDesc,  // frc_desc
            RecordStatus,  // state
        }
    }
}
