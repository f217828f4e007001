#region Using Directives

using System;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

#endregion

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
  public partial class CompanyDatabase : CoreContext
  {
    /// <summary>
    /// Create a new ZaltatoEquipmentLocationGroup record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoEquipmentLocationGroup</returns>
    public virtual ZaltatoEquipmentLocationGroup GetNewZaltatoEquipmentLocationGroup( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The lock check runs before the constructor, so when 'dmlocgrp' is not locked no record
      // object is built at all. The constructor gets this context, so nothing reaches it unless
      // the lock is held. Every factory in this class follows the same check-then-construct order.
      if (DataLockingManager.IsTableLocked( "dmlocgrp" ))
      {
        // The constructor takes initialiseValues before initialiseRecordId, the reverse of this
        // method's parameter order. Keep the named values in these positions when editing, because
        // both are bool and a swap would still compile.
        ZaltatoEquipmentLocationGroup theRecord = new ZaltatoEquipmentLocationGroup( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        // A plain System.Exception is thrown, so callers cannot catch this refusal by a narrower
        // type and must take the lock on 'dmlocgrp' before calling. The table name in the message
        // matches the one checked above.
        throw new Exception( "Unable to create a new record for 'dmlocgrp' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMNote record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMNote</returns>
    public virtual CRMNote GetNewCRMNote( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The string passed here must match the table name the caller locked. A different spelling
      // or another table's name makes the check fail and the method throw, even when the caller
      // believes it holds the lock.
      if (DataLockingManager.IsTableLocked( "dmnotes" ))
      {
        // With the defaults (initialiseRecordId false, initialiseValues true), the new CRMNote
        // gets initial values but no generated record ID. The caller must set the ID or pass true.
        CRMNote theRecord = new CRMNote( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        // This throw is the only other outcome of the method; it never returns null.
        throw new Exception( "Unable to create a new record for 'dmnotes' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMCompanyCategory record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMCompanyCategory</returns>
    public virtual CRMCompanyCategory GetNewCRMCompanyCategory( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The lock is only tested, never taken or released here. Acquiring and freeing the
      // 'dmothcat' lock stays the caller's job, before and after this call.
      if (DataLockingManager.IsTableLocked( "dmothcat" ))
      {
        // The record is bound to this context instance. A record made here belongs to this
        // CompanyDatabase and should be saved through it.
        CRMCompanyCategory theRecord = new CRMCompanyCategory( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmothcat' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMOpportunityView record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMOpportunityView</returns>
    public virtual CRMOpportunityView GetNewCRMOpportunityView( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmoview' is checked. The other table names in this class are each guarded by their
      // own method, so holding one lock allows only that table's records to be created.
      if (DataLockingManager.IsTableLocked( "dmoview" ))
      {
        // The argument order is the same as in every factory here: context, initialiseValues,
        // initialiseRecordId.
        CRMOpportunityView theRecord = new CRMOpportunityView( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmoview' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServicePeriodLink record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServicePeriodLink</returns>
    public virtual ZaltatoServicePeriodLink GetNewZaltatoServicePeriodLink( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmperitem' is checked. When the caller also needs a 'dmservper' record, that table
      // must be locked separately before calling GetNewZaltatoServicePeriod.
      if (DataLockingManager.IsTableLocked( "dmperitem" ))
      {
        ZaltatoServicePeriodLink theRecord = new ZaltatoServicePeriodLink( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmperitem' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoProjectPhase record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoProjectPhase</returns>
    public virtual ZaltatoProjectPhase GetNewZaltatoProjectPhase( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmphase' is checked. Each call checks the lock again, so a lock released between two
      // calls makes the second call throw.
      if (DataLockingManager.IsTableLocked( "dmphase" ))
      {
        ZaltatoProjectPhase theRecord = new ZaltatoProjectPhase( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmphase' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoPhaseTemplateDetail record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoPhaseTemplateDetail</returns>
    public virtual ZaltatoPhaseTemplateDetail GetNewZaltatoPhaseTemplateDetail( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The detail table 'dmphasedet' is checked on its own. A lock on the header table
      // 'dmphasetpl' does not cover detail records.
      if (DataLockingManager.IsTableLocked( "dmphasedet" ))
      {
        ZaltatoPhaseTemplateDetail theRecord = new ZaltatoPhaseTemplateDetail( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmphasedet' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoPhaseTemplateHeader record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoPhaseTemplateHeader</returns>
    public virtual ZaltatoPhaseTemplateHeader GetNewZaltatoPhaseTemplateHeader( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The header table 'dmphasetpl' is checked on its own. Creating a header together with its
      // details needs both tables locked.
      if (DataLockingManager.IsTableLocked( "dmphasetpl" ))
      {
        ZaltatoPhaseTemplateHeader theRecord = new ZaltatoPhaseTemplateHeader( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmphasetpl' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoBillingPrioritie record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoBillingPrioritie</returns>
    public virtual ZaltatoBillingPrioritie GetNewZaltatoBillingPrioritie( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The table name 'dmpriorty' must be used exactly as written here. It has to match the name
      // used when the lock was placed.
      if (DataLockingManager.IsTableLocked( "dmpriorty" ))
      {
        ZaltatoBillingPrioritie theRecord = new ZaltatoBillingPrioritie( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmpriorty' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMGDPRProcessingPurpose record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMGDPRProcessingPurpose</returns>
    public virtual CRMGDPRProcessingPurpose GetNewCRMGDPRProcessingPurpose( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmprocprps' is checked before the CRMGDPRProcessingPurpose is constructed.
      if (DataLockingManager.IsTableLocked( "dmprocprps" ))
      {
        CRMGDPRProcessingPurpose theRecord = new CRMGDPRProcessingPurpose( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmprocprps' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceProductType record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceProductType</returns>
    public virtual ZaltatoServiceProductType GetNewZaltatoServiceProductType( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmprodtype' is checked; a failed check throws and nothing is constructed.
      if (DataLockingManager.IsTableLocked( "dmprodtype" ))
      {
        ZaltatoServiceProductType theRecord = new ZaltatoServiceProductType( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmprodtype' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMReferralMethod record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMReferralMethod</returns>
    public virtual CRMReferralMethod GetNewCRMReferralMethod( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmreff' is checked before the record is constructed.
      if (DataLockingManager.IsTableLocked( "dmreff" ))
      {
        CRMReferralMethod theRecord = new CRMReferralMethod( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmreff' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMRemoteAuditLog record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMRemoteAuditLog</returns>
    public virtual CRMRemoteAuditLog GetNewCRMRemoteAuditLog( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmremlog' is checked. Each audit log record needs the lock held at the time of this
      // call, not only when the context was created.
      if (DataLockingManager.IsTableLocked( "dmremlog" ))
      {
        CRMRemoteAuditLog theRecord = new CRMRemoteAuditLog( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmremlog' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMRemoteTableRule record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMRemoteTableRule</returns>
    public virtual CRMRemoteTableRule GetNewCRMRemoteTableRule( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The name checked is 'dmrlaptop'. It does not follow the class name, so keep it in step
      // with the lock the caller takes rather than deriving it from CRMRemoteTableRule.
      if (DataLockingManager.IsTableLocked( "dmrlaptop" ))
      {
        CRMRemoteTableRule theRecord = new CRMRemoteTableRule( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmrlaptop' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoResourceScheduler record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoResourceScheduler</returns>
    public virtual ZaltatoResourceScheduler GetNewZaltatoResourceScheduler( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmrsset' is checked before the ZaltatoResourceScheduler is constructed.
      if (DataLockingManager.IsTableLocked( "dmrsset" ))
      {
        ZaltatoResourceScheduler theRecord = new ZaltatoResourceScheduler( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmrsset' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoSample record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoSample</returns>
    public virtual ZaltatoSample GetNewZaltatoSample( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsamp' is checked before the ZaltatoSample is constructed.
      if (DataLockingManager.IsTableLocked( "dmsamp" ))
      {
        ZaltatoSample theRecord = new ZaltatoSample( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsamp' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoSvcArea record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoSvcArea</returns>
    public virtual ZaltatoSvcArea GetNewZaltatoSvcArea( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsarea' is checked before the ZaltatoSvcArea is constructed.
      if (DataLockingManager.IsTableLocked( "dmsarea" ))
      {
        ZaltatoSvcArea theRecord = new ZaltatoSvcArea( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsarea' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoSummaryScheduler record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoSummaryScheduler</returns>
    public virtual ZaltatoSummaryScheduler GetNewZaltatoSummaryScheduler( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmschset' is checked before the ZaltatoSummaryScheduler is constructed.
      if (DataLockingManager.IsTableLocked( "dmschset" ))
      {
        ZaltatoSummaryScheduler theRecord = new ZaltatoSummaryScheduler( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmschset' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceContract record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceContract</returns>
    public virtual ZaltatoServiceContract GetNewZaltatoServiceContract( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The contract table 'dmserv' is checked on its own. Creating its items, periods, groups,
      // purchase orders or transactions also needs 'dmservitem', 'dmservper', 'dmsgroup',
      // 'dmsrvpo' or 'dmstrn' locked.
      if (DataLockingManager.IsTableLocked( "dmserv" ))
      {
        ZaltatoServiceContract theRecord = new ZaltatoServiceContract( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmserv' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceContractItem record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceContractItem</returns>
    public virtual ZaltatoServiceContractItem GetNewZaltatoServiceContractItem( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmservitem' is checked. A lock on 'dmserv' alone makes this method throw.
      if (DataLockingManager.IsTableLocked( "dmservitem" ))
      {
        ZaltatoServiceContractItem theRecord = new ZaltatoServiceContractItem( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmservitem' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServicePeriod record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServicePeriod</returns>
    public virtual ZaltatoServicePeriod GetNewZaltatoServicePeriod( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmservper' is checked before the ZaltatoServicePeriod is constructed.
      if (DataLockingManager.IsTableLocked( "dmservper" ))
      {
        ZaltatoServicePeriod theRecord = new ZaltatoServicePeriod( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmservper' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoContractType record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoContractType</returns>
    public virtual ZaltatoContractType GetNewZaltatoContractType( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmservtype' is checked before the ZaltatoContractType is constructed.
      if (DataLockingManager.IsTableLocked( "dmservtype" ))
      {
        ZaltatoContractType theRecord = new ZaltatoContractType( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmservtype' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMRemoteSessionContactId record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMRemoteSessionContactId</returns>
    public virtual CRMRemoteSessionContactId GetNewCRMRemoteSessionContactId( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsession' is checked before the CRMRemoteSessionContactId is constructed.
      if (DataLockingManager.IsTableLocked( "dmsession" ))
      {
        CRMRemoteSessionContactId theRecord = new CRMRemoteSessionContactId( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsession' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceContractGroup record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceContractGroup</returns>
    public virtual ZaltatoServiceContractGroup GetNewZaltatoServiceContractGroup( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsgroup' is checked before the ZaltatoServiceContractGroup is constructed.
      if (DataLockingManager.IsTableLocked( "dmsgroup" ))
      {
        ZaltatoServiceContractGroup theRecord = new ZaltatoServiceContractGroup( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsgroup' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceSkillGroup record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceSkillGroup</returns>
    public virtual ZaltatoServiceSkillGroup GetNewZaltatoServiceSkillGroup( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmskills' is checked before the ZaltatoServiceSkillGroup is constructed.
      if (DataLockingManager.IsTableLocked( "dmskills" ))
      {
        ZaltatoServiceSkillGroup theRecord = new ZaltatoServiceSkillGroup( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmskills' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoHelpdeskSlaProfile record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoHelpdeskSlaProfile</returns>
    public virtual ZaltatoHelpdeskSlaProfile GetNewZaltatoHelpdeskSlaProfile( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmslaprof' is checked before the ZaltatoHelpdeskSlaProfile is constructed.
      if (DataLockingManager.IsTableLocked( "dmslaprof" ))
      {
        ZaltatoHelpdeskSlaProfile theRecord = new ZaltatoHelpdeskSlaProfile( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmslaprof' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMGDPRSpecialCondition record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMGDPRSpecialCondition</returns>
    public virtual CRMGDPRSpecialCondition GetNewCRMGDPRSpecialCondition( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmspeccnd' is checked before the CRMGDPRSpecialCondition is constructed.
      if (DataLockingManager.IsTableLocked( "dmspeccnd" ))
      {
        CRMGDPRSpecialCondition theRecord = new CRMGDPRSpecialCondition( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmspeccnd' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMSalesProject record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMSalesProject</returns>
    public virtual CRMSalesProject GetNewCRMSalesProject( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsproj' is checked before the CRMSalesProject is constructed.
      if (DataLockingManager.IsTableLocked( "dmsproj" ))
      {
        CRMSalesProject theRecord = new CRMSalesProject( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsproj' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMSalesOppResultReason record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMSalesOppResultReason</returns>
    public virtual CRMSalesOppResultReason GetNewCRMSalesOppResultReason( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsreason' is checked before the CRMSalesOppResultReason is constructed.
      if (DataLockingManager.IsTableLocked( "dmsreason" ))
      {
        CRMSalesOppResultReason theRecord = new CRMSalesOppResultReason( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsreason' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceContractPo record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceContractPo</returns>
    public virtual ZaltatoServiceContractPo GetNewZaltatoServiceContractPo( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsrvpo' is checked before the ZaltatoServiceContractPo is constructed.
      if (DataLockingManager.IsTableLocked( "dmsrvpo" ))
      {
        ZaltatoServiceContractPo theRecord = new ZaltatoServiceContractPo( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsrvpo' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMSalesStage record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMSalesStage</returns>
    public virtual CRMSalesStage GetNewCRMSalesStage( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmsstage' is checked before the CRMSalesStage is constructed.
      if (DataLockingManager.IsTableLocked( "dmsstage" ))
      {
        CRMSalesStage theRecord = new CRMSalesStage( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmsstage' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceContractTran record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceContractTran</returns>
    public virtual ZaltatoServiceContractTran GetNewZaltatoServiceContractTran( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmstrn' is checked. Each transaction record needs this lock held when it is created.
      if (DataLockingManager.IsTableLocked( "dmstrn" ))
      {
        ZaltatoServiceContractTran theRecord = new ZaltatoServiceContractTran( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmstrn' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMSalesType record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMSalesType</returns>
    public virtual CRMSalesType GetNewCRMSalesType( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmstype' is checked before the CRMSalesType is constructed.
      if (DataLockingManager.IsTableLocked( "dmstype" ))
      {
        CRMSalesType theRecord = new CRMSalesType( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmstype' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceTeam record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceTeam</returns>
    public virtual ZaltatoServiceTeam GetNewZaltatoServiceTeam( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmteams' is checked before the ZaltatoServiceTeam is constructed.
      if (DataLockingManager.IsTableLocked( "dmteams" ))
      {
        ZaltatoServiceTeam theRecord = new ZaltatoServiceTeam( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmteams' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMMailMergeTemplate record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMMailMergeTemplate</returns>
    public virtual CRMMailMergeTemplate GetNewCRMMailMergeTemplate( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmtemplate' is checked before the CRMMailMergeTemplate is constructed.
      if (DataLockingManager.IsTableLocked( "dmtemplate" ))
      {
        CRMMailMergeTemplate theRecord = new CRMMailMergeTemplate( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmtemplate' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoServiceTransactionCode record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoServiceTransactionCode</returns>
    public virtual ZaltatoServiceTransactionCode GetNewZaltatoServiceTransactionCode( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmtran' is checked. It is a different table from 'dmstrn', so a lock on one does not
      // allow records for the other.
      if (DataLockingManager.IsTableLocked( "dmtran" ))
      {
        ZaltatoServiceTransactionCode theRecord = new ZaltatoServiceTransactionCode( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmtran' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new CRMUserPreference record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>CRMUserPreference</returns>
    public virtual CRMUserPreference GetNewCRMUserPreference( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmuserpref' is checked before the CRMUserPreference is constructed.
      if (DataLockingManager.IsTableLocked( "dmuserpref" ))
      {
        CRMUserPreference theRecord = new CRMUserPreference( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmuserpref' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new ZaltatoHelpdeskAccessory record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>ZaltatoHelpdeskAccessory</returns>
    public virtual ZaltatoHelpdeskAccessory GetNewZaltatoHelpdeskAccessory( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dmxsory' is checked before the ZaltatoHelpdeskAccessory is constructed.
      if (DataLockingManager.IsTableLocked( "dmxsory" ))
      {
        ZaltatoHelpdeskAccessory theRecord = new ZaltatoHelpdeskAccessory( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dmxsory' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPIndividual record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPIndividual</returns>
    public virtual POPIndividual GetNewPOPIndividual( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dname' is checked before the POPIndividual is constructed.
      if (DataLockingManager.IsTableLocked( "dname" ))
      {
        POPIndividual theRecord = new POPIndividual( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dname' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPUncommittedDocument record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPUncommittedDocument</returns>
    public virtual POPUncommittedDocument GetNewPOPUncommittedDocument( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dodoc' is checked before the POPUncommittedDocument is constructed.
      if (DataLockingManager.IsTableLocked( "dodoc" ))
      {
        POPUncommittedDocument theRecord = new POPUncommittedDocument( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dodoc' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPPurchaseOrder record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPPurchaseOrder</returns>
    public virtual POPPurchaseOrder GetNewPOPPurchaseOrder( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The order header table 'dohead' is checked on its own. Lines for the order need 'doline'
      // locked as well.
      if (DataLockingManager.IsTableLocked( "dohead" ))
      {
        POPPurchaseOrder theRecord = new POPPurchaseOrder( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dohead' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPOrderLine record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPOrderLine</returns>
    public virtual POPOrderLine GetNewPOPOrderLine( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'doline' is checked. A lock on 'dohead' alone makes this method throw.
      if (DataLockingManager.IsTableLocked( "doline" ))
      {
        POPOrderLine theRecord = new POPOrderLine( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'doline' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPParameter record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPParameter</returns>
    public virtual POPParameter GetNewPOPParameter( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dparm' is checked before the POPParameter is constructed.
      if (DataLockingManager.IsTableLocked( "dparm" ))
      {
        POPParameter theRecord = new POPParameter( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dparm' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPRequisitionHeader record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPRequisitionHeader</returns>
    public virtual POPRequisitionHeader GetNewPOPRequisitionHeader( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The requisition header table 'drhead' is checked on its own. Lines need 'drline' locked
      // separately.
      if (DataLockingManager.IsTableLocked( "drhead" ))
      {
        POPRequisitionHeader theRecord = new POPRequisitionHeader( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'drhead' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPRequisitionLine record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPRequisitionLine</returns>
    public virtual POPRequisitionLine GetNewPOPRequisitionLine( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'drline' is checked before the POPRequisitionLine is constructed.
      if (DataLockingManager.IsTableLocked( "drline" ))
      {
        POPRequisitionLine theRecord = new POPRequisitionLine( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'drline' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new POPSupplierProduct record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>POPSupplierProduct</returns>
    public virtual POPSupplierProduct GetNewPOPSupplierProduct( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'dsprod' is checked before the POPSupplierProduct is constructed.
      if (DataLockingManager.IsTableLocked( "dsprod" ))
      {
        POPSupplierProduct theRecord = new POPSupplierProduct( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'dsprod' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new FixedAssetsAsset record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>FixedAssetsAsset</returns>
    public virtual FixedAssetsAsset GetNewFixedAssetsAsset( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // The asset table 'fasset' is checked on its own. A FixedAssetsAssetDetail needs 'fassex'
      // locked as well.
      if (DataLockingManager.IsTableLocked( "fasset" ))
      {
        FixedAssetsAsset theRecord = new FixedAssetsAsset( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'fasset' since no table lock has been placed on the table." );
      }
    }


    /// <summary>
    /// Create a new FixedAssetsAssetDetail record attached to this database context.
    /// </summary>
    /// <param name="initialiseRecordId">Set to true to auto-generate a unique record ID.</param>
    /// <returns>FixedAssetsAssetDetail</returns>
    public virtual FixedAssetsAssetDetail GetNewFixedAssetsAssetDetail( bool initialiseRecordId = false, bool initialiseValues = true )
    {
      // Only 'fassex' is checked. A lock on 'fasset' does not cover detail records.
      if (DataLockingManager.IsTableLocked( "fassex" ))
      {
        FixedAssetsAssetDetail theRecord = new FixedAssetsAssetDetail( this, initialiseValues, initialiseRecordId );
        return theRecord;
      }
      else
      {
        throw new Exception( "Unable to create a new record for 'fassex' since no table lock has been placed on the table." );
      }
    }


  }
}
