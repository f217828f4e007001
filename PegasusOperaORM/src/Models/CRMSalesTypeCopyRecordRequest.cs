/*
 * Copies chosen field values from one CRMSalesType into another. CopyRecord supplies the source,
 * WithFields and ExceptFields narrow the three Fields members, and Into or AsCRMSalesType performs
 * the copy. Dates, RecordId and related projects are never copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class CRMSalesType
    {
        /// <summary>
        /// Sales Type Copy Record Request
        /// </summary>
        public class CRMSalesTypeCopyRecordRequest
        {
            /// <summary>
            /// Read only when Into runs, so the copy reflects the source's values at that moment.
            /// </summary>
            private CRMSalesType ParentEntity { get; set; }
            private CRMSalesType TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty; an empty inclusion list lets every field through.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public CRMSalesTypeCopyRecordRequest(CRMSalesType entity)
            {

                this.ParentEntity = entity;
            }
            public CRMSalesTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier list; the first argument goes in last, after the
                // params values.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            public CRMSalesTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusion list in the same way.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            public void Into(CRMSalesType template)
            {
                // A field is copied when it is not excluded and the inclusion list is empty or
                // names it, so ExceptFields overrides WithFields for the same member.
                if(
                   !ExcludedFields.Contains(Fields.RecordStatus)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))){
                template.RecordStatus = this.ParentEntity.RecordStatus;}
                if(
                   !ExcludedFields.Contains(Fields.SalesTypeCode)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesTypeCode))){
                template.SalesTypeCode = this.ParentEntity.SalesTypeCode;}
                if(
                   !ExcludedFields.Contains(Fields.SalesTypeDescription)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesTypeDescription))){
                template.SalesTypeDescription = this.ParentEntity.SalesTypeDescription;}
            }
            public CRMSalesType AsCRMSalesType()
            {
                CRMSalesType newEntityObj;
                // With a context, the CompanyDatabase factory is called with false and true; the
                // cast throws if the context is of another type.
                if(this.ParentEntity.ParentContext != null){
                newEntityObj = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMSalesType(false, true);
				}
                else{
                // Without a context nothing is defaulted, so fields left out of the copy stay null
                // or zero.
                newEntityObj = new CRMSalesType();
                }
                Into(newEntityObj);
                return newEntityObj;
            }
        }
        /// <summary>
        /// One member for each copyable property, nested so it does not clash with other entities'
        /// Fields enums.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
            SalesTypeCode,
            SalesTypeDescription
        }
    }
}
