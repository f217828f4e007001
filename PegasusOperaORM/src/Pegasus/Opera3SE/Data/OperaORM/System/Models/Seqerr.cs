/*
 * Maps rows of the seqerr table to an entity with two text columns, two timestamps and a short
 * status, and adds a fluent copy helper. The three-argument constructor attaches the owning
 * SystemDatabase and can fill defaults and a new record id. CopyRecord returns a request in which
 * WithFields and ExceptFields choose which of Errkey, Errmsg and RecordStatus Into copies;
 * AsSeqerr creates the target and fills it. RecordStatusType converts the stored short to and from
 * RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    [Table("seqerr")]
    public class Seqerr : CoreModelClass
    {
        public override string GetTableName() { return "seqerr"; }
        public static string GetDatabaseTableName() { return "seqerr"; }

        public Seqerr() : base()
        {
        }

        /// <summary>
        /// ParentContext is set first so that AsSeqerr on a later copy can reach the owning
        /// SystemDatabase. Defaults are applied before the id. Passing false for both leaves every
        /// property at its CLR default, such as null strings.
        /// </summary>
        public Seqerr(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Uses empty strings rather than null for both text columns. Stamps both dates with
        /// separate Now() calls. Sets status 1, which RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Errkey = "";
            this.Errmsg = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (short)1;
        }

        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        public SeqerrCopyRecordRequest CopyRecord()
        {
            return new SeqerrCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists only the columns a copy can pick, so the dates and RecordId are never copied.
        /// </summary>
        public enum Fields
        {
            Errkey,
            Errmsg,
            RecordStatus
        }

        public class SeqerrCopyRecordRequest
        {
            private Seqerr ParentEntity { get; set; }
            private Seqerr TemplateSalesAccount { get; set; }
            private List<Seqerr.Fields> IncludedFields { get; set; } = new List<Seqerr.Fields>();
            private List<Seqerr.Fields> ExcludedFields { get; set; } = new List<Seqerr.Fields>();

            public SeqerrCopyRecordRequest(Seqerr entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it. WithFields(Errkey,
            /// Errmsg) yields [Errmsg, Errkey], and a later WithFields(RecordStatus) leaves only
            /// [RecordStatus].
            /// </summary>
            public SeqerrCopyRecordRequest WithFields(Seqerr.Fields field, params Seqerr.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Follows the same replace rule as WithFields. An exclusion beats an inclusion of the
            /// same field.
            /// </summary>
            public SeqerrCopyRecordRequest ExceptFields(Seqerr.Fields field, params Seqerr.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either no inclusions exist or it is
            /// included. With no inclusions and ExceptFields(Errmsg), the target gets Errkey and
            /// RecordStatus and keeps its own Errmsg.
            /// </summary>
            public void Into(Seqerr template)
            {
                if ((!ExcludedFields.Contains(Seqerr.Fields.Errkey)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Seqerr.Fields.Errkey)))) template.Errkey = ParentEntity.Errkey;
                if ((!ExcludedFields.Contains(Seqerr.Fields.Errmsg)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Seqerr.Fields.Errmsg)))) template.Errmsg = ParentEntity.Errmsg;
                if ((!ExcludedFields.Contains(Seqerr.Fields.RecordStatus)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Seqerr.Fields.RecordStatus)))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public Seqerr AsSeqerr()
            {
                // Without a parent context the target is a bare instance with no defaults or id,
                // so fields that are not copied stay null or zero.
                Seqerr template = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSeqerr(false, true) : new Seqerr();
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Errkey
        /// </summary>
        [Column("errkey")]     
        [Display(Name = "Errkey")]             
        public virtual string Errkey { get; set; }
        /// <summary>
        /// Because the Obsolete error flag is true, any use of this alias fails to compile, and
        /// NotMapped keeps it out of the column mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Errkey' instead.", true)]
        public virtual string _errkey { get; set; }

        /// <summary>
        /// Errmsg
        /// </summary>
        [Column("errmsg")]     
        [Display(Name = "Errmsg")]             
        public virtual string Errmsg { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Errmsg' instead.", true)]
        public virtual string _errmsg { get; set; }

        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]     
        [Display(Name = "Date created")]     
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]             
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// </summary>
        [Column("datemodified")]     
        [Display(Name = "Date modified")]     
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]             
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [Column("state")]     
        [Display(Name = "State")]     
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]             
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Not stored. The getter maps 1, 2 and 3 to Active, Deleted and Transaction, and any other
        /// value, such as 0, to UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var RECSTAT_ACTIVE = (short)1;
                var RECSTAT_DELETED = (short)2;
                var RECSTAT_TRANSIENT = (short)3;
                if (RecordStatus == RECSTAT_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == RECSTAT_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == RECSTAT_TRANSIENT) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write RecordStatus. Any other value leaves it as it was.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = (short)2;
                        break;
                }
            }
        }
    }
}
