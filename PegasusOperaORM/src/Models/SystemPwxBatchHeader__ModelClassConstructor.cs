/*
 * Builds batch headers, either bare or bound to a company database with optional default values
 * and a new record ID.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxBatchHeader
    {



        public SystemPwxBatchHeader()
        {
        }

        /// <summary>
        /// The context is assigned first, then defaults are set, then the ID.
        /// </summary>
        public SystemPwxBatchHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        



        /// <summary>
        /// Every string column becomes "" and RecordStatus becomes 1, which RecordStatusType reads
        /// as Active. CreationDate stays null and FailureIndicator stays false, since neither is
        /// assigned here.
        /// </summary>
        public void SetDefaultValues()
        {
            this.ServiceCode = "";  
            this.ChangeRequestBatchXml = "";  
            this.StatusUpdateBatchCsv = "";  
            this.ChangeRequestComment = "";  
            this.CreationTime = "";  
            this.CreationUser = "";  
            this.FailureDetails = "";  
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }
    }
}
