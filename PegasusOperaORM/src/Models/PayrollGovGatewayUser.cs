/*
 * Maps one row of the wggusr table to an entity whose properties carry Column attributes naming
 * their columns, and lets callers create instances, fill defaults and copy values between
 * instances. An instance bound to a context comes from the constructor that takes a
 * CompanyDatabase, which can also fill defaults and assign a fresh record id. CopyRecord starts a
 * chained request: WithFields and ExceptFields narrow the set of copied fields, then Into writes
 * them onto an existing entity, or AsPayrollGovGatewayUser writes them onto a newly created one.
 * RecordStatusType converts the numeric RecordStatus to and from the RecordStatusTypes enum.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    using System = global::System;
    [global::System.ComponentModel.DataAnnotations.Schema.Table("wggusr")]
    public class PayrollGovGatewayUser: global::Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together if the table name changes.
        /// </summary>
        public override string GetTableName() {
            return "wggusr";
        }

        public static string GetDatabaseTableName() {
            return "wggusr";
        }

        /// <summary>
        /// Leaves strings null, dates at DateTime.MinValue and RecordStatus at 0, and does not
        /// assign ParentContext; AsPayrollGovGatewayUser falls back to this constructor when the
        /// source has no context.
        /// </summary>
        public PayrollGovGatewayUser() {
        }

        /// <summary>
        /// The two flags act independently: with both false only ParentContext is set, and every
        /// other property keeps its type default.
        /// </summary>
        public PayrollGovGatewayUser(global::Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets text fields to "" rather than null and sets both dates to the same Now() reading
        /// source. RecordStatus 1 makes a new record active. QuasalixP6P9Service is left at false.
        /// </summary>
        public void SetDefaultValues() {
            this.GovGatUserCode = "";
            this.Description = "";
            this.UserId = "";
            this.UserPassword = "";
            this.OperaUser = "";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with the value from NewId, so calling it on a loaded
        /// record gives that instance a different identity.
        /// </summary>
        public void SetNewRecordId() {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Binds a new request to this entity as the copy source; nothing is copied until Into or
        /// AsPayrollGovGatewayUser is called.
        /// </summary>
        public PayrollGovGatewayUser.PayrollGovGatewayUserCopyRecordRequest CopyRecord() {
            return new PayrollGovGatewayUser.PayrollGovGatewayUserCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the properties a copy request can select; RecordId and the two date properties
        /// have no member here, so Into never copies them.
        /// </summary>
        public enum Fields {
            Description = 0,
            GovGatUserCode = 1,
            QuasalixP6P9Service = 2,
            OperaUser = 3,
            RecordStatus = 4,
            UserId = 5,
            UserPassword = 6
        }
        
        /// <summary>
        /// Holds the source entity and two filter lists. An empty IncludedFields means every Fields
        /// member can be copied, and a field in ExcludedFields is skipped even when IncludedFields
        /// also names it.
        /// </summary>
        public class PayrollGovGatewayUserCopyRecordRequest {
            private PayrollGovGatewayUser ParentEntity { get; set; }
            private PayrollGovGatewayUser TemplateSalesAccount { get; set; }
            /// <summary>
            /// Starts empty, so Into copies every field unless WithFields has been called.
            /// </summary>
            private System.Collections.Generic.List<PayrollGovGatewayUser.Fields> IncludedFields { get; set; } =
                new System.Collections.Generic.List<PayrollGovGatewayUser.Fields>();
            private System.Collections.Generic.List<PayrollGovGatewayUser.Fields> ExcludedFields { get; set; } =
                new System.Collections.Generic.List<PayrollGovGatewayUser.Fields>();

            public PayrollGovGatewayUserCopyRecordRequest(PayrollGovGatewayUser entity) {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any list set by an earlier WithFields call rather than adding to it, and
            /// the required first argument ensures the list is never empty. Example:
            /// WithFields(UserId, Description) builds [Description, UserId], and Into then copies
            /// only those two unless one of them is also excluded.
            /// </summary>
            public PayrollGovGatewayUser.PayrollGovGatewayUserCopyRecordRequest
                WithFields(PayrollGovGatewayUser.Fields field, params PayrollGovGatewayUser.Fields[] fields) {

                this.IncludedFields = fields.ToList<PayrollGovGatewayUser.Fields>();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclusion list on each call, in the same way WithFields replaces the
            /// inclusion list. Example: ExceptFields(UserPassword) with no WithFields call copies
            /// the other six fields.
            /// </summary>
            public
                PayrollGovGatewayUser.PayrollGovGatewayUserCopyRecordRequest
                    ExceptFields(PayrollGovGatewayUser.Fields field, params PayrollGovGatewayUser.Fields[] fields) {

                this.ExcludedFields = fields.ToList<PayrollGovGatewayUser.Fields>();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each block copies one property when that property is not excluded and either there
            /// is no inclusion list or the list names it. Example:
            /// WithFields(UserId).ExceptFields(UserId) copies nothing, because UserId is excluded
            /// and no other field is included. Properties that are not selected keep whatever value
            /// the target already holds.
            /// </summary>
            public void Into(PayrollGovGatewayUser template) {
                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.Description) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.Description)))
                    template.Description = this.ParentEntity.Description;

                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.GovGatUserCode) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.GovGatUserCode)))
                    template.GovGatUserCode = this.ParentEntity.GovGatUserCode;

                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.QuasalixP6P9Service) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.QuasalixP6P9Service)))
                    template.QuasalixP6P9Service = this.ParentEntity.QuasalixP6P9Service;

                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.OperaUser) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.OperaUser)))
                    template.OperaUser = this.ParentEntity.OperaUser;

                // Copying RecordStatus carries over the source's state, so copying a deleted
                // record (2) produces a deleted copy unless RecordStatus is excluded.
                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.RecordStatus) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.UserId) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.UserId)))
                    template.UserId = this.ParentEntity.UserId;

                if (!this.ExcludedFields.Contains(PayrollGovGatewayUser.Fields.UserPassword) &&
                    (this.IncludedFields.Count == 0 ||
                     this.IncludedFields.Contains(PayrollGovGatewayUser.Fields.UserPassword)))
                    template.UserPassword = this.ParentEntity.UserPassword;
            }
            /// <summary>
            /// Creates the target through the source's context when it has one; otherwise it uses a
            /// detached instance with type defaults. The filters set earlier then decide which
            /// properties Into copies, while RecordId and the dates depend only on how the target
            /// was created.
            /// </summary>
            public PayrollGovGatewayUser AsPayrollGovGatewayUser() {
                PayrollGovGatewayUser result;

                // ParentContext is cast to CompanyDatabase, so a context of any other type makes
                // this cast throw InvalidCastException.
                if (this.ParentEntity.ParentContext != null)
                    result =
                        ((global::Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity
                            .ParentContext).GetNewPayrollGovGatewayUser(false, true);
                else result = new PayrollGovGatewayUser();

                this.Into(result);

                return result;
            }

        }
        
        /// <summary>
        /// Each mapped property is paired with a NotMapped twin named after its column. The twins
        /// are marked Obsolete with the error flag set, so any code that still uses them fails to
        /// compile.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_code")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Gov. gat. user code")]
        public virtual string GovGatUserCode { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'GovGatUserCode' instead.", true)]
        public virtual string _wgu_code { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_desc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Description")]
        public virtual string Description { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'Description' instead.", true)]
        public virtual string _wgu_desc { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_usrid")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "User ID")]
        public virtual string UserId { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'UserId' instead.", true)]
        public virtual string _wgu_usrid { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_usrpw")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "User password")]
        public virtual string UserPassword { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'UserPassword' instead.", true)]
        public virtual string _wgu_usrpw { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_usrop")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Opera user")]
        public virtual string OperaUser { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'OperaUser' instead.", true)]
        public virtual string _wgu_usrop { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("wgu_srvtxc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "QUASALIX P6/P9 Service")]
        public virtual bool QuasalixP6P9Service { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'QuasalixP6P9Service' instead.", true)]
        public virtual bool _wgu_srvtxc { get; set; }

        /// <summary>
        /// OperaRequired marks this date as mandatory and supplies the message used when it is
        /// missing.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Holds the numeric state that RecordStatusType reads and writes: 1 for active, 2 for
        /// deleted and 3 for transaction.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// NotMapped, so it has no column of its own and only presents RecordStatus in enum form.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
            get {
                // These locals name the stored codes. Any value outside 1 to 3, such as the 0 left
                // by the parameterless constructor, reads as UnknownType.
                short activeStatus = 1;
                short deletedStatus = 2;
                short transactionStatus = 3;

                if (this.RecordStatus == activeStatus)
                {
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                }
                else if (this.RecordStatus == deletedStatus)
                {
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                }
                else if (this.RecordStatus == transactionStatus)
                {
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                }
                else
                {
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
                }
            }
            set {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged, so on an active record, setting Transaction and reading
                // the property back still gives Active.
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
    }
}
