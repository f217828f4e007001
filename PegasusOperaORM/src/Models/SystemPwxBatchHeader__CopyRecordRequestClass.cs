/*
 * Copies chosen column values from one batch header onto another. CopyRecord wraps the source in a
 * request. WithFields and ExceptFields choose among the ten Fields members, and Into or
 * AsSystemPwxBatchHeader does the copy. The record ID, both record dates and the three related
 * collections are never copied, so a copy does not carry over the source's change requests,
 * timesheet details or order headers.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxBatchHeader
    {
        public SystemPwxBatchHeaderCopyRecordRequest CopyRecord()
        {
            return new SystemPwxBatchHeaderCopyRecordRequest(this);
        }

        public class SystemPwxBatchHeaderCopyRecordRequest
        {
            private SystemPwxBatchHeader ParentEntity { get; set; }
            private SystemPwxBatchHeader TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemPwxBatchHeaderCopyRecordRequest(SystemPwxBatchHeader entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the inclusion list with the params values followed by the first
            /// argument. So WithFields(ServiceCode) then WithFields(CreationUser) copies only
            /// CreationUser.
            /// </summary>
            public SystemPwxBatchHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList<Fields>();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the exclusion list the same way: ExceptFields(FailureIndicator,
            /// FailureDetails) stores [FailureDetails, FailureIndicator].
            /// </summary>
            public SystemPwxBatchHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList<Fields>();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied when it is absent from the exclusions and the inclusion list is
            /// either empty or names it. For example, with no WithFields call and
            /// ExceptFields(FailureIndicator, FailureDetails), the other eight fields are copied
            /// and the target keeps its own failure values.
            /// </summary>
            public void Into(SystemPwxBatchHeader template)
            {
                if (!ExcludedFields.Contains(Fields.ChangeRequestBatchXml) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangeRequestBatchXml)))
                    template.ChangeRequestBatchXml = ParentEntity.ChangeRequestBatchXml;

                if (!ExcludedFields.Contains(Fields.ChangeRequestComment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangeRequestComment)))
                    template.ChangeRequestComment = ParentEntity.ChangeRequestComment;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(Fields.FailureDetails) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FailureDetails)))
                    template.FailureDetails = ParentEntity.FailureDetails;

                if (!ExcludedFields.Contains(Fields.FailureIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FailureIndicator)))
                    template.FailureIndicator = ParentEntity.FailureIndicator;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ServiceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceCode)))
                    template.ServiceCode = ParentEntity.ServiceCode;

                if (!ExcludedFields.Contains(Fields.StatusUpdateBatchCsv) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatusUpdateBatchCsv)))
                    template.StatusUpdateBatchCsv = ParentEntity.StatusUpdateBatchCsv;
            }

            /// <summary>
            /// Without a parent context, the result comes from the parameterless constructor, so
            /// any field left out of the copy stays at its type default, such as null for strings.
            /// With a context, the database builds the header with initialiseValues false and
            /// initialiseRecordId true, and the copy follows.
            /// </summary>
            public SystemPwxBatchHeader AsSystemPwxBatchHeader()
            {
                SystemPwxBatchHeader result;

                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemPwxBatchHeader(initialiseValues: false, initialiseRecordId: true);
                else
                    result = new SystemPwxBatchHeader();

                this.Into(result);
                return result;
            }
        }
    }
}
