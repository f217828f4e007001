/*
 * Exposes the data-dictionary databases, user roles and role table permissions through
 * IDataDictionaryAssistant, and is registered with MEF as that interface. Each property builds its
 * value on first read, caches it in a backing field and returns the same instance afterwards. The
 * two databases are reachable only through an IDataDictionaryAssistant reference. The role map and
 * the permission list are handed out as read-only wrappers.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant
{
    [Export(typeof(IDataDictionaryAssistant))]
    public partial class DataDictionaryAssistant : IDataDictionaryAssistant
    {
        /// <summary>
        /// Null until CompanyDatabase is first read, then reused for every later read.
        /// </summary>
        IDataDictionaryDatabase _companyDatabase;
        /// <summary>
        /// Implemented explicitly, so callers must hold an IDataDictionaryAssistant reference to
        /// reach it.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryAssistant.CompanyDatabase
        { get { if (_companyDatabase == null) _companyDatabase = new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.CompanyDatabaseModel(); return _companyDatabase; } }

        /// <summary>
        /// Filled lazily by SystemDatabase, in the same way as _companyDatabase.
        /// </summary>
        IDataDictionaryDatabase _systemDatabase;
        IDataDictionaryDatabase IDataDictionaryAssistant.SystemDatabase
        { get { if (_systemDatabase == null) _systemDatabase = new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.SystemDatabaseModel(); return _systemDatabase; } }

        /// <summary>
        /// Null means the role map has not been built yet; once set, it is never rebuilt.
        /// </summary>
        ReadOnlyDictionary<string, IDataDictionaryUserRole> _userRoles;
        public ReadOnlyDictionary<string, IDataDictionaryUserRole> UserRoles
        {
            get
            {
                if (_userRoles == null)
                {
                    // The default string comparer is ordinal and case-sensitive, so a lookup of
                    // "guest" will not find the "Guest" role.
                    Dictionary<string, IDataDictionaryUserRole> userRoles = new Dictionary<string, IDataDictionaryUserRole>();
                    // Add throws ArgumentException on a repeated key, so each of the sixteen roles
                    // needs a distinct name or the first read of UserRoles fails.
                    userRoles.Add("BOMProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.BOMProcessorUserRoleModel());
                    userRoles.Add("CashbookProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.CashbookProcessorUserRoleModel());
                    userRoles.Add("CRMProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.CRMProcessorUserRoleModel());
                    userRoles.Add("FixedAssetsProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.FixedAssetsProcessorUserRoleModel());
                    userRoles.Add("Guest", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.GuestUserRoleModel());
                    userRoles.Add("InvoicingSOPProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.InvoicingSOPProcessorUserRoleModel());
                    userRoles.Add("JobCostingProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.JobCostingProcessorUserRoleModel());
                    userRoles.Add("NominalProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.NominalProcessorUserRoleModel());
                    userRoles.Add("PayrollProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.PayrollProcessorUserRoleModel());
                    userRoles.Add("PersonnelProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.PersonnelProcessorUserRoleModel());
                    userRoles.Add("POPProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.POPProcessorUserRoleModel());
                    userRoles.Add("PurchaseProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.PurchaseProcessorUserRoleModel());
                    userRoles.Add("SalesProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.SalesProcessorUserRoleModel());
                    userRoles.Add("StockProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.StockProcessorUserRoleModel());
                    userRoles.Add("SystemAdmin", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.SystemAdminUserRoleModel());
                    userRoles.Add("SystemProcessor", new Pegasus.Opera3SE.Data.DataDictionaryAssistant.UserRoles.SystemProcessorUserRoleModel());

                    // The wrapper stops callers from adding or removing roles, and only this
                    // wrapper keeps a reference to the inner dictionary.
                    _userRoles = new ReadOnlyDictionary<string, IDataDictionaryUserRole>(userRoles);
                }
                return _userRoles;
            }
        }

        /// <summary>
        /// Null until the first read of UserRoleTablePermissions, which then caches the wrapped
        /// list here.
        /// </summary>
        IReadOnlyList<IDataDictionaryUserRoleTablePermission> _userRoleTablePermissions;
        public IReadOnlyList<IDataDictionaryUserRoleTablePermission> UserRoleTablePermissions
        {
            get
            {
                if (_userRoleTablePermissions == null)
                {
                    // GetUserRoleTablePermissions runs only on this first read, and later reads
                    // reuse the cached wrapper.
                    List<IDataDictionaryUserRoleTablePermission> userRoleTablePermissions = GetUserRoleTablePermissions();
                    // AsReadOnly wraps the same list rather than copying it, so callers get a view
                    // they cannot modify.
                    _userRoleTablePermissions = userRoleTablePermissions.AsReadOnly();
                }
                return _userRoleTablePermissions;
            }
        }
    }
}
