/*
 * Copies chosen field values from one CRMMailMergeTemplate into another. A request made by
 * CopyRecord holds the source entity; WithFields and ExceptFields optionally narrow which Fields
 * members are copied, and Into or AsCRMMailMergeTemplate applies the copy. Only the six values
 * named in Fields are ever copied, so the target's RecordId, its two dates and its notes
 * collection are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class CRMMailMergeTemplate
    {
        /// <summary>
        /// Mail Merge Template Copy Record Request
        /// </summary>
        public class CRMMailMergeTemplateCopyRecordRequest
        {
            /// <summary>
            /// The source values are read when Into runs, not when the request is built, so edits
            /// made to the source in between still reach the copy.
            /// </summary>
            private CRMMailMergeTemplate ParentEntity { get; set; }
            private CRMMailMergeTemplate TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means every field is eligible; both lists start empty, so a request
            /// with no filters copies all six fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public CRMMailMergeTemplateCopyRecordRequest(CRMMailMergeTemplate entity)
            {

                this.ParentEntity = entity;
            }
            public CRMMailMergeTemplateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the list rather than adding to it, so only the last
                // WithFields call counts. The first argument is appended after the params ones,
                // and duplicates do no harm because only Contains is used.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            public CRMMailMergeTemplateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // The same replacement rule as WithFields applies: a second ExceptFields call
                // discards the first one's list.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            public void Into(CRMMailMergeTemplate template)
            {
                // Exclusion wins over inclusion: a field is copied only if it is not excluded and
                // either no inclusion list was given or the field is listed. Example:
                // WithFields(FileLocation, MailmergeType).ExceptFields(MailmergeType) copies
                // FileLocation alone.
                if(
                   !ExcludedFields.Contains(Fields.ActivityTypeCode)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityTypeCode))){
                template.ActivityTypeCode = this.ParentEntity.ActivityTypeCode;}
                if(
                   !ExcludedFields.Contains(Fields.FileLocation)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FileLocation))){
                template.FileLocation = this.ParentEntity.FileLocation;}
                if(
                   !ExcludedFields.Contains(Fields.MailMergeTemplateCode)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MailMergeTemplateCode))){
                template.MailMergeTemplateCode = this.ParentEntity.MailMergeTemplateCode;}
                if(
                   !ExcludedFields.Contains(Fields.MailMergeTemplateDescription)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MailMergeTemplateDescription))){
                template.MailMergeTemplateDescription = this.ParentEntity.MailMergeTemplateDescription;}
                if(
                   !ExcludedFields.Contains(Fields.MailmergeType)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MailmergeType))){
                template.MailmergeType = this.ParentEntity.MailmergeType;}
                if(
                   !ExcludedFields.Contains(Fields.RecordStatus)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))){
                template.RecordStatus = this.ParentEntity.RecordStatus;}
            }
            public CRMMailMergeTemplate AsCRMMailMergeTemplate()
            {
                CRMMailMergeTemplate newEntityObj;
                // With a context, the new entity comes from the CompanyDatabase factory, called
                // with false and true; the cast throws if ParentContext holds some other type.
                if(this.ParentEntity.ParentContext != null){
                newEntityObj = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMMailMergeTemplate(false, true);
				}
                else{
                // Without a context, the parameterless constructor sets no defaults and no id, so
                // fields filtered out of the copy keep their type defaults, such as null strings.
                newEntityObj = new CRMMailMergeTemplate();
                }
                Into(newEntityObj);
                return newEntityObj;
            }
        }
        /// <summary>
        /// Declared inside the partial class, so each entity type has its own Fields enum, with one
        /// member for each property the request can copy.
        /// </summary>
        public enum Fields
        {
            ActivityTypeCode,
            FileLocation,
            MailMergeTemplateCode,
            MailMergeTemplateDescription,
            MailmergeType,
            RecordStatus
        }
    }
}
