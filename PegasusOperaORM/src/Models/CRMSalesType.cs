/*
 * Maps one row of the dmstype table onto a CRMSalesType entity with a required code and
 * description, creation and modification dates, a short state column and related CRMSalesProject
 * entities. The three-argument constructor links the entity to a CompanyDatabase and can then
 * apply defaults and a new RecordId. Every mapped property has an unmapped underscore-named twin
 * whose use is a compile error. RecordStatusType converts the state code to and from
 * RecordStatusTypes, and CopyRecord hands off to the nested copy request.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmstype")]
    public partial class CRMSalesType : CoreModelClass
    {
        /// <summary>
        /// The override and the static method both return dmstype, matching the Table attribute; a
        /// rename has to touch all three.
        /// </summary>
        public override string GetTableName() {return "dmstype"; }
        public static string GetDatabaseTableName() { return "dmstype"; }
        public CRMSalesType() {}

        /// <summary>
        /// ParentContext is assigned first so that the optional default and id steps run on an
        /// attached entity, with defaults applied before the id.
        /// </summary>
        public CRMSalesType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) { this.SetDefaultValues(); }
            if (setRecordNewId) { this.SetNewRecordId(); }
        }
        public void SetDefaultValues()
        {
            // Code and description start empty rather than null, each date comes from a separate
            // Now() call, and state 1 maps to Active.
            SalesTypeCode = "";            SalesTypeDescription = "";            RecordCreationDate = Now();            RecordLastModifiedDate = Now();            RecordStatus = 1;        }
        public void SetNewRecordId()
        {
            // Independent of SetDefaultValues, so the id can be assigned without overwriting field
            // values; NewId is a base class helper.
            RecordId = NewId();        }
        /// <summary>
        /// ===================================
        ///  Copy Methods follows
        /// ===================================
        /// </summary>
        public CRMSalesTypeCopyRecordRequest CopyRecord()
        {
            // Only creates the request; copying happens later through Into or AsCRMSalesType.
            var request = new CRMSalesTypeCopyRecordRequest(this);
            return request;
        }
        /// <summary>
        /// Required text; the OperaRequired message is tied to the display name Sales Type Code.
        /// </summary>
        [Column("code")]
        [Display(Name = "Sales Type Code")]
        [OperaRequired(ErrorMessage = "Sales Type Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SalesTypeCode { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'SalesTypeCode' instead.", true)]
        public virtual string _code { get; set; }
        /// <summary>
        /// Required text as well; the copy request copies it unless filtered out.
        /// </summary>
        [Column("descript")]
        [Display(Name = "Sales Type Description")]
        [OperaRequired(ErrorMessage = "Sales Type Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SalesTypeDescription { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'SalesTypeDescription' instead.", true)]
        public virtual string _descript { get; set; }
        /// <summary>
        /// Set by SetDefaultValues, never copied, so a copied sales type keeps its own creation
        /// date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Likewise filled by defaults and skipped by the copy request.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Short code read by RecordStatusType: 1 is Active, 2 Deleted, 3 Transaction, anything
        /// else UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Related sales projects, not a column; neither constructor fills it and the copy request
        /// does not copy it.
        /// </summary>
        [Display(Name = "Collection of Sales Projects")]
        public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }
        /// <summary>
        /// Computed mapped state column to RecordStatusTypes
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: a RecordStatus of 2 returns Deleted; 5 returns UnknownType.
                var active = (short)1;            var deleted = (short)2;            var blocked = (short)3;            if (this.RecordStatus == active) return RecordStatusTypes.Active;            else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;            else if (this.RecordStatus == blocked) return RecordStatusTypes.Transaction;            else return RecordStatusTypes.UnknownType;        }
            set
            {
                // Only Active and Deleted write a code; any other RecordStatusTypes value leaves
                // RecordStatus unchanged.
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
    }
}
