/*
 * Builds audit records, either bare or bound to a company database with optional default values
 * and a new record ID.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxAuditTable
    {



        public SystemPwxAuditTable()
        {
        }

        /// <summary>
        /// The context is stored first, then defaults are set, then the ID. SetDefaultValues sets
        /// RecordStatus to 1, which RecordStatusType reads as Active, and ActionType to "", which
        /// ActionTypeEnum reads as Unknown.
        /// </summary>
        public SystemPwxAuditTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        



        public void SetDefaultValues()
        {
            this.TableName = "";  
            this.TableKey = "";  
            this.ActionType = "";  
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
