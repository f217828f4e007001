/*
 * Maps one row of the nrpkey table, holding a key, a code and a description plus the shared audit
 * and state columns. Entities are built bare or through the context constructor, which can fill
 * defaults and then a new RecordId. CopyRecord begins a fluent copy in which WithFields and
 * ExceptFields choose among four Fields values before Into or AsNominalReportKey writes them to
 * another entity. RecordStatusType exposes the numeric state as an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("nrpkey")]
    [DebuggerDisplay("NominalReportKey [Code={Code}, Description={Description}]")]
    public class NominalReportKey : CoreModelClass
    {
        
        /// <summary>
        /// Must match both the Table attribute and GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "nrpkey";
        }

        /// <summary>
        /// Static form of GetTableName, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nrpkey";
        }

        /// <summary>
        /// Sets nothing, so strings stay null, dates stay DateTime.MinValue and state stays 0.
        /// </summary>
        public NominalReportKey()
        { }
        /// <summary>
        /// The context is set first. SetDefaultValues and then SetNewRecordId run only when their
        /// flags are true.
        /// </summary>
        public NominalReportKey(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues == true) SetDefaultValues();
            if (setRecordNewId == true) SetNewRecordId();
        }

        /// <summary>
        /// All three text columns start empty rather than null, and state 1 reads as Active. Each
        /// timestamp gets its own Now() call, so the two may differ slightly.
        /// </summary>
        public void SetDefaultValues()
        {
                Key = "";
                Code = "";
                Description = "";
                RecordCreationDate = Now();
                RecordLastModifiedDate = Now();
                RecordStatus = (short)1;
        }

        /// <summary>
        /// Replaces any RecordId already present.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a request whose source is this entity. Copying waits for Into or
        /// AsNominalReportKey.
        /// </summary>
        public NominalReportKeyCopyRecordRequest CopyRecord()
        {
            return new NominalReportKeyCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity plus the include and exclude lists. An empty include list means
        /// every field.
        /// </summary>
        public class NominalReportKeyCopyRecordRequest
        {
            private NominalReportKey ParentEntity { get; set; }
            private NominalReportKey TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalReportKeyCopyRecordRequest(NominalReportKey entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it. For example,
            /// WithFields(Code) alone limits copying to Code.
            /// </summary>
            public NominalReportKeyCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way, and exclusion overrides inclusion in
            /// Into.
            /// </summary>
            public NominalReportKeyCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is absent from ExcludedFields and IncludedFields is either
            /// empty or contains it. For example, ExceptFields(Key) with no include list copies
            /// Code, Description and RecordStatus. RecordId and both timestamps stay as the target
            /// had them.
            /// </summary>
            public void Into(NominalReportKey template)
            {
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code))) template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Key) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key))) template.Key = ParentEntity.Key;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Takes the target from the context's GetNewNominalReportKey(false, true) when a
            /// context exists. Otherwise it uses the bare constructor, which gives no RecordId.
            /// </summary>
            public NominalReportKey AsNominalReportKey()
            {
                NominalReportKey result = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalReportKey(false, true) : new NominalReportKey();
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Only the members tested in Into are ever copied.
        /// </summary>
        public enum Fields
        {
            Code,
            Description,
            Key,
            RecordStatus
        }                                            
           
        //FIELDS: 
                   //FIELD_TYPE:=nrkey
        [Column("nr_key")]
        [Display(Name = "Key")]
        [OperaRequired(ErrorMessage = "Key must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Key { get; set; }

        /// <summary>
        /// Any reference fails to compile because the Obsolete error flag is set, and NotMapped
        /// excludes the property from mapping.
        /// </summary>
        [NotMapped] [Obsolete("Use property 'Key' instead.", true)]
        public virtual string _nr_key { get; set; }
        
           // end
           
                   //FIELD_TYPE:=nrcode
        [Column("nr_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }

        [NotMapped] [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _nr_code { get; set; }
        
           // end
           
                   //FIELD_TYPE:=nrdesc
        [Column("nr_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped] [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _nr_desc { get; set; }
        
           // end
           
                   //FIELD_TYPE:=datecreated
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
           // end
           
                   //FIELD_TYPE:=datemodified
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
           // end
           
                   //FIELD_TYPE:=state
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
           // end
           

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Values 1 to 3 give Active, Deleted and Transaction. Anything else, such as 0 from
            // the bare constructor, gives UnknownType.
            get
            {
                short activeState = 1;
                short deletedState = 2;
                short transactionState = 3;

                if (RecordStatus == activeState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Any other enum value is ignored, so
                // the stored state stays as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2; break;
                }
            }
        }
    }
}
