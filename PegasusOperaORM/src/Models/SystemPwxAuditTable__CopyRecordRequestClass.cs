/*
 * Copies chosen column values from one audit record onto another. CopyRecord wraps the source
 * record in a request. WithFields and ExceptFields narrow which Fields members are copied, and
 * Into or AsSystemPwxAuditTable does the copy. Only the four columns named in Fields are ever
 * copied, so the target's record ID and both date columns keep their own values.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxAuditTable
    {
        public SystemPwxAuditTableCopyRecordRequest CopyRecord()
        {
            return new SystemPwxAuditTableCopyRecordRequest(this);
        }

        public class SystemPwxAuditTableCopyRecordRequest
        {
            private SystemPwxAuditTable ParentEntity { get; set; }
            private SystemPwxAuditTable TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemPwxAuditTableCopyRecordRequest(SystemPwxAuditTable entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier inclusion list instead of adding to it. The params
            /// values are copied and the first argument is appended, so WithFields(TableKey,
            /// TableName) stores [TableName, TableKey].
            /// </summary>
            public SystemPwxAuditTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList<Fields>();
                IncludedFields.Add(field);

                return this;
            }

            public SystemPwxAuditTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList<Fields>();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either no inclusions were given or it
            /// is included, so exclusion wins. With WithFields(TableKey) and
            /// ExceptFields(TableKey), nothing is copied.
            /// </summary>
            public void Into(SystemPwxAuditTable template)
            {
                if (!ExcludedFields.Contains(Fields.ActionType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionType)))
                    template.ActionType = ParentEntity.ActionType;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TableKey) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableKey)))
                    template.TableKey = ParentEntity.TableKey;

                if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
                    template.TableName = ParentEntity.TableName;
            }

            /// <summary>
            /// With no parent context the result is a bare new instance, with no defaults and no
            /// new record ID. Otherwise the context builds it with initialiseValues false and
            /// initialiseRecordId true, and the copy follows.
            /// </summary>
            public SystemPwxAuditTable AsSystemPwxAuditTable()
            {
                SystemPwxAuditTable result;

                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemPwxAuditTable(initialiseValues: false, initialiseRecordId: true);
                else
                    result = new SystemPwxAuditTable();

                this.Into(result);
                return result;
            }
        }
    }
}
