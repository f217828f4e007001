/*
 * Maps one row of the weaos table to an entity with typed, validated properties, and adds a copy
 * builder plus computed properties that turn stored numeric codes into enums and display text. A
 * new record is built either with the parameterless constructor or with the context constructor,
 * which stores the owning context and then optionally fills defaults and a fresh RecordId.
 * CopyRecord starts a request that holds the source entity and optional include and exclude lists
 * of Fields members. Into applies those lists field by field onto an existing entity, and
 * AsPayrollEmpAttachOrder first creates a target, through the context when the source has one. The
 * computed enum properties read and write the same stored columns as the plain properties, but
 * codes they don't recognise read as Unknown or as empty text, and setting an enum member they
 * don't list leaves the column unchanged.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    #region PayrollEmpAttachOrder

    /// <summary>
    /// PayrollEmpAttachOrder
    ///-------------------------------------------------------------------------------------------------
    /// Summary description for PayrollEmpAttachOrder
    ///-------------------------------------------------------------------------------------------------
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("weaos")]
    public class PayrollEmpAttachOrder : Core.CoreModelClass
    {
        /// <summary>
        /// Instance override of the base class member; it returns the same literal as the Table
        /// attribute on the class and as GetDatabaseTableName. The three are separate literals with
        /// nothing tying them together, so renaming the table means changing all three.
        /// </summary>
        public override string GetTableName()
        {
            return "weaos";
        }

        /// <summary>
        /// Static counterpart that gives the table name without needing an instance; it must return
        /// the same literal as GetTableName and the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "weaos";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollEmpAttachOrder" /> class.
        /// </summary>
        public PayrollEmpAttachOrder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollEmpAttachOrder" /> class.
        /// </summary>
        /// <param name="parentContext">parentContext.</param>
        /// <param name="setDefaultValues">setDefaultValues.</param>
        /// <param name="setRecordNewId">setRecordNewId.</param>
        public PayrollEmpAttachOrder(Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is assigned before the optional steps, so it is already set when
            // SetDefaultValues and SetNewRecordId run. Copy requests made from this entity read it
            // later to decide how AsPayrollEmpAttachOrder creates its target.
            ParentContext = parentContext;
            // With setDefaultValues false, every column keeps its CLR default: strings null,
            // decimals 0, bools false, nullable dates null, the two record dates
            // DateTime.MinValue, and RecordStatus 0, which RecordStatusType reads as UnknownType.
            if (setDefaultValues) SetDefaultValues();
            // The two flags are independent, so all four combinations are allowed; with
            // setRecordNewId false, RecordId is left as it stands after construction.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the default property values.
        /// </summary>
        public void SetDefaultValues()
        {
            // All eight string columns start as empty text rather than null. The nullable dates
            // DateIssued, DateCompleted, CreationDate and AmendmentDate are left null, and every
            // decimal and bool not listed below stays 0 or false.
            EmployeeReference = "";
            PayrollGroupCode = "";
            OrderReference = "";
            Memo = "";
            // CreationTime and AmendmentTime are strings, so their default is empty text, while
            // the matching CreationDate and AmendmentDate are nullable dates that this method
            // leaves null.
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // Reason1 and Reason2 default to 1, which Reason1Enum and Reason2Enum read as None
            // with a capital N, shown as "None". Code 0 maps to the separate lower-case none
            // member, which shows the same text, so the default is not 0.
            Reason1 = 1;
            Reason2 = 1;
            // Both record dates are non-nullable and carry the required attribute; without these
            // two assignments they would hold DateTime.MinValue. Each takes its own Now() call.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // RecordStatus 1 is the code RecordStatusType reads as Active. AttachOrderType and
            // DeoType are not set here and stay 0, so a defaulted record reads AttachOrderTypeEnum
            // as Unknown with empty display text, and DeoTypeEnum as nonDEO.
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets the record new identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId and NewId come from the base class. Only this call gives a record built by
            // the context constructor its identifier when setRecordNewId is true.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy Record Method
        /// </summary>
        public PayrollEmpAttachOrderCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request bound to this entity, with empty include and
            // exclude lists; chain WithFields or ExceptFields before Into or
            // AsPayrollEmpAttachOrder. Values are read from this entity when Into runs, not when
            // the request is made, so changes made in between are copied.
            return new PayrollEmpAttachOrderCopyRecordRequest(this);
        }

        /// <summary>
        /// Builder that copies column values from one entity to another. Its state is the source
        /// entity plus an include list and an exclude list of Fields members, and both lists are
        /// read only by Into.
        /// </summary>
        public class PayrollEmpAttachOrderCopyRecordRequest
        {
            /// <summary>
            /// Source entity that Into reads from; Into reads its properties at call time.
            /// </summary>
            private PayrollEmpAttachOrder ParentEntity { get; set; }
            private PayrollEmpAttachOrder TemplateSalesAccount { get; set; }
            /// <summary>
            /// While this list is empty, every Fields member is a candidate for copying; once it
            /// holds anything, only the listed members are copied.
            /// </summary>
            private System.Collections.Generic.List<PayrollEmpAttachOrder.Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<PayrollEmpAttachOrder.Fields>();
            /// <summary>
            /// Into checks this list first and it wins over the include list, so a field named in
            /// both is not copied.
            /// </summary>
            private System.Collections.Generic.List<PayrollEmpAttachOrder.Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<PayrollEmpAttachOrder.Fields>();

            /// <summary>
            /// Only stores the reference; no values are read until Into runs.
            /// </summary>
            public PayrollEmpAttachOrderCopyRecordRequest(PayrollEmpAttachOrder entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than extending it:
            /// WithFields(Memo).WithFields(Reason1) ends with only Reason1. The required first
            /// parameter means the list is never empty after this call, which switches Into from
            /// copying everything to copying only the listed fields. Duplicates are harmless
            /// because Into uses only Contains.
            /// </summary>
            public PayrollEmpAttachOrder.PayrollEmpAttachOrderCopyRecordRequest WithFields(PayrollEmpAttachOrder.Fields field, params PayrollEmpAttachOrder.Fields[] fields)
            {
                // The params array is copied into a new list and the leading field is appended
                // last, so WithFields(Memo, Reason1, Reason2) yields [Reason1, Reason2, Memo];
                // order does not matter to Into. Passing an explicit null array makes the List
                // constructor throw ArgumentNullException.
                IncludedFields = new System.Collections.Generic.List<PayrollEmpAttachOrder.Fields>(fields);
                IncludedFields.Add(field);
                // Returning the same request lets calls chain, as in
                // entity.CopyRecord().WithFields(...).ExceptFields(...).Into(target).
                return this;
            }

            /// <summary>
            /// Same replace-on-each-call rule as WithFields, applied to the exclude list. Without
            /// any WithFields call, this copies every member except those listed, e.g.
            /// ExceptFields(RecordStatus) copies the other 39.
            /// </summary>
            public PayrollEmpAttachOrder.PayrollEmpAttachOrderCopyRecordRequest ExceptFields(PayrollEmpAttachOrder.Fields field, params PayrollEmpAttachOrder.Fields[] fields)
            {
                ExcludedFields = new System.Collections.Generic.List<PayrollEmpAttachOrder.Fields>(fields);
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each selected field from the source onto template in place; fields not
            /// selected keep whatever template already holds, so the result can mix values from
            /// both entities. Only Fields members are considered, so RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, ParentContext and the PayrollOption and Employee
            /// relationships are never copied. Strings are assigned by reference. A null template
            /// throws NullReferenceException at the first copied field; if every field is filtered
            /// out, template is never touched.
            /// </summary>
            public void Into(PayrollEmpAttachOrder template)
            {
                // Every check follows one pattern: copy when the field is not excluded and either
                // no include list was given or it names the field. Worked example: with
                // WithFields(Memo, Reason1) and ExceptFields(Memo), this check fails the include
                // test, the Memo check fails the exclude test, and only Reason1 is copied.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AdminFeeChargedToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AdminFeeChargedToDate)))
                    template.AdminFeeChargedToDate = ParentEntity.AdminFeeChargedToDate;
                // The 40 checks run in the same order as the Fields enum, one per member. A column
                // that should be copyable needs both a new enum member and a new check here;
                // without the check, it is skipped.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AdminFeeChargedToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AdminFeeChargedToDateThisPeriod)))
                    template.AdminFeeChargedToDateThisPeriod = ParentEntity.AdminFeeChargedToDateThisPeriod;
                // Amendment stamp fields are copied like any other column; exclude them to keep
                // the target's own amendment values.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.ApplyHigherRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.ApplyHigherRate)))
                    template.ApplyHigherRate = ParentEntity.ApplyHigherRate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AttachableEarningsThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AttachableEarningsThisPeriod)))
                    template.AttachableEarningsThisPeriod = ParentEntity.AttachableEarningsThisPeriod;
                // AttachOrderType is copied as the raw stored code. AttachOrderTypeEnum and
                // AttachOrderTypeDisplayText on the target follow from it and need no separate
                // copy.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AttachOrderType) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AttachOrderType)))
                    template.AttachOrderType = ParentEntity.AttachOrderType;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.AutoCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.AutoCompleted)))
                    template.AutoCompleted = ParentEntity.AutoCompleted;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdDeductionToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdDeductionToDate)))
                    template.CfwdDeductionToDate = ParentEntity.CfwdDeductionToDate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdDeductionToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdDeductionToDateThisPeriod)))
                    template.CfwdDeductionToDateThisPeriod = ParentEntity.CfwdDeductionToDateThisPeriod;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdProtectEarningsToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdProtectEarningsToDate)))
                    template.CfwdProtectEarningsToDate = ParentEntity.CfwdProtectEarningsToDate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdProtectEarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CfwdProtectEarningsToDateThisPeriod)))
                    template.CfwdProtectEarningsToDateThisPeriod = ParentEntity.CfwdProtectEarningsToDateThisPeriod;
                // The creation stamp columns are Fields members and so are copied by default,
                // which gives a copy the source's creation date, time and user unless they are
                // excluded.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.DateCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.DateCompleted)))
                    template.DateCompleted = ParentEntity.DateCompleted;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.DateIssued) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.DateIssued)))
                    template.DateIssued = ParentEntity.DateIssued;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.DeductAdminFeeIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.DeductAdminFeeIndicator)))
                    template.DeductAdminFeeIndicator = ParentEntity.DeductAdminFeeIndicator;
                // DeoType is copied as its raw code, independently of AttachOrderType; copying one
                // without the other can pair an order type with a DEO type taken from a different
                // record.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.DeoType) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.DeoType)))
                    template.DeoType = ParentEntity.DeoType;
                // EmployeeReference is the only text column with the required attribute; by
                // default the copy takes the source's value.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.NormalRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.NormalRate)))
                    template.NormalRate = ParentEntity.NormalRate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderCompletedToDateIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderCompletedToDateIndicator)))
                    template.OrderCompletedToDateIndicator = ParentEntity.OrderCompletedToDateIndicator;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderCompletedToDateThisPeriodIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderCompletedToDateThisPeriodIndicator)))
                    template.OrderCompletedToDateThisPeriodIndicator = ParentEntity.OrderCompletedToDateThisPeriodIndicator;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderPriority) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderPriority)))
                    template.OrderPriority = ParentEntity.OrderPriority;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OrderReference)))
                    template.OrderReference = ParentEntity.OrderReference;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OverrideReason1) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OverrideReason1)))
                    template.OverrideReason1 = ParentEntity.OverrideReason1;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.OverrideReason2) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.OverrideReason2)))
                    template.OverrideReason2 = ParentEntity.OverrideReason2;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.PostMarch2003Scheme) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.PostMarch2003Scheme)))
                    template.PostMarch2003Scheme = ParentEntity.PostMarch2003Scheme;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.ProtectEarningsPercentIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.ProtectEarningsPercentIndicator)))
                    template.ProtectEarningsPercentIndicator = ParentEntity.ProtectEarningsPercentIndicator;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.ProtectedEarnings) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.ProtectedEarnings)))
                    template.ProtectedEarnings = ParentEntity.ProtectedEarnings;
                // Reason codes are copied as raw decimals, so a code outside the enum table, such
                // as 9, is copied unchanged and also reads as Unknown on the target.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.Reason1) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.Reason1)))
                    template.Reason1 = ParentEntity.Reason1;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.Reason2) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.Reason2)))
                    template.Reason2 = ParentEntity.Reason2;
                // RecordStatus is a Fields member, so by default the copy takes the source's
                // status code, including 2 (read as Deleted) or 3 (read as Transaction). Exclude
                // it to keep the target's own status.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalDeductedToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalDeductedToDate)))
                    template.TotalDeductedToDate = ParentEntity.TotalDeductedToDate;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalDeductedToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalDeductedToDateThisPeriod)))
                    template.TotalDeductedToDateThisPeriod = ParentEntity.TotalDeductedToDateThisPeriod;
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalToBePaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.TotalToBePaid)))
                    template.TotalToBePaid = ParentEntity.TotalToBePaid;
                // Last check. After it, template holds the merged values; nothing here saves or
                // validates them.
                if (!ExcludedFields.Contains(PayrollEmpAttachOrder.Fields.WelshCtaeo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmpAttachOrder.Fields.WelshCtaeo)))
                    template.WelshCtaeo = ParentEntity.WelshCtaeo;
            }

            /// <summary>
            /// Creates a target entity and fills it through Into, so the same include and exclude
            /// rules apply as for a direct Into call.
            /// </summary>
            public PayrollEmpAttachOrder AsPayrollEmpAttachOrder()
            {
                // With a context, the target comes from the context's GetNewPayrollEmpAttachOrder,
                // called with initialiseValues false and initialiseRecordId true. Without one, the
                // parameterless constructor runs and sets no context, no defaults and no id;
                // fields left out by the lists then stay null, 0 or false, and the record dates
                // stay DateTime.MinValue. The cast throws InvalidCastException if ParentContext
                // holds anything other than a CompanyDatabase.
                var entity = ParentEntity.ParentContext != null ? ((Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmpAttachOrder(initialiseValues: false, initialiseRecordId: true) : new PayrollEmpAttachOrder();
                // RecordId is not a Fields member, so Into never overwrites the id the target was
                // created with.
                Into(entity);
                // Nothing here saves the returned entity.
                return entity;
            }
        }

        /// <summary>
        /// Lists every column the copy request can transfer, and Into has exactly one check per
        /// member, in this order. RecordId, RecordCreationDate and RecordLastModifiedDate have no
        /// member, which keeps them out of copies. Members take the implicit values 0 to 39 in
        /// declaration order, so inserting one shifts the numbers of those after it.
        /// </summary>
        public enum Fields
        {
            AdminFeeChargedToDate,
            AdminFeeChargedToDateThisPeriod,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            ApplyHigherRate,
            AttachableEarningsThisPeriod,
            AttachOrderType,
            AutoCompleted,
            CfwdDeductionToDate,
            CfwdDeductionToDateThisPeriod,
            CfwdProtectEarningsToDate,
            CfwdProtectEarningsToDateThisPeriod,
            CreationDate,
            CreationTime,
            CreationUser,
            DateCompleted,
            DateIssued,
            DeductAdminFeeIndicator,
            DeoType,
            EmployeeReference,
            Memo,
            NormalRate,
            OrderCompletedToDateIndicator,
            OrderCompletedToDateThisPeriodIndicator,
            OrderPriority,
            OrderReference,
            OverrideReason1,
            OverrideReason2,
            PayrollGroupCode,
            PostMarch2003Scheme,
            ProtectEarningsPercentIndicator,
            ProtectedEarnings,
            Reason1,
            Reason2,
            RecordStatus,
            TotalDeductedToDate,
            TotalDeductedToDateThisPeriod,
            TotalToBePaid,
            WelshCtaeo,
        }

        #region Table Columns and Properties

        /// <summary>
        /// Employee Ref.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ref"), System.ComponentModel.DataAnnotations.Display(Name = "Employee Ref."), OperaRequired(ErrorMessage = "Employee Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Employee Ref.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wao_ref { get; set; }

        /// <summary>
        /// Group Code
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_group"), System.ComponentModel.DataAnnotations.Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// Group Code
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wao_group { get; set; }

        /// <summary>
        /// Attach. Order Type
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_type"), System.ComponentModel.DataAnnotations.Display(Name = "Attach. Order Type"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AttachOrderType { get; set; }

        /// <summary>
        /// Attach. Order Type
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AttachOrderType' instead.", true)]
        public virtual decimal _wao_type { get; set; }

        /// <summary>
        /// Order Priority
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_prioty"), System.ComponentModel.DataAnnotations.Display(Name = "Order Priority"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrderPriority { get; set; }

        /// <summary>
        /// Order Priority
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OrderPriority' instead.", true)]
        public virtual decimal _wao_prioty { get; set; }

        /// <summary>
        /// Normal Rate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_normrt"), System.ComponentModel.DataAnnotations.Display(Name = "Normal Rate"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NormalRate { get; set; }

        /// <summary>
        /// Normal Rate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'NormalRate' instead.", true)]
        public virtual decimal _wao_normrt { get; set; }

        /// <summary>
        /// Protected Earnings
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_proter"), System.ComponentModel.DataAnnotations.Display(Name = "Protected Earnings"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProtectedEarnings { get; set; }

        /// <summary>
        /// Protected Earnings
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ProtectedEarnings' instead.", true)]
        public virtual decimal _wao_proter { get; set; }

        /// <summary>
        /// Protect. Earn. Percent Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_proepr"), System.ComponentModel.DataAnnotations.Display(Name = "Protect. Earn. Percent Ind")]
        public virtual bool ProtectEarningsPercentIndicator { get; set; }

        /// <summary>
        /// Protect. Earn. Percent Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ProtectEarningsPercentIndicator' instead.", true)]
        public virtual bool _wao_proepr { get; set; }

        /// <summary>
        /// Total to be Paid
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_tottbp"), System.ComponentModel.DataAnnotations.Display(Name = "Total to be Paid"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalToBePaid { get; set; }

        /// <summary>
        /// Total to be Paid
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TotalToBePaid' instead.", true)]
        public virtual decimal _wao_tottbp { get; set; }

        /// <summary>
        /// Date Issued
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_issudt"), System.ComponentModel.DataAnnotations.Display(Name = "Date Issued")]
        public virtual System.Nullable<System.DateTime> DateIssued { get; set; }

        /// <summary>
        /// Date Issued
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateIssued' instead.", true)]
        public virtual System.Nullable<System.DateTime> _wao_issudt { get; set; }

        /// <summary>
        /// Order Reference
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ordref"), System.ComponentModel.DataAnnotations.Display(Name = "Order Reference")]
        public virtual string OrderReference { get; set; }

        /// <summary>
        /// Order Reference
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OrderReference' instead.", true)]
        public virtual string _wao_ordref { get; set; }

        /// <summary>
        /// Deduct Admin Fee Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_dedadm"), System.ComponentModel.DataAnnotations.Display(Name = "Deduct Admin Fee Ind")]
        public virtual bool DeductAdminFeeIndicator { get; set; }

        /// <summary>
        /// Deduct Admin Fee Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeductAdminFeeIndicator' instead.", true)]
        public virtual bool _wao_dedadm { get; set; }

        /// <summary>
        /// CFwd Deduction TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_tcfded"), System.ComponentModel.DataAnnotations.Display(Name = "CFwd Deduction TD"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CfwdDeductionToDate { get; set; }

        /// <summary>
        /// CFwd Deduction TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CfwdDeductionToDate' instead.", true)]
        public virtual decimal _wao_tcfded { get; set; }

        /// <summary>
        /// CFwd Protect. Earn. TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_tcfprt"), System.ComponentModel.DataAnnotations.Display(Name = "CFwd Protect. Earn. TD"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CfwdProtectEarningsToDate { get; set; }

        /// <summary>
        /// CFwd Protect. Earn. TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CfwdProtectEarningsToDate' instead.", true)]
        public virtual decimal _wao_tcfprt { get; set; }

        /// <summary>
        /// Total Deducted TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ttotd"), System.ComponentModel.DataAnnotations.Display(Name = "Total Deducted TD"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalDeductedToDate { get; set; }

        /// <summary>
        /// Total Deducted TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TotalDeductedToDate' instead.", true)]
        public virtual decimal _wao_ttotd { get; set; }

        /// <summary>
        /// Admin Fee Charged TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_tadmf"), System.ComponentModel.DataAnnotations.Display(Name = "Admin Fee Charged TD"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdminFeeChargedToDate { get; set; }

        /// <summary>
        /// Admin Fee Charged TD
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AdminFeeChargedToDate' instead.", true)]
        public virtual decimal _wao_tadmf { get; set; }

        /// <summary>
        /// Order Completed TD Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_tcmpl"), System.ComponentModel.DataAnnotations.Display(Name = "Order Completed TD Ind")]
        public virtual bool OrderCompletedToDateIndicator { get; set; }

        /// <summary>
        /// Order Completed TD Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OrderCompletedToDateIndicator' instead.", true)]
        public virtual bool _wao_tcmpl { get; set; }

        /// <summary>
        /// CFwd Deduction TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_lcfded"), System.ComponentModel.DataAnnotations.Display(Name = "CFwd Deduction TDTP"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CfwdDeductionToDateThisPeriod { get; set; }

        /// <summary>
        /// CFwd Deduction TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CfwdDeductionToDateThisPeriod' instead.", true)]
        public virtual decimal _wao_lcfded { get; set; }

        /// <summary>
        /// CFwd Protect. Earn. TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_lcfprt"), System.ComponentModel.DataAnnotations.Display(Name = "CFwd Protect. Earn. TDTP"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CfwdProtectEarningsToDateThisPeriod { get; set; }

        /// <summary>
        /// CFwd Protect. Earn. TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CfwdProtectEarningsToDateThisPeriod' instead.", true)]
        public virtual decimal _wao_lcfprt { get; set; }

        /// <summary>
        /// Total Deducted TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ltotd"), System.ComponentModel.DataAnnotations.Display(Name = "Total Deducted TDTP"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalDeductedToDateThisPeriod { get; set; }

        /// <summary>
        /// Total Deducted TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TotalDeductedToDateThisPeriod' instead.", true)]
        public virtual decimal _wao_ltotd { get; set; }

        /// <summary>
        /// Admin Fee Charged TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ladmf"), System.ComponentModel.DataAnnotations.Display(Name = "Admin Fee Charged TDTP"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdminFeeChargedToDateThisPeriod { get; set; }

        /// <summary>
        /// Admin Fee Charged TDTP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AdminFeeChargedToDateThisPeriod' instead.", true)]
        public virtual decimal _wao_ladmf { get; set; }

        /// <summary>
        /// Attachable Earn. TP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_latetp"), System.ComponentModel.DataAnnotations.Display(Name = "Attachable Earn. TP"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AttachableEarningsThisPeriod { get; set; }

        /// <summary>
        /// Attachable Earn. TP
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AttachableEarningsThisPeriod' instead.", true)]
        public virtual decimal _wao_latetp { get; set; }

        /// <summary>
        /// Order Completed TDTP Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_lcmpl"), System.ComponentModel.DataAnnotations.Display(Name = "Order Completed TDTP Ind")]
        public virtual bool OrderCompletedToDateThisPeriodIndicator { get; set; }

        /// <summary>
        /// Order Completed TDTP Ind
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OrderCompletedToDateThisPeriodIndicator' instead.", true)]
        public virtual bool _wao_lcmpl { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_memo"), System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wao_memo { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate"), System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
        public virtual System.Nullable<System.DateTime> CreationDate { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_crdate { get; set; }

        /// <summary>
        /// Creation Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime"), System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// Creation Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Creation User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser"), System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        /// <summary>
        /// Creation User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Amendment Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate"), System.ComponentModel.DataAnnotations.Display(Name = "Amendment Date")]
        public virtual System.Nullable<System.DateTime> AmendmentDate { get; set; }

        /// <summary>
        /// Amendment Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_amdate { get; set; }

        /// <summary>
        /// Amendment Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime"), System.ComponentModel.DataAnnotations.Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        /// <summary>
        /// Amendment Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// Amendment User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser"), System.ComponentModel.DataAnnotations.Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        /// <summary>
        /// Amendment User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Date Completed
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_cmpldt"), System.ComponentModel.DataAnnotations.Display(Name = "Date Completed")]
        public virtual System.Nullable<System.DateTime> DateCompleted { get; set; }

        /// <summary>
        /// Date Completed
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateCompleted' instead.", true)]
        public virtual System.Nullable<System.DateTime> _wao_cmpldt { get; set; }

        /// <summary>
        /// Auto Completed
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_autocm"), System.ComponentModel.DataAnnotations.Display(Name = "Auto Completed")]
        public virtual bool AutoCompleted { get; set; }

        /// <summary>
        /// Auto Completed
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'AutoCompleted' instead.", true)]
        public virtual bool _wao_autocm { get; set; }

        /// <summary>
        /// Post March 2003 Scheme
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_psm03"), System.ComponentModel.DataAnnotations.Display(Name = "Post March 2003 Scheme")]
        public virtual bool PostMarch2003Scheme { get; set; }

        /// <summary>
        /// Post March 2003 Scheme
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'PostMarch2003Scheme' instead.", true)]
        public virtual bool _wao_psm03 { get; set; }

        /// <summary>
        /// Reason 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_rsn1"), System.ComponentModel.DataAnnotations.Display(Name = "Reason 1"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Reason1 { get; set; }

        /// <summary>
        /// Reason 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Reason1' instead.", true)]
        public virtual decimal _wao_rsn1 { get; set; }

        /// <summary>
        /// Reason 2
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_rsn2"), System.ComponentModel.DataAnnotations.Display(Name = "Reason 2"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Reason2 { get; set; }

        /// <summary>
        /// Reason 2
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Reason2' instead.", true)]
        public virtual decimal _wao_rsn2 { get; set; }

        /// <summary>
        /// Override Reason 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ovrsn1"), System.ComponentModel.DataAnnotations.Display(Name = "Override Reason 1")]
        public virtual bool OverrideReason1 { get; set; }

        /// <summary>
        /// Override Reason 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OverrideReason1' instead.", true)]
        public virtual bool _wao_ovrsn1 { get; set; }

        /// <summary>
        /// Override Reason 2
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ovrsn2"), System.ComponentModel.DataAnnotations.Display(Name = "Override Reason 2")]
        public virtual bool OverrideReason2 { get; set; }

        /// <summary>
        /// Override Reason 2
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OverrideReason2' instead.", true)]
        public virtual bool _wao_ovrsn2 { get; set; }

        /// <summary>
        /// DEO Type
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_deotyp"), System.ComponentModel.DataAnnotations.Display(Name = "DEO Type"), System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeoType { get; set; }

        /// <summary>
        /// DEO Type
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeoType' instead.", true)]
        public virtual decimal _wao_deotyp { get; set; }

        /// <summary>
        /// Apply higher rate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_highrt"), System.ComponentModel.DataAnnotations.Display(Name = "Apply higher rate")]
        public virtual bool ApplyHigherRate { get; set; }

        /// <summary>
        /// Apply higher rate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ApplyHigherRate' instead.", true)]
        public virtual bool _wao_highrt { get; set; }

        /// <summary>
        /// Welsh CTAEO
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wao_ctatyp"), System.ComponentModel.DataAnnotations.Display(Name = "Welsh CTAEO")]
        public virtual bool WelshCtaeo { get; set; }

        /// <summary>
        /// Welsh CTAEO
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'WelshCtaeo' instead.", true)]
        public virtual bool _wao_ctatyp { get; set; }

        /// <summary>
        /// Date created
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated"), System.ComponentModel.DataAnnotations.Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date created
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified"), System.ComponentModel.DataAnnotations.Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Date modified
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state"), System.ComponentModel.DataAnnotations.Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Option
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Option")]
        public virtual Models.PayrollOption PayrollOption { get; set; }

        /// <summary>
        /// Employee
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee")]
        public virtual Models.PayrollEmployee Employee { get; set; }

        #endregion

        #region Computed Properties

        /// <summary>
        /// Exposes RecordStatus as an enum without mapping a column of its own, so it always
        /// reflects whatever RecordStatus holds at the moment it is read.
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 are the only ones recognised. RecordStatus 0, which the
                // parameterless constructor leaves, or any other code reads as UnknownType; e.g. a
                // stored 2 reads as Deleted.
                var stateActive = (short)1;
                var stateDeleted = (short)2;
                var stateTransaction = (short)3;
                if (this.RecordStatus == stateActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == stateDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == stateTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType matches no
            // case and leaves RecordStatus unchanged, so a record can read as Transaction, but
            // code 3 can only be stored by assigning RecordStatus itself.
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = (short)2;
                        break;
                }
            }
        }

        /// <summary>
        /// Attach. Order Type
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Attach. Order Type")]
        public PayrollEmpAttachOrderAttachOrderTypeEnums AttachOrderTypeEnum
        {
            // Maps stored codes 1 to 11 one-for-one onto the enum. AttachOrderType is decimal, and
            // each comparison promotes the int literal to decimal, so 3 and 3.0 both read as DEO
            // while 3.5 reads as Unknown. The column's Range allows -9 to 99, so 0 (the default,
            // since SetDefaultValues leaves this column alone), 12 or -1 pass validation yet read
            // as Unknown.
            get
            {
                if (this.AttachOrderType == 1) return PayrollEmpAttachOrderAttachOrderTypeEnums.PriorityAEO;
                else if (this.AttachOrderType == 2) return PayrollEmpAttachOrderAttachOrderTypeEnums.NonPriorityAEO;
                else if (this.AttachOrderType == 3) return PayrollEmpAttachOrderAttachOrderTypeEnums.DEO;
                else if (this.AttachOrderType == 4) return PayrollEmpAttachOrderAttachOrderTypeEnums.CCAEO;
                else if (this.AttachOrderType == 5) return PayrollEmpAttachOrderAttachOrderTypeEnums.CTAEO;
                else if (this.AttachOrderType == 6) return PayrollEmpAttachOrderAttachOrderTypeEnums.EA;
                else if (this.AttachOrderType == 7) return PayrollEmpAttachOrderAttachOrderTypeEnums.CMA;
                else if (this.AttachOrderType == 8) return PayrollEmpAttachOrderAttachOrderTypeEnums.AdminFee;
                else if (this.AttachOrderType == 9) return PayrollEmpAttachOrderAttachOrderTypeEnums.MCF;
                else if (this.AttachOrderType == 10) return PayrollEmpAttachOrderAttachOrderTypeEnums.DEATable;
                else if (this.AttachOrderType == 11) return PayrollEmpAttachOrderAttachOrderTypeEnums.DEAFixed;
                else return PayrollEmpAttachOrderAttachOrderTypeEnums.Unknown;
            }
            // Each listed member writes its code from 1 to 11, mirroring the getter, so setting a
            // member and reading it back returns the same member. Unknown matches no case and
            // leaves AttachOrderType unchanged rather than clearing it.
            set
            {
                switch (value)
                {
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.PriorityAEO:
                        this.AttachOrderType = 1;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.NonPriorityAEO:
                        this.AttachOrderType = 2;
                        break;
                    // Writes only AttachOrderType; the separate DeoType column is not changed, so
                    // a DEO order still needs its DEO type set on its own.
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.DEO:
                        this.AttachOrderType = 3;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.CCAEO:
                        this.AttachOrderType = 4;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.CTAEO:
                        this.AttachOrderType = 5;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.EA:
                        this.AttachOrderType = 6;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.CMA:
                        this.AttachOrderType = 7;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.AdminFee:
                        this.AttachOrderType = 8;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.MCF:
                        this.AttachOrderType = 9;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.DEATable:
                        this.AttachOrderType = 10;
                        break;
                    case PayrollEmpAttachOrderAttachOrderTypeEnums.DEAFixed:
                        this.AttachOrderType = 11;
                        break;
                }
            }
        }

        /// <summary>
        /// Attach. Order Type
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Attach. Order Type")]
        public virtual string AttachOrderTypeDisplayText
        {
            // Label for AttachOrderType built from the same 1 to 11 table as AttachOrderTypeEnum.
            // Unrecognised codes, including the default 0, give empty text rather than an error.
            // It has no setter, so labels can't be written back.
            get
            {
                // Some labels differ from the enum names: code 2 shows "Non-Priority AEO", 8 shows
                // "Admin Fee", and 10 and 11 show "DEA Table" and "DEA Fixed" with spaces. When a
                // code is added, this table and the enum getter and setter must be changed
                // together.
                if (this.AttachOrderType == 1) return @"Priority AEO";
                else if (this.AttachOrderType == 2) return @"Non-Priority AEO";
                else if (this.AttachOrderType == 3) return @"DEO";
                else if (this.AttachOrderType == 4) return @"CCAEO";
                else if (this.AttachOrderType == 5) return @"CTAEO";
                else if (this.AttachOrderType == 6) return @"EA";
                else if (this.AttachOrderType == 7) return @"CMA";
                else if (this.AttachOrderType == 8) return @"Admin Fee";
                else if (this.AttachOrderType == 9) return @"MCF";
                else if (this.AttachOrderType == 10) return @"DEA Table";
                else if (this.AttachOrderType == 11) return @"DEA Fixed";
                else return @"";
            }
        }

        /// <summary>
        /// Reason 1
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reason 1")]
        public PayrollEmpAttachOrderReason1Enums Reason1Enum
        {
            // Reason1 codes 0 to 8 map to nine distinct members; 0 and 1 are separate members
            // spelled none and None, so reading and writing through this property keeps them apart
            // even though both display as "None". SetDefaultValues stores 1, which reads as None.
            get
            {
                if (this.Reason1 == 0) return PayrollEmpAttachOrderReason1Enums.none;
                else if (this.Reason1 == 1) return PayrollEmpAttachOrderReason1Enums.None;
                else if (this.Reason1 == 2) return PayrollEmpAttachOrderReason1Enums.Left;
                else if (this.Reason1 == 3) return PayrollEmpAttachOrderReason1Enums.SSP;
                else if (this.Reason1 == 4) return PayrollEmpAttachOrderReason1Enums.SMP;
                else if (this.Reason1 == 5) return PayrollEmpAttachOrderReason1Enums.SPP;
                else if (this.Reason1 == 6) return PayrollEmpAttachOrderReason1Enums.ProtEarn;
                else if (this.Reason1 == 7) return PayrollEmpAttachOrderReason1Enums.IncomeChange;
                else if (this.Reason1 == 8) return PayrollEmpAttachOrderReason1Enums.Deceased;
                else return PayrollEmpAttachOrderReason1Enums.Unknown;
            }
            // Worked example: assigning SSP stores 3, and reading it back returns SSP. Unknown
            // matches no case and leaves Reason1 unchanged.
            set
            {
                switch (value)
                {
                    case PayrollEmpAttachOrderReason1Enums.none:
                        this.Reason1 = 0;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.None:
                        this.Reason1 = 1;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.Left:
                        this.Reason1 = 2;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.SSP:
                        this.Reason1 = 3;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.SMP:
                        this.Reason1 = 4;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.SPP:
                        this.Reason1 = 5;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.ProtEarn:
                        this.Reason1 = 6;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.IncomeChange:
                        this.Reason1 = 7;
                        break;
                    case PayrollEmpAttachOrderReason1Enums.Deceased:
                        this.Reason1 = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Reason 1
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reason 1")]
        public virtual string Reason1DisplayText
        {
            // Both 0 and 1 show "None", so the label alone can't tell the two codes apart;
            // Reason1Enum or Reason1 can. Codes outside 0 to 8, which the column's -9 to 99 range
            // still allows, show empty text.
            get
            {
                // Code 6 shows "Prot Earn" with a space, while the enum member is ProtEarn; code 7
                // shows "IncomeChange" with no space.
                if (this.Reason1 == 0) return @"None";
                else if (this.Reason1 == 1) return @"None";
                else if (this.Reason1 == 2) return @"Left";
                else if (this.Reason1 == 3) return @"SSP";
                else if (this.Reason1 == 4) return @"SMP";
                else if (this.Reason1 == 5) return @"SPP";
                else if (this.Reason1 == 6) return @"Prot Earn";
                else if (this.Reason1 == 7) return @"IncomeChange";
                else if (this.Reason1 == 8) return @"Deceased";
                else return @"";
            }
        }

        /// <summary>
        /// Reason 2
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reason 2")]
        public PayrollEmpAttachOrderReason2Enums Reason2Enum
        {
            // Same table and rules as Reason1Enum, applied to the separate Reason2 column; the two
            // columns are independent, so changing one never touches the other.
            get
            {
                if (this.Reason2 == 0) return PayrollEmpAttachOrderReason2Enums.none;
                else if (this.Reason2 == 1) return PayrollEmpAttachOrderReason2Enums.None;
                else if (this.Reason2 == 2) return PayrollEmpAttachOrderReason2Enums.Left;
                else if (this.Reason2 == 3) return PayrollEmpAttachOrderReason2Enums.SSP;
                else if (this.Reason2 == 4) return PayrollEmpAttachOrderReason2Enums.SMP;
                else if (this.Reason2 == 5) return PayrollEmpAttachOrderReason2Enums.SPP;
                else if (this.Reason2 == 6) return PayrollEmpAttachOrderReason2Enums.ProtEarn;
                else if (this.Reason2 == 7) return PayrollEmpAttachOrderReason2Enums.IncomeChange;
                else if (this.Reason2 == 8) return PayrollEmpAttachOrderReason2Enums.Deceased;
                else return PayrollEmpAttachOrderReason2Enums.Unknown;
            }
            // Mirrors the Reason1Enum setter: the nine listed members write 0 to 8 into Reason2,
            // and Unknown leaves it unchanged.
            set
            {
                switch (value)
                {
                    case PayrollEmpAttachOrderReason2Enums.none:
                        this.Reason2 = 0;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.None:
                        this.Reason2 = 1;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.Left:
                        this.Reason2 = 2;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.SSP:
                        this.Reason2 = 3;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.SMP:
                        this.Reason2 = 4;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.SPP:
                        this.Reason2 = 5;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.ProtEarn:
                        this.Reason2 = 6;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.IncomeChange:
                        this.Reason2 = 7;
                        break;
                    case PayrollEmpAttachOrderReason2Enums.Deceased:
                        this.Reason2 = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Reason 2
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reason 2")]
        public virtual string Reason2DisplayText
        {
            // Same labels as Reason1DisplayText: 0 and 1 both show "None", and any other
            // unrecognised code gives empty text.
            get
            {
                if (this.Reason2 == 0) return @"None";
                else if (this.Reason2 == 1) return @"None";
                else if (this.Reason2 == 2) return @"Left";
                else if (this.Reason2 == 3) return @"SSP";
                else if (this.Reason2 == 4) return @"SMP";
                else if (this.Reason2 == 5) return @"SPP";
                else if (this.Reason2 == 6) return @"Prot Earn";
                else if (this.Reason2 == 7) return @"IncomeChange";
                else if (this.Reason2 == 8) return @"Deceased";
                else return @"";
            }
        }

        /// <summary>
        /// DEO Type
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.ComponentModel.DataAnnotations.Display(Name = "DEO Type")]
        public PayrollEmpAttachOrderDeoTypeEnums DeoTypeEnum
        {
            // Codes 0 to 3 map to nonDEO, DEO1993, DEO2003 and DEO2012. Unlike the order type, 0
            // is a real member here, so a defaulted record with DeoType left at 0 reads as nonDEO,
            // not Unknown. The column's Range is 0 to 9, so 4 to 9 pass validation yet read as
            // Unknown.
            get
            {
                if (this.DeoType == 0) return PayrollEmpAttachOrderDeoTypeEnums.nonDEO;
                else if (this.DeoType == 1) return PayrollEmpAttachOrderDeoTypeEnums.DEO1993;
                else if (this.DeoType == 2) return PayrollEmpAttachOrderDeoTypeEnums.DEO2003;
                else if (this.DeoType == 3) return PayrollEmpAttachOrderDeoTypeEnums.DEO2012;
                else return PayrollEmpAttachOrderDeoTypeEnums.Unknown;
            }
            // The four listed members write 0 to 3, and Unknown leaves DeoType unchanged.
            // AttachOrderType is not touched, so the DEO order type (code 3) and the DEO type are
            // set independently.
            set
            {
                switch (value)
                {
                    case PayrollEmpAttachOrderDeoTypeEnums.nonDEO:
                        this.DeoType = 0;
                        break;
                    case PayrollEmpAttachOrderDeoTypeEnums.DEO1993:
                        this.DeoType = 1;
                        break;
                    case PayrollEmpAttachOrderDeoTypeEnums.DEO2003:
                        this.DeoType = 2;
                        break;
                    case PayrollEmpAttachOrderDeoTypeEnums.DEO2012:
                        this.DeoType = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// DEO Type
        /// </summary>
        [DelegateDecompiler.Computed()]
        [System.ComponentModel.DataAnnotations.Display(Name = "DEO Type")]
        public virtual string DeoTypeDisplayText
        {
            // Labels put the year first, as in "1993 DEO", the reverse of the enum names. Code 0
            // gives "Non-DEO", so a defaulted record shows that label, and codes outside 0 to 3
            // give empty text.
            get
            {
                if (this.DeoType == 0) return @"Non-DEO";
                else if (this.DeoType == 1) return @"1993 DEO";
                else if (this.DeoType == 2) return @"2003 DEO";
                else if (this.DeoType == 3) return @"2012 DEO";
                else return @"";
            }
        }
        #endregion
    }
    #endregion
}
