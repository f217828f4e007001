/*
 * Copies chosen field values from one ZaltatoServiceTeam into another. The request made by
 * CopyRecord holds the source; WithFields and ExceptFields narrow the three Fields members, and
 * Into or AsZaltatoServiceTeam performs the copy. The target's dates and RecordId are never
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class ZaltatoServiceTeam
    {
        /// <summary>
        /// ServiceTeam  Copy Record Request
        /// </summary>
        public class ZaltatoServiceTeamCopyRecordRequest
        {
            /// <summary>
            /// The source values are read when Into runs, not when the request is created.
            /// </summary>
            private ZaltatoServiceTeam ParentEntity { get; set; }
            private ZaltatoServiceTeam TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means no restriction, so a request with no filters copies
            /// dmteamsCode, dmteamsDescription and RecordStatus.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public ZaltatoServiceTeamCopyRecordRequest(ZaltatoServiceTeam entity)
            {

                this.ParentEntity = entity;
            }
            public ZaltatoServiceTeamCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier list; the leading argument is appended after the params
                // values.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            public ZaltatoServiceTeamCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces, rather than extends, any earlier exclusion list.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            public void Into(ZaltatoServiceTeam template)
            {
                // Exclusion is checked first and always wins. Example: ExceptFields(RecordStatus)
                // alone copies the code and description only.
                if(
                   !ExcludedFields.Contains(Fields.dmteamsCode)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmteamsCode))){
                template.dmteamsCode = this.ParentEntity.dmteamsCode;}
                if(
                   !ExcludedFields.Contains(Fields.dmteamsDescription)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmteamsDescription))){
                template.dmteamsDescription = this.ParentEntity.dmteamsDescription;}
                if(
                   !ExcludedFields.Contains(Fields.RecordStatus)
                   && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))){
                template.RecordStatus = this.ParentEntity.RecordStatus;}
            }
            public ZaltatoServiceTeam AsZaltatoServiceTeam()
            {
                ZaltatoServiceTeam newEntityObj;
                // With a context, the CompanyDatabase factory is called with false and true; the
                // cast fails if the context is of another type.
                if(this.ParentEntity.ParentContext != null){
                newEntityObj = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceTeam(false, true);
				}
                else{
                // Without a context the parameterless constructor leaves all fields unset, so
                // anything filtered out stays null or zero.
                newEntityObj = new ZaltatoServiceTeam();
                }
                Into(newEntityObj);
                return newEntityObj;
            }
        }
        /// <summary>
        /// One member for each copyable property, named exactly after it, including the dmteams
        /// prefix.
        /// </summary>
        public enum Fields
        {
            dmteamsCode,
            dmteamsDescription,
            RecordStatus
        }
    }
}
