/*
 * Configures how Entity Framework maps the company model's relationships to store columns while
 * the model is built. SetAllRelationships removes navigations that are resolved through code
 * fields, then declares the relationships keyed by an entity property, the optional one-to-one
 * links, and the navigation pairs that join the same two tables. It also registers
 * ForeignKeyColumnConvention, which Entity Framework runs later over the store model. That
 * convention renames the dependent key columns of each constrained association into the
 * "_fk_company_" form and leaves any column whose name starts with an underscore as it is.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : Core.CoreContext
    {
        /// <summary>
        /// Sets the relationships of the entity properties. This method is only called from the OnModelCreating override.
        /// A relationship is held in the child table by "_fk_company_[child]_[parent]_[name]_[parent key]" columns, as the
        /// virtual foreign key properties of the models show. Each parent and child pair below is the one the data
        /// dictionary's joins name; every other navigation pair is matched by Entity Framework's own conventions.
        /// </summary>
        private void SetAllRelationships(DbModelBuilder modelBuilder)
        {
            // Store model conventions run when the model is built, after every configuration call
            // below has been recorded. This one therefore also sees the key columns of the links
            // declared further down that have no foreign key property.
            modelBuilder.Conventions.Add(new ForeignKeyColumnConvention());

            // Links made through codes: their getters look the record up by its code fields and PreSave writes the
            // codes back, so Entity Framework does not load them.
            modelBuilder.Entity<BOMWorkOrder>().Ignore(e => e.StockPerWarehouse);
            // Removing any of these Ignore calls lets Entity Framework treat the navigation as a
            // relationship by convention. That adds a key column to the store model, which then
            // goes through ForeignKeyColumnConvention.
            modelBuilder.Entity<CostingCostCodeRate>().Ignore(e => e.CostingCostCode);
            // The reverse navigations of these two CRMCompany links are ignored as well, in the
            // PurchaseAccount and SalesAccount lines below. Both ends are ignored because a single
            // remaining navigation is still enough for Entity Framework to build a one-sided
            // association.
            modelBuilder.Entity<CRMCompany>().Ignore(e => e.SalesAccount);
            modelBuilder.Entity<CRMCompany>().Ignore(e => e.PurchaseAccounts);
            modelBuilder.Entity<CRMContactWorkingPattern>().Ignore(e => e.CRMContacts);
            modelBuilder.Entity<NominalAccount>().Ignore(e => e.NominalBudget);
            modelBuilder.Entity<NominalAccount>().Ignore(e => e.CostCentre);
            // This mirrors the NominalAccount.NominalBudget line above, so that neither end of the
            // pair is left for the conventions to map.
            modelBuilder.Entity<NominalBudget>().Ignore(e => e.NominalAccount);
            modelBuilder.Entity<NominalPreJournal>().Ignore(e => e.NominalAccount);
            modelBuilder.Entity<NominalSubType>().Ignore(e => e.NominalType);
            modelBuilder.Entity<PayrollEeMainArchive>().Ignore(e => e.PayrollEmployee);
            modelBuilder.Entity<PayrollGroupArchive>().Ignore(e => e.PayrollGroup);
            modelBuilder.Entity<PayrollPayPenSchPaymt>().Ignore(e => e.PayrollPayPensionScheme);
            modelBuilder.Entity<PurchaseAccount>().Ignore(e => e.CRMCompany);
            modelBuilder.Entity<PurchasePirLinesDetail>().Ignore(e => e.PurchasePirHeader);
            modelBuilder.Entity<PurchaseSupplierProfile>().Ignore(e => e.ProfileSupplierAccount);
            modelBuilder.Entity<PurchaseTermsProfile>().Ignore(e => e.TermsSupplierAccount);
            modelBuilder.Entity<SalesAccount>().Ignore(e => e.CRMCompany);
            modelBuilder.Entity<SalesCorrespHistory>().Ignore(e => e.SalesAccountsSl);
            modelBuilder.Entity<SalesCorrespHistory>().Ignore(e => e.PayrollEmployee);
            modelBuilder.Entity<SalesCustomerProfile>().Ignore(e => e.ProfileCustomerAccount);
            modelBuilder.Entity<SalesTermsProfile>().Ignore(e => e.TermsCustomerAccount);
            modelBuilder.Entity<SOPHeader>().Ignore(e => e.SalesAccount);
            modelBuilder.Entity<SOPHeader>().Ignore(e => e.CRMSalesProject);
            modelBuilder.Entity<StockBatchNumber>().Ignore(e => e.StockItem);
            modelBuilder.Entity<StockGRNLine>().Ignore(e => e.Grn);
            modelBuilder.Entity<StockHistoricalStock>().Ignore(e => e.StockPerWarehouse);
            modelBuilder.Entity<StockParameter>().Ignore(e => e.StocktakeProfile);
            // StockPerWarehouse is also ignored from StockHistoricalStock and StockTrackingOfItem,
            // so none of these code-looked-up links reaches the store model.
            modelBuilder.Entity<StockPerWarehouse>().Ignore(e => e.StockItem);
            modelBuilder.Entity<StockPerWarehouse>().Ignore(e => e.StockWarehouse);
            modelBuilder.Entity<StockPriceList>().Ignore(e => e.Currency);
            modelBuilder.Entity<StockRTVLine>().Ignore(e => e.Rtv);
            modelBuilder.Entity<StockSerialNumber>().Ignore(e => e.StockItem);
            // StockBatchNumber and StockSerialNumber are ignored on this side, while their own
            // StockTraceableItem navigations are mapped with foreign key properties further down.
            modelBuilder.Entity<StockTraceableItem>().Ignore(e => e.StockBatchNumber);
            modelBuilder.Entity<StockTraceableItem>().Ignore(e => e.StockSerialNumber);
            modelBuilder.Entity<StockTrackingOfItem>().Ignore(e => e.StockBatchNumber);
            modelBuilder.Entity<StockTrackingOfItem>().Ignore(e => e.StockSerialNumber);
            modelBuilder.Entity<StockTrackingOfItem>().Ignore(e => e.StockPerWarehouse);
            modelBuilder.Entity<StockTransaction>().Ignore(e => e.StockGRNLine);
            modelBuilder.Entity<SystemContact>().Ignore(e => e.PurchaseAccountsPl);
            modelBuilder.Entity<SystemContact>().Ignore(e => e.SalesAccountsSl);
            modelBuilder.Entity<SystemNote>().Ignore(e => e.PurchaseAccountsPl);
            modelBuilder.Entity<SystemNote>().Ignore(e => e.SalesAccountsSl);
            modelBuilder.Entity<SystemNote>().Ignore(e => e.NominalAccounts);
            modelBuilder.Entity<SystemVatTransaction>().Ignore(e => e.PurchaseAccounts);
            modelBuilder.Entity<SystemVatTransaction>().Ignore(e => e.SalesAccounts);

            // Links whose virtual foreign key holds the parent's id.
            modelBuilder.Entity<CashbookTransactionsLine>().HasOptional(e => e.CashbookEntry).WithMany(p => p.CashbookTransactionsLines).HasForeignKey(e => e._VirtualForeignKeyForfkcompanyatranaentrycashbookentryid);
            // HasForeignKey makes the named property the association's dependent column. Those
            // property names begin with an underscore, so ForeignKeyColumnConvention skips their
            // columns and does not rename them.
            modelBuilder.Entity<CostingBatchDetail>().HasOptional(e => e.CostingJobDetail).WithMany(p => p.CostingBatchDetails).HasForeignKey(e => e._VirtualForeignKeyForfkcompanyjblinejclinecostingjobdetailid);
            // WithMany() with no argument declares a link with no inverse navigation.
            // SalesCorrespHistory.PayrollHistory is mapped separately further down with its own
            // key, so the two directions stay as two independent associations.
            modelBuilder.Entity<PayrollHistory>().HasOptional(e => e.SalesCorrespHistory).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanywhistzpubhistsalescorresphistoryid);
            modelBuilder.Entity<PayrollP60History>().HasOptional(e => e.SalesCorrespHistory).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanywebp60zpubhistsalescorresphistoryid);
            modelBuilder.Entity<POPOrderLine>().HasOptional(e => e.PurchasePirLinesDetail).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanydolineplinepurchasepirlinesdetailid);
            // Two links to the supplier profile come from each purchase account. One is found by
            // account code and has no inverse collection. The other is found by profile code and
            // is paired with ProfileSupplierAccounts. Each link has its own key property, so
            // Entity Framework cannot merge them.
            modelBuilder.Entity<PurchaseAccount>().HasOptional(e => e.SupplierProfileByAccountCode).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyaccountcodeid);
            modelBuilder.Entity<PurchaseAccount>().HasOptional(e => e.SupplierTermsByAccountCode).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanypnameptermssuppliertermsbyaccountcodeid);
            modelBuilder.Entity<PurchaseAccount>().HasOptional(e => e.PurchaseLookup).WithMany(p => p.PurchaseAccountsPls).HasForeignKey(e => e._VirtualForeignKeyForfkcompanypnameplookpurchaselookupid);
            modelBuilder.Entity<PurchaseAccount>().HasOptional(e => e.SupplierProfileByProfileCode).WithMany(p => p.ProfileSupplierAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyprofilecodeid);
            modelBuilder.Entity<PurchaseAccount>().HasOptional(e => e.SupplierTermsByTermCode).WithMany(p => p.TermSupplierAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanypnameptermssuppliertermsbytermcodeid);
            modelBuilder.Entity<PurchasePirHeader>().HasOptional(e => e.PurchaseLookup).WithMany(p => p.PurchasePirHeaders).HasForeignKey(e => e._VirtualForeignKeyForfkcompanypheadplookpurchaselookupid);
            modelBuilder.Entity<PurchasePirLinesDetail>().HasOptional(e => e.POPOrderLine).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanyplinedolinepoporderlineid);
            modelBuilder.Entity<PurchasePirMatchTable>().HasOptional(e => e.POPOrderLine).WithMany(p => p.PurchasePirMatchTables).HasForeignKey(e => e._VirtualForeignKeyForfkcompanypmatchdolinepoporderlineid);
            // This is the same split as on the purchase side: the account-code links to profile
            // and terms have no inverse, while the profile-code and terms-code links below are
            // paired with collections.
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerProfileByAccountCode).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyaccountcodeid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerTermsByAccountCode).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnamestermscustomertermsbyaccountcodeid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CreditManagementGroup).WithMany(p => p.CreditManagementCustomers).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnameslookcreditmanagementgroupid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerRegion).WithMany(p => p.RegionCustomerAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnameslookcustomerregionid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerTerritory).WithMany(p => p.TerritoryCustomerAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnameslookcustomerterritoryid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerProfileByProfileCode).WithMany(p => p.ProfileCustomerAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyprofilecodeid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerTermsByTermsCode).WithMany(p => p.TermsCustomerAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnamestermscustomertermsbytermscodeid);
            modelBuilder.Entity<SalesAccount>().HasOptional(e => e.CustomerType).WithMany(p => p.TypeCustomerAccounts).HasForeignKey(e => e._VirtualForeignKeyForfkcompanysnameslookcustomertypeid);
            modelBuilder.Entity<SalesCorrespHistory>().HasOptional(e => e.PayrollHistory).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanyzpubhistwhistpayrollhistoryid);
            modelBuilder.Entity<SalesCorrespHistory>().HasOptional(e => e.PayrollP60History).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanyzpubhistwebp60payrollp60historyid);
            modelBuilder.Entity<SalesCreditManagementDiaryAction>().HasOptional(e => e.SystemContact).WithMany(p => p.SalesCreditManagementDiaryActions).HasForeignKey(e => e._VirtualForeignKeyForfkcompanyslcmactszcontactssystemcontactid);
            // The reverse StockTraceableItem.StockBatchNumber is ignored above, so only this
            // direction holds a key.
            modelBuilder.Entity<StockBatchNumber>().HasOptional(e => e.StockTraceableItem).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanycbatchctitemstocktraceableitemid);
            // StockTransaction.StockGRNLine is ignored above, so this is the only stored link
            // between the two records.
            modelBuilder.Entity<StockGRNLine>().HasOptional(e => e.StockTransaction).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanycglinectranstocktransactionid);
            modelBuilder.Entity<StockGRNLinesMatched>().HasOptional(e => e.POPOrderLine).WithMany(p => p.StockGRNLinesMatchedPOrds).HasForeignKey(e => e._VirtualForeignKeyForfkcompanycmatchdolinepoporderlineid);
            modelBuilder.Entity<StockNameExtra>().HasOptional(e => e.StockLandedCostType).WithMany(p => p.StockNameExtras).HasForeignKey(e => e._VirtualForeignKeyForfkcompanycnxtraclndctstocklandedcosttypeid);
            modelBuilder.Entity<StockSerialNumber>().HasOptional(e => e.StockTraceableItem).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanycsernoctitemstocktraceableitemid);
            modelBuilder.Entity<StockTakeProfile>().HasOptional(e => e.StockParameter).WithMany().HasForeignKey(e => e._VirtualForeignKeyForfkcompanyctakeprcparmstockparameterid);
            modelBuilder.Entity<StockTransactionExtra>().HasOptional(e => e.StockLandedCostType).WithMany(p => p.StockTransactionExtras).HasForeignKey(e => e._VirtualForeignKeyForfkcompanyctxtraclndctstocklandedcosttypeid);
            modelBuilder.Entity<StockTransactionExtra>().HasOptional(e => e.StockTransaction).WithMany(p => p.StockTransactionExtras).HasForeignKey(e => e._VirtualForeignKeyForfkcompanyctxtractranstocktransactionid);

            // One record extending another: the child table holds the key.
            modelBuilder.Entity<PayrollGroup>().HasOptional(e => e.PayrollControl).WithOptionalDependent(p => p.PayrollGroup);
            // With WithOptionalDependent, the entity being configured is the dependent and holds
            // the key column. No key property is named, so Entity Framework gives the column its
            // default name: navigation name, underscore, key property name.
            // ForeignKeyColumnConvention then rewrites that name into the "_fk_company_" form.
            modelBuilder.Entity<PayrollOption>().HasOptional(e => e.PayrollControl).WithOptionalDependent(p => p.PayrollOption);
            modelBuilder.Entity<NominalBank>().HasOptional(e => e.NominalAccountsNl).WithOptionalDependent(p => p.NominalBank);
            modelBuilder.Entity<PersonnelBenefit>().HasOptional(e => e.Employee).WithOptionalDependent(p => p.PersonnelBenefit);
            modelBuilder.Entity<PayrollEmployeeContact>().HasOptional(e => e.Employee).WithOptionalDependent(p => p.PayrollEmployeeContact);
            modelBuilder.Entity<PayrollEmpAutoEnrol>().HasOptional(e => e.Employee).WithOptionalDependent(p => p.PayrollEmpAutoEnrol);
            // Both ends of this one-to-one link are optional, so either record can exist without
            // the other.
            modelBuilder.Entity<PersonnelEmployee>().HasOptional(e => e.PayrollEmployee).WithOptionalDependent(p => p.Employee);
            modelBuilder.Entity<StockGRNLinesMatched>().HasOptional(e => e.StockGRNLine).WithOptionalDependent(p => p.StockGRNLinesMatched);

            // Two links between the same two tables.
            modelBuilder.Entity<BOMAssemblyComponent>().HasOptional(e => e.Assembly).WithMany(p => p.BOMAssembly);
            // When two reference and collection pairs join the same two types, conventions cannot
            // tell which collection answers which reference, so each pair is bound explicitly.
            // Each column name keeps its navigation name, so "Assembly" and "Component" end in
            // "_assembly_id" and "_component_id" and do not clash.
            modelBuilder.Entity<BOMAssemblyComponent>().HasOptional(e => e.Component).WithMany(p => p.BOMAssemblyComponents);
            modelBuilder.Entity<BOMWOrderLine>().HasOptional(e => e.StockItemAssembly).WithMany(p => p.BOMWOrderLines);
            modelBuilder.Entity<BOMWOrderLine>().HasOptional(e => e.StockItemComp).WithMany(p => p.BOMWOrderLinesComp);
            modelBuilder.Entity<SOPTransaction>().HasOptional(e => e.CostingJobDetail).WithMany(p => p.SOPTransactions);
            modelBuilder.Entity<SOPTransaction>().HasOptional(e => e.CostingJobDetailPurchaseJobLineId).WithMany(p => p.SOPTransactionsPurchaseJobLineId);
            modelBuilder.Entity<POPOrderLine>().HasOptional(e => e.POPRequisitionDocument).WithMany(p => p.POPOrderLinesRequisition);
            modelBuilder.Entity<POPOrderLine>().HasOptional(e => e.POPUncommittedDocument).WithMany(p => p.POPOrderLinesUncommitted);
            // PurchaseAccount and PurchaseAccountOriginalSupplier both point at PurchaseAccount.
            // They become two key columns ending in "_purchaseaccount_id" and
            // "_purchaseaccountoriginalsupplier_id".
            modelBuilder.Entity<POPOrderLine>().HasOptional(e => e.PurchaseAccount).WithMany(p => p.POPOrderLines);
            modelBuilder.Entity<POPOrderLine>().HasOptional(e => e.PurchaseAccountOriginalSupplier).WithMany(p => p.POPOrderLinesOriginalSupplier);
        }

        /// <summary>
        /// Names the key column of each relationship that has no foreign key property
        /// "_fk_company_[child table]_[parent table]_[navigation name]_id".
        /// </summary>
        private sealed class ForeignKeyColumnConvention : IStoreModelConvention<AssociationType>
        {
            /// <summary>
            /// Entity Framework calls this once for each association type in the store model, after
            /// the conceptual model has been mapped.
            /// </summary>
            public void Apply(AssociationType association, DbModel model)
            {
                // An association with no referential constraint has no dependent columns to
                // rename, so it is left as it is.
                var constraint = association.Constraint;
                if (constraint == null) return;
                var sets = model.StoreModel.Container.EntitySets;
                // ToRole is the dependent end that holds the key, and FromRole is the principal.
                // Single throws if no entity set, or more than one, has the role's entity type,
                // which stops model building.
                string childTable = sets.Single(s => s.ElementType == constraint.ToRole.GetEntityType()).Table;
                string parentTable = sets.Single(s => s.ElementType == constraint.FromRole.GetEntityType()).Table;
                // A key of several columns is walked column by column, and each column is renamed
                // independently.
                foreach (var column in constraint.ToProperties)
                {
                    // The text after the last underscore is the principal's key name. It is
                    // dropped and replaced by "id" below.
                    int cut = column.Name.LastIndexOf('_');
                    // The check on cut skips a name with no underscore (cut is -1) or one whose
                    // only underscore is at position 0.
                    if (column.Name.StartsWith("_") || cut <= 0) continue;
                    // For example, a column "Component_Id" gives cut 9 and prefix "component".
                    // With child table C and parent table P, that yields
                    // "_fk_company_C_P_component_id". A navigation name that contains underscores
                    // keeps all of them, because only the last segment is cut.
                    column.Name = "_fk_company_" + childTable + "_" + parentTable + "_" + column.Name.Substring(0, cut).ToLowerInvariant() + "_id";
                }
            }
        }
    }
}
