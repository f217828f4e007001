/*
 * Hands out new record objects for a run of company tables, with one factory method per table and
 * each one gated on a lock for its table. Every method calls DataLockingManager.IsTableLocked with
 * its own table name. When that returns true, it constructs the record type, passing this context
 * and the two flags. When it returns false, it throws a plain System.Exception that names the
 * table, and nothing is constructed. Callers therefore need to place the lock before asking for a
 * record. The methods share only the context and the locking manager, and none of them calls
 * another.
 */
using System;
using System.Data.Common;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{

	public partial class CompanyDatabase : CoreContext
	{
        /// <summary>
        /// The signature takes initialiseRecordId first and initialiseValues second, but the
        /// constructor takes them in the opposite order. A call with no arguments therefore reaches
        /// the constructor as (this, true, false). Because the method is virtual, a subclass can
        /// override it and change or drop the lock check.
        /// </summary>
        public virtual StockView GetNewStockView(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The lock is looked up by this string literal, so it must match the name under which
            // the caller locked the table. The same literal appears in the exception message
            // below.
            if (DataLockingManager.IsTableLocked("cview"))
            {
                // Keep the constructor arguments in this order when editing: context, then
                // initialiseValues, then initialiseRecordId. Swapping the last two would silently
                // exchange the meaning of the caller's flags, because both are bool.
                StockView view = new StockView(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // The thrown type is the base Exception, so callers cannot catch a narrower type.
                // To single out this failure they must catch Exception and inspect the message,
                // which names the table in quotes.
                throw new Exception("Unable to create a new record for 'cview' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Called with initialiseRecordId true and initialiseValues false, this method passes
        /// (this, false, true) to the constructor. That only happens once 'cware' is locked.
        /// </summary>
        public virtual StockWarehouse GetNewStockWarehouse(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The method checks the lock only at the moment of creation. It neither takes nor
            // releases the lock, so managing the lock's lifetime stays with the caller.
            if (DataLockingManager.IsTableLocked("cware"))
            {
                // The local is returned as is. The method does nothing further to the new object
                // after construction.
                StockWarehouse view = new StockWarehouse(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // Failing here leaves no partly built record behind, because construction comes
                // after the check.
                throw new Exception("Unable to create a new record for 'cware' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The default values of optional parameters are compiled into each call site. Changing
        /// either default therefore only reaches callers once they are recompiled.
        /// </summary>
        public virtual GatewayCategory GetNewGatewayCategory(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The record type and the locked table name do not share a stem, so search by 'cwcat'
            // rather than by type name when tracing the lock.
            if (DataLockingManager.IsTableLocked("cwcat"))
            {
                // The context passed as this is the same object whose locking manager approved the
                // call.
                GatewayCategory view = new GatewayCategory(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // The message text is identical in form across these methods and differs only by
                // table name. Anything that matches on it must account for that.
                throw new Exception("Unable to create a new record for 'cwcat' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// An override of this virtual method replaces the check as well as the construction. A
        /// subclass that still wants the gate must repeat the IsTableLocked test or call the base.
        /// </summary>
        public virtual POPAuthority GetNewPOPAuthority(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The lock is looked up for 'dauth' only. A lock on any other table, even a related
            // one, does not open this path.
            if (DataLockingManager.IsTableLocked("dauth"))
            {
                // The flags reach the constructor in values-then-id order. For example, the call
                // (true) becomes (this, true, true), and the call (false, false) becomes (this,
                // false, false).
                POPAuthority view = new POPAuthority(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // The exception is thrown before any record exists, so a caller can retry after
                // locking 'ddept'-style tables without cleaning anything up.
                throw new Exception("Unable to create a new record for 'dauth' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This follows the same lock-then-construct pattern as the other methods. Only the table
        /// literal and the returned type change.
        /// </summary>
        public virtual POPPurchasingDepartment GetNewPOPPurchasingDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The check goes through the context's DataLockingManager member, so the answer
            // depends on that member's state at the moment of the call.
            if (DataLockingManager.IsTableLocked("ddept"))
            {
                POPPurchasingDepartment view = new POPPurchasingDepartment(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // The message names 'ddept', which matches the literal tested above. Keep the two
                // in step when renaming.
                throw new Exception("Unable to create a new record for 'ddept' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// With the default arguments the constructor receives initialiseValues true and
        /// initialiseRecordId false.
        /// </summary>
        public virtual CRMContactActivity GetNewCRMContactActivity(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This method tests only the 'dmactcont' literal, so a lock on 'dmactiv' or 'dmcont'
            // does not satisfy it.
            if (DataLockingManager.IsTableLocked("dmactcont"))
            {
                CRMContactActivity view = new CRMContactActivity(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // Like the other throws here, this uses the message to identify the table. The
                // exception type carries no table field.
                throw new Exception("Unable to create a new record for 'dmactcont' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method has the same shape as its neighbours. Passing initialiseRecordId true yields
        /// (this, true, true) at the constructor when the defaults are otherwise left alone.
        /// </summary>
        public virtual CRMActivity GetNewCRMActivity(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // If the check returns false for 'dmactiv', control goes straight to the throw, and
            // the constructor is never reached.
            if (DataLockingManager.IsTableLocked("dmactiv"))
            {
                CRMActivity view = new CRMActivity(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmactiv' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method has no caching and no reuse. Each successful call builds a fresh object.
        /// </summary>
        public virtual CRMActivityResult GetNewCRMActivityResult(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The lock is looked up by name on each call, so unlocking 'dmactres' between two
            // calls makes the second call throw.
            if (DataLockingManager.IsTableLocked("dmactres"))
            {
                CRMActivityResult view = new CRMActivityResult(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmactres' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Optional arguments can be passed by name, which avoids confusion with the constructor's
        /// swapped order, for example initialiseValues: false.
        /// </summary>
        public virtual CRMActivityType GetNewCRMActivityType(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // A lock on 'dmactiv' does not stand in for 'dmacttype'. Each literal is checked on
            // its own.
            if (DataLockingManager.IsTableLocked("dmacttype"))
            {
                CRMActivityType view = new CRMActivityType(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmacttype' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This follows the same gate as the rest. The table literal is 'dmaddr'.
        /// </summary>
        public virtual CRMContactAddress GetNewCRMContactAddress(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // When 'dmaddr' is unlocked, the method fails rather than returning null, so callers
            // need not null-check the result.
            if (DataLockingManager.IsTableLocked("dmaddr"))
            {
                CRMContactAddress view = new CRMContactAddress(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmaddr' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZALTATOHelpdeskAccessoryLink for table 'dmcallxs', only while 'dmcallxs' is
        /// locked.
        /// </summary>
        public virtual ZALTATOHelpdeskAccessoryLink GetNewZALTATOHelpdeskAccessoryLink(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // As elsewhere, this tests the exact literal 'dmcallxs' and nothing derived from it.
            if (DataLockingManager.IsTableLocked("dmcallxs"))
            {
                ZALTATOHelpdeskAccessoryLink view = new ZALTATOHelpdeskAccessoryLink(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcallxs' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZALTATOServiceContractBalance for table 'dmcbal', only while 'dmcbal' is
        /// locked.
        /// </summary>
        public virtual ZALTATOServiceContractBalance GetNewZALTATOServiceContractBalance(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Only this literal governs the gate. The type name plays no part in the lookup.
            if (DataLockingManager.IsTableLocked("dmcbal"))
            {
                ZALTATOServiceContractBalance view = new ZALTATOServiceContractBalance(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcbal' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method returns the record only after a positive lock check on 'dmchanges'.
        /// </summary>
        public virtual CRMRemoteTableChange GetNewCRMRemoteTableChange(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // 'dmchanges' and 'dmchglog' are separate literals, so each needs its own lock for its
            // own factory.
            if (DataLockingManager.IsTableLocked("dmchanges"))
            {
                CRMRemoteTableChange view = new CRMRemoteTableChange(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmchanges' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Defaults of false for the record id and true for the values mean a plain call yields an
        /// object built with values initialised and the record id not initialised by request.
        /// </summary>
        public virtual CRMRemoteContactChange GetNewCRMRemoteContactChange(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The lock is looked up on 'dmchglog' only.
            if (DataLockingManager.IsTableLocked("dmchglog"))
            {
                CRMRemoteContactChange view = new CRMRemoteContactChange(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmchglog' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZALTATOCompetitiveProduct for table 'dmcmpet', only while 'dmcmpet' is
        /// locked.
        /// </summary>
        public virtual ZALTATOCompetitiveProduct GetNewZALTATOCompetitiveProduct(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Construction is reached only on the true branch, so a subclass override that
            // reorders the steps changes this guarantee.
            if (DataLockingManager.IsTableLocked("dmcmpet"))
            {
                ZALTATOCompetitiveProduct view = new ZALTATOCompetitiveProduct(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcmpet' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZALTATOStockField for table 'dmcname', only while 'dmcname' is locked.
        /// </summary>
        public virtual ZALTATOStockField GetNewZALTATOStockField(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The literal here is 'dmcname'. Note that 'cname'-style stems elsewhere are distinct
            // tables.
            if (DataLockingManager.IsTableLocked("dmcname"))
            {
                ZALTATOStockField view = new ZALTATOStockField(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcname' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This follows the same pattern. The table is 'dmcomp', which is distinct from 'dmcont'
        /// below.
        /// </summary>
        public virtual CRMCompany GetNewCRMCompany(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Locking 'dmcont' does not satisfy this check, and neither does locking this table's
            // related tables.
            if (DataLockingManager.IsTableLocked("dmcomp"))
            {
                CRMCompany view = new CRMCompany(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcomp' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// With arguments (false, true) the constructor receives (this, true, false), which is the
        /// same as the default call.
        /// </summary>
        public virtual CRMContact GetNewCRMContact(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The lock is checked under 'dmcont'. Child tables such as 'dmcontfld' and 'dmcontgrp'
            // are checked under their own names.
            if (DataLockingManager.IsTableLocked("dmcont"))
            {
                CRMContact view = new CRMContact(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcont' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This factory is gated on 'dmcontfld' and nothing else.
        /// </summary>
        public virtual CRMUserDefinedField GetNewCRMUserDefinedField(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmcontfld"))
            {
                CRMUserDefinedField view = new CRMUserDefinedField(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcontfld' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This factory is gated on 'dmcontgrp'. A lock on 'dmgroup' does not count here.
        /// </summary>
        public virtual CRMContactGroupLink GetNewCRMContactGroupLink(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmcontgrp"))
            {
                CRMContactGroupLink view = new CRMContactGroupLink(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcontgrp' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This factory is gated on 'dmcontprps'.
        /// </summary>
        public virtual CRMContactProcessingPurpose GetNewCRMContactProcessingPurpose(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmcontprps"))
            {
                CRMContactProcessingPurpose view = new CRMContactProcessingPurpose(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcontprps' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method has the same structure as the others. The table literal 'dmcrmconf' shares no
        /// stem with the returned type.
        /// </summary>
        public virtual CRMOption GetNewCRMOption(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmcrmconf"))
            {
                CRMOption view = new CRMOption(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcrmconf' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The table literal 'dmcview' differs from 'cview' at the top of the file. Each is locked
        /// and checked separately.
        /// </summary>
        public virtual CRMContactView GetNewCRMContactView(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmcview"))
            {
                CRMContactView view = new CRMContactView(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmcview' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmdept', which is distinct from 'ddept' checked earlier.
        /// </summary>
        public virtual CRMDepartment GetNewCRMDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmdept"))
            {
                CRMDepartment view = new CRMDepartment(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmdept' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZALTATOWorksheetDocket for table 'dmdocket', only while 'dmdocket' is locked.
        /// </summary>
        public virtual ZALTATOWorksheetDocket GetNewZALTATOWorksheetDocket(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Only 'dmdocket' is tested here.
            if (DataLockingManager.IsTableLocked("dmdocket"))
            {
                ZALTATOWorksheetDocket view = new ZALTATOWorksheetDocket(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmdocket' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoServiceArea for table 'dmengarea', only while 'dmengarea' is locked.
        /// </summary>
        public virtual ZaltatoServiceArea GetNewZaltatoServiceArea(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Only 'dmengarea' is tested here. The related 'dmengskill' and 'dmengteam' have their
            // own checks.
            if (DataLockingManager.IsTableLocked("dmengarea"))
            {
                ZaltatoServiceArea view = new ZaltatoServiceArea(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmengarea' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoServEngSkill for table 'dmengskill', only while 'dmengskill' is
        /// locked.
        /// </summary>
        public virtual ZaltatoServEngSkill GetNewZaltatoServEngSkill(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmengskill'. A lock on 'dmeqskill' does not count.
            if (DataLockingManager.IsTableLocked("dmengskill"))
            {
                ZaltatoServEngSkill view = new ZaltatoServEngSkill(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmengskill' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoServiceTeamLink for table 'dmengteam', only while 'dmengteam' is
        /// locked.
        /// </summary>
        public virtual ZaltatoServiceTeamLink GetNewZaltatoServiceTeamLink(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmengteam'.
            if (DataLockingManager.IsTableLocked("dmengteam"))
            {
                ZaltatoServiceTeamLink view = new ZaltatoServiceTeamLink(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmengteam' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoServiceEquipmentSkill for table 'dmeqskill', only while 'dmeqskill' is
        /// locked.
        /// </summary>
        public virtual ZaltatoServiceEquipmentSkill GetNewZaltatoServiceEquipmentSkill(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmeqskill'.
            if (DataLockingManager.IsTableLocked("dmeqskill"))
            {
                ZaltatoServiceEquipmentSkill view = new ZaltatoServiceEquipmentSkill(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmeqskill' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoEquipmentType for table 'dmeqtype', only while 'dmeqtype' is locked.
        /// </summary>
        public virtual ZaltatoEquipmentType GetNewZaltatoEquipmentType(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmeqtype'.
            if (DataLockingManager.IsTableLocked("dmeqtype"))
            {
                ZaltatoEquipmentType view = new ZaltatoEquipmentType(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmeqtype' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoEquipmentRegister for table 'dmereg', only while 'dmereg' is locked.
        /// </summary>
        public virtual ZaltatoEquipmentRegister GetNewZaltatoEquipmentRegister(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmereg'.
            if (DataLockingManager.IsTableLocked("dmereg"))
            {
                ZaltatoEquipmentRegister view = new ZaltatoEquipmentRegister(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmereg' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoEquipmentComponent for table 'dmestruc', only while 'dmestruc' is
        /// locked.
        /// </summary>
        public virtual ZaltatoEquipmentComponent GetNewZaltatoEquipmentComponent(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmestruc'.
            if (DataLockingManager.IsTableLocked("dmestruc"))
            {
                ZaltatoEquipmentComponent view = new ZaltatoEquipmentComponent(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmestruc' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoHelpdeskFaultCode for table 'dmfaults', only while 'dmfaults' is
        /// locked.
        /// </summary>
        public virtual ZaltatoHelpdeskFaultCode GetNewZaltatoHelpdeskFaultCode(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // This check passes only for 'dmfaults'.
            if (DataLockingManager.IsTableLocked("dmfaults"))
            {
                ZaltatoHelpdeskFaultCode view = new ZaltatoHelpdeskFaultCode(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmfaults' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmgroup'. This is separate from the 'dmcontgrp' gate above.
        /// </summary>
        public virtual CRMGroup GetNewCRMGroup(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmgroup"))
            {
                CRMGroup view = new CRMGroup(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmgroup' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The header factory checks 'dmhead'. Building the matching line record through the method
        /// for 'dmline' needs that table locked as well.
        /// </summary>
        public virtual POPModelOrderHeader GetNewPOPModelOrderHeader(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // A lock on 'dmline' does not satisfy this header check.
            if (DataLockingManager.IsTableLocked("dmhead"))
            {
                POPModelOrderHeader view = new POPModelOrderHeader(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmhead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoHelpdeskCall for table 'dmhelp', only while 'dmhelp' is locked.
        /// </summary>
        public virtual ZaltatoHelpdeskCall GetNewZaltatoHelpdeskCall(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Only 'dmhelp' is tested here.
            if (DataLockingManager.IsTableLocked("dmhelp"))
            {
                ZaltatoHelpdeskCall view = new ZaltatoHelpdeskCall(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmhelp' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoHelpdeskEquipmentLink for table 'dmhelpeq'. A lock on 'dmhelp' alone
        /// does not satisfy this check.
        /// </summary>
        public virtual ZaltatoHelpdeskEquipmentLink GetNewZaltatoHelpdeskEquipmentLink(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // As the summary says, the literal is 'dmhelpeq', matched exactly.
            if (DataLockingManager.IsTableLocked("dmhelpeq"))
            {
                ZaltatoHelpdeskEquipmentLink view = new ZaltatoHelpdeskEquipmentLink(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmhelpeq' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The table literal 'dmhewpr' shares no stem with the returned type.
        /// </summary>
        public virtual CRMContactWorkingPattern GetNewCRMContactWorkingPattern(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmhewpr"))
            {
                CRMContactWorkingPattern view = new CRMContactWorkingPattern(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmhewpr' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method has the same gate and construction as the rest. The table is 'dmhighkeys'.
        /// </summary>
        public virtual CRMRemoteHighKeyValue GetNewCRMRemoteHighKeyValue(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmhighkeys"))
            {
                CRMRemoteHighKeyValue view = new CRMRemoteHighKeyValue(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmhighkeys' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmid' only.
        /// </summary>
        public virtual CRMNextID GetNewCRMNextID(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmid"))
            {
                CRMNextID view = new CRMNextID(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmid' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoImporterLock for table 'dmimplock'. As with every other table here,
        /// the 'dmimplock' table itself must already be locked.
        /// </summary>
        public virtual ZaltatoImporterLock GetNewZaltatoImporterLock(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The check runs against 'dmimplock' like any other table literal here.
            if (DataLockingManager.IsTableLocked("dmimplock"))
            {
                ZaltatoImporterLock view = new ZaltatoImporterLock(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmimplock' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmindcat'.
        /// </summary>
        public virtual CRMIndustryCategory GetNewCRMIndustryCategory(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmindcat"))
            {
                CRMIndustryCategory view = new CRMIndustryCategory(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmindcat' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoHelpdeskJobType for table 'dminvcod'. The table name does not follow
        /// the type name, so check 'dminvcod' when changing the lock.
        /// </summary>
        public virtual ZaltatoHelpdeskJobType GetNewZaltatoHelpdeskJobType(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The method is gated on 'dminvcod'.
            if (DataLockingManager.IsTableLocked("dminvcod"))
            {
                ZaltatoHelpdeskJobType view = new ZaltatoHelpdeskJobType(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dminvcod' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmjobt'.
        /// </summary>
        public virtual CRMJobTitle GetNewCRMJobTitle(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmjobt"))
            {
                CRMJobTitle view = new CRMJobTitle(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmjobt' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmkeymap'.
        /// </summary>
        public virtual CRMRemotePrimaryKeyMapping GetNewCRMRemotePrimaryKeyMapping(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmkeymap"))
            {
                CRMRemotePrimaryKeyMapping view = new CRMRemotePrimaryKeyMapping(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmkeymap' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Returns a new ZaltatoKnowledgeBase for table 'dmknowl', only while 'dmknowl' is locked.
        /// </summary>
        public virtual ZaltatoKnowledgeBase GetNewZaltatoKnowledgeBase(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // The method is gated on 'dmknowl'.
            if (DataLockingManager.IsTableLocked("dmknowl"))
            {
                ZaltatoKnowledgeBase view = new ZaltatoKnowledgeBase(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmknowl' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The method is gated on 'dmlaptopcf'.
        /// </summary>
        public virtual CRMRemoteLaptopOption GetNewCRMRemoteLaptopOption(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            if (DataLockingManager.IsTableLocked("dmlaptopcf"))
            {
                CRMRemoteLaptopOption view = new CRMRemoteLaptopOption(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'dmlaptopcf' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This is the line counterpart of the header factory above. With default arguments, once
        /// 'dmline' is locked, it returns a record built as (this, true, false).
        /// </summary>
        public virtual POPModelOrderLine GetNewPOPModelOrderLine(bool initialiseRecordId = false, bool initialiseValues = true)
	    {
            // Only a lock on 'dmline' lets this through. A header lock on 'dmhead' does not.
            if (DataLockingManager.IsTableLocked("dmline"))
            {
                POPModelOrderLine view = new POPModelOrderLine(this, initialiseValues, initialiseRecordId);
                return view;
            }
            else
            {
                // The failure path matches the rest of the file: a base Exception naming 'dmline',
                // with no record created.
                throw new Exception("Unable to create a new record for 'dmline' since no table lock has been placed on the table.");
            }
        }
    } 
} /* end namespace */
