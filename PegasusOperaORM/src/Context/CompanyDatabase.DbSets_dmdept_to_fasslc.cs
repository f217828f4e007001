/*
 * Exposes a block of entity sets on the company database context: one Entity Framework DbSet per
 * model type, covering the CRM, Zaltato, POP and FixedAssets models. After each set comes an
 * object-typed alias. The alias is marked Obsolete with the error flag set, so any source that
 * still uses it fails to compile, and the compiler message names the property to use instead. The
 * aliases also carry NotMapped, which tells Entity Framework to leave them out of the model. The
 * pairs are ordered by alias name, from _dmdept to _fasslc. Inside the namespace, System is
 * aliased to global::System so the fully qualified attribute names resolve to the framework
 * namespace.
 */
using System;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    using System = global::System;
    public partial class CompanyDatabase : Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext
    {
        /// <summary>
        /// This is the first set in alias order. Callers read and change rows by querying this
        /// virtual DbSet, which a derived context or test double can override. The alias declared
        /// under it holds no data. It only turns old references into compile errors that point
        /// here.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMDepartment> CRMDepartments { get; set; }
        /// <summary>Use property 'CRMDepartments' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMDepartments' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmdept { get; set; }
        /// <summary>
        /// This set and its entity type spell the prefix in capitals as ZALTATO, unlike every other
        /// Zaltato set here. A case-sensitive search for the mixed-case prefix will miss it. The
        /// set name is the entity type name with s appended.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZALTATOWorksheetDocket> ZALTATOWorksheetDockets { get; set; }
        /// <summary>Use property 'ZALTATOWorksheetDockets' instead.</summary>
        [ObsoleteAttribute("Use property 'ZALTATOWorksheetDockets' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmdocket { get; set; }
        /// <summary>
        /// Take care not to mix this up with ZaltatoSvcAreas further down. They are separate entity
        /// types with separate aliases: _dmengarea belongs here and _dmsarea belongs there. If one
        /// alias points to the wrong property, callers are sent to the wrong set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceArea> ZaltatoServiceAreas { get; set; }
        /// <summary>Use property 'ZaltatoServiceAreas' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceAreas' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmengarea { get; set; }
        /// <summary>
        /// Placement follows the alias, not the property name. The alias _dmengskill sorts directly
        /// after _dmengarea, so ZaltatoServEngSkills sits right below ZaltatoServiceAreas even
        /// though the two property names share little. New pairs should be inserted at their
        /// alias's alphabetical position to keep this order.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServEngSkill> ZaltatoServEngSkills { get; set; }
        /// <summary>Use property 'ZaltatoServEngSkills' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServEngSkills' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmengskill { get; set; }
        /// <summary>
        /// ZaltatoServiceTeamLinks is a different entity type from ZaltatoServiceTeams further
        /// down. Its alias is _dmengteam, while that set's alias is _dmteams. Each obsolete message
        /// must keep pointing to its own set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceTeamLink> ZaltatoServiceTeamLinks { get; set; }
        /// <summary>Use property 'ZaltatoServiceTeamLinks' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceTeamLinks' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmengteam { get; set; }
        /// <summary>
        /// ZaltatoServiceEquipmentSkills and ZaltatoServEngSkills are separate entity types with
        /// separate sets and aliases. A query against one never returns rows of the other.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceEquipmentSkill> ZaltatoServiceEquipmentSkills { get; set; }
        /// <summary>Use property 'ZaltatoServiceEquipmentSkills' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceEquipmentSkills' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmeqskill { get; set; }
        /// <summary>
        /// Each alias is a settable object auto-property. Because the Obsolete attribute is raised
        /// as an error, source compiled against this class can call neither its getter nor its
        /// setter. Being typed object, it exposes no DbSet members even to code that reaches it
        /// some other way.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoEquipmentType> ZaltatoEquipmentTypes { get; set; }
        /// <summary>Use property 'ZaltatoEquipmentTypes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoEquipmentTypes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmeqtype { get; set; }
        /// <summary>
        /// Ordering example: _dmeqtype and _dmereg first differ at the character after _dme, where
        /// q sorts before r. That is why ZaltatoEquipmentTypes comes before
        /// ZaltatoEquipmentRegisters.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoEquipmentRegister> ZaltatoEquipmentRegisters { get; set; }
        /// <summary>Use property 'ZaltatoEquipmentRegisters' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoEquipmentRegisters' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmereg { get; set; }
        /// <summary>
        /// The alias _dmestruc shares no word with ZaltatoEquipmentComponents. Within this class,
        /// the obsolete message is the only thing that connects the old name to this set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoEquipmentComponent> ZaltatoEquipmentComponents { get; set; }
        /// <summary>Use property 'ZaltatoEquipmentComponents' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoEquipmentComponents' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmestruc { get; set; }
        /// <summary>
        /// The message strings are plain literals, not nameof expressions. Renaming a set with a
        /// refactoring tool therefore leaves its alias message naming the old property until the
        /// summary and the attribute text are edited by hand.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskFaultCode> ZaltatoHelpdeskFaultCodes { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskFaultCodes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskFaultCodes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmfaults { get; set; }
        /// <summary>
        /// CRMGroups, with alias _dmgroup, is distinct from ZaltatoServiceContractGroups, whose
        /// alias is _dmsgroup. The two aliases differ by one letter, so check which one a caller
        /// used before redirecting it.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMGroup> CRMGroups { get; set; }
        /// <summary>Use property 'CRMGroups' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMGroups' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmgroup { get; set; }
        /// <summary>
        /// The alias summary text and the attribute message say the same thing for a reason.
        /// Editors show the summary, while the compiler reports the attribute message, so both must
        /// name this property.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPModelOrderHeader> POPModelOrderHeaders { get; set; }
        /// <summary>Use property 'POPModelOrderHeaders' instead.</summary>
        [ObsoleteAttribute("Use property 'POPModelOrderHeaders' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmhead { get; set; }
        /// <summary>
        /// _dmhelp is a prefix of _dmhelpeq, and a string sorts before any longer string it begins.
        /// So ZaltatoHelpdeskCalls is placed before ZaltatoHelpdeskEquipmentLinks.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskCall> ZaltatoHelpdeskCalls { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskCalls' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskCalls' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmhelp { get; set; }
        /// <summary>
        /// This is a separate set from ZaltatoHelpdeskCalls above. Each entity type has its own
        /// DbSet and its own obsolete alias.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskEquipmentLink> ZaltatoHelpdeskEquipmentLinks { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskEquipmentLinks' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskEquipmentLinks' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmhelpeq { get; set; }
        /// <summary>
        /// Ordering example: _dmhewpr follows _dmhelpeq because, after _dmhe, w sorts after l.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMContactWorkingPattern> CRMContactWorkingPatterns { get; set; }
        /// <summary>Use property 'CRMContactWorkingPatterns' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMContactWorkingPatterns' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmhewpr { get; set; }
        /// <summary>
        /// CRMRemoteHighKeyValues is one of six CRMRemote sets in this class. The others are
        /// PrimaryKeyMappings, LaptopOptions, AuditLogs, TableRules and SessionContactIds. They are
        /// scattered through the file because their aliases sort apart, not because of their
        /// property names.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemoteHighKeyValue> CRMRemoteHighKeyValues { get; set; }
        /// <summary>Use property 'CRMRemoteHighKeyValues' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemoteHighKeyValues' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmhighkeys { get; set; }
        /// <summary>
        /// The set name keeps the capital ID of the entity type CRMNextID and adds a lower-case s.
        /// Callers must match that exact casing.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMNextID> CRMNextIDs { get; set; }
        /// <summary>Use property 'CRMNextIDs' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMNextIDs' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmid { get; set; }
        /// <summary>
        /// The set exposes ZaltatoImporterLock entities through the same query and change-tracking
        /// surface as every other DbSet in this class.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoImporterLock> ZaltatoImporterLocks { get; set; }
        /// <summary>Use property 'ZaltatoImporterLocks' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoImporterLocks' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmimplock { get; set; }
        /// <summary>
        /// When the entity name ends in y, the set name replaces it with ies: CRMIndustryCategory
        /// becomes CRMIndustryCategories. CRMCompanyCategories and FixedAssetsCategories below
        /// follow the same rule.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMIndustryCategory> CRMIndustryCategories { get; set; }
        /// <summary>Use property 'CRMIndustryCategories' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMIndustryCategories' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmindcat { get; set; }
        /// <summary>
        /// The alias here is _dminvcod, even though the new name refers to job types. Keep it
        /// exactly as it is, because code that still uses it needs this error message to find
        /// ZaltatoHelpdeskJobTypes.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskJobType> ZaltatoHelpdeskJobTypes { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskJobTypes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskJobTypes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dminvcod { get; set; }
        /// <summary>
        /// CRMJobTitles is a different set from ZaltatoHelpdeskJobTypes just above. Callers moved
        /// off _dmjobt belong here, not on the job types set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMJobTitle> CRMJobTitles { get; set; }
        /// <summary>Use property 'CRMJobTitles' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMJobTitles' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmjobt { get; set; }
        /// <summary>
        /// The alias _dmkeymap is the old name for this set. Compare CRMRemoteHighKeyValues, whose
        /// alias is _dmhighkeys. Both are CRMRemote sets but hold different entity types.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemotePrimaryKeyMapping> CRMRemotePrimaryKeyMappings { get; set; }
        /// <summary>Use property 'CRMRemotePrimaryKeyMappings' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemotePrimaryKeyMappings' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmkeymap { get; set; }
        /// <summary>
        /// The set exposes ZaltatoKnowledgeBase entities. Its only old name in this class is
        /// _dmknowl.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoKnowledgeBase> ZaltatoKnowledgeBases { get; set; }
        /// <summary>Use property 'ZaltatoKnowledgeBases' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoKnowledgeBases' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmknowl { get; set; }
        /// <summary>
        /// Do not confuse the alias _dmlaptopcf here with _dmrlaptop further down. Although both
        /// contain laptop, the latter redirects to CRMRemoteTableRules, not to
        /// CRMRemoteLaptopOptions.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemoteLaptopOption> CRMRemoteLaptopOptions { get; set; }
        /// <summary>Use property 'CRMRemoteLaptopOptions' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemoteLaptopOptions' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmlaptopcf { get; set; }
        /// <summary>
        /// POPModelOrderLines, with alias _dmline, is not POPOrderLines, whose alias is _doline.
        /// They are separate entity types with separate sets, despite the similar names.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPModelOrderLine> POPModelOrderLines { get; set; }
        /// <summary>Use property 'POPModelOrderLines' instead.</summary>
        [ObsoleteAttribute("Use property 'POPModelOrderLines' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmline { get; set; }
        /// <summary>
        /// ZaltatoEquipmentLocationGroups holds a different entity type from
        /// FixedAssetsAssetLocations near the end of the class. The two are not interchangeable in
        /// queries.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoEquipmentLocationGroup> ZaltatoEquipmentLocationGroups { get; set; }
        /// <summary>Use property 'ZaltatoEquipmentLocationGroups' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoEquipmentLocationGroups' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmlocgrp { get; set; }
        /// <summary>
        /// The set exposes CRMNote entities. The alias _dmnotes below is its only redirect.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMNote> CRMNotes { get; set; }
        /// <summary>Use property 'CRMNotes' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMNotes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmnotes { get; set; }
        /// <summary>
        /// The alias _dmothcat does not resemble CRMCompanyCategories. Anyone tracing an old
        /// reference must rely on the obsolete message to find this set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMCompanyCategory> CRMCompanyCategories { get; set; }
        /// <summary>Use property 'CRMCompanyCategories' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMCompanyCategories' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmothcat { get; set; }
        /// <summary>
        /// Like every set here, this one is a public virtual auto-property with a setter. Replacing
        /// it on a context instance changes what that instance's callers query.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMOpportunityView> CRMOpportunityViews { get; set; }
        /// <summary>Use property 'CRMOpportunityViews' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMOpportunityViews' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmoview { get; set; }
        /// <summary>
        /// ZaltatoServicePeriodLinks and ZaltatoServicePeriods are separate sets of separate entity
        /// types, with aliases _dmperitem and _dmservper.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServicePeriodLink> ZaltatoServicePeriodLinks { get; set; }
        /// <summary>Use property 'ZaltatoServicePeriodLinks' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServicePeriodLinks' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmperitem { get; set; }
        /// <summary>
        /// ZaltatoProjectPhases is distinct from the phase template header and detail sets that
        /// follow, and from CRMSalesProjects further down.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoProjectPhase> ZaltatoProjectPhases { get; set; }
        /// <summary>Use property 'ZaltatoProjectPhases' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoProjectPhases' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmphase { get; set; }
        /// <summary>
        /// Ordering example: _dmphasedet sorts before _dmphasetpl because d precedes t. So here the
        /// detail set is declared above its header set, the reverse of the POP model order and
        /// requisition header and line pairs.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoPhaseTemplateDetail> ZaltatoPhaseTemplateDetails { get; set; }
        /// <summary>Use property 'ZaltatoPhaseTemplateDetails' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoPhaseTemplateDetails' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmphasedet { get; set; }
        /// <summary>
        /// The set exposes ZaltatoPhaseTemplateHeader entities, with _dmphasetpl as its redirected
        /// alias.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoPhaseTemplateHeader> ZaltatoPhaseTemplateHeaders { get; set; }
        /// <summary>Use property 'ZaltatoPhaseTemplateHeaders' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoPhaseTemplateHeaders' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmphasetpl { get; set; }
        /// <summary>
        /// The replacement name given in the alias message below must match this property name
        /// exactly, ZaltatoBillingPriorities, or the compile error sends callers to a name that does
        /// not exist.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoBillingPrioritie> ZaltatoBillingPriorities { get; set; }
        /// <summary>Use property 'ZaltatoBillingPriorities' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoBillingPriorities' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmpriorty { get; set; }
        /// <summary>
        /// This is one of two CRMGDPR sets in the class. The other is CRMGDPRSpecialConditions,
        /// with alias _dmspeccnd. Each alias redirects only to its own set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMGDPRProcessingPurpose> CRMGDPRProcessingPurposes { get; set; }
        /// <summary>Use property 'CRMGDPRProcessingPurposes' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMGDPRProcessingPurposes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmprocprps { get; set; }
        /// <summary>
        /// ZaltatoServiceProductTypes is separate from ZaltatoEquipmentTypes and
        /// ZaltatoContractTypes. The three aliases are _dmprodtype, _dmeqtype and _dmservtype.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceProductType> ZaltatoServiceProductTypes { get; set; }
        /// <summary>Use property 'ZaltatoServiceProductTypes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceProductTypes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmprodtype { get; set; }
        /// <summary>
        /// The set exposes CRMReferralMethod entities, with _dmreff as the alias that now fails to
        /// compile.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMReferralMethod> CRMReferralMethods { get; set; }
        /// <summary>Use property 'CRMReferralMethods' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMReferralMethods' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmreff { get; set; }
        /// <summary>
        /// CRMRemoteAuditLogs is a CRMRemote set. Its alias is _dmremlog, which sorts just before
        /// _dmrlaptop.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemoteAuditLog> CRMRemoteAuditLogs { get; set; }
        /// <summary>Use property 'CRMRemoteAuditLogs' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemoteAuditLogs' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmremlog { get; set; }
        /// <summary>
        /// The alias _dmrlaptop leads to CRMRemoteTableRules. This is the set a caller migrating
        /// from that alias must switch to, even though the name suggests the laptop options set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemoteTableRule> CRMRemoteTableRules { get; set; }
        /// <summary>Use property 'CRMRemoteTableRules' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemoteTableRules' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmrlaptop { get; set; }
        /// <summary>
        /// ZaltatoResourceSchedulers, with alias _dmrsset, is separate from
        /// ZaltatoSummarySchedulers, with alias _dmschset, a few pairs below.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoResourceScheduler> ZaltatoResourceSchedulers { get; set; }
        /// <summary>Use property 'ZaltatoResourceSchedulers' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoResourceSchedulers' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmrsset { get; set; }
        /// <summary>
        /// The set exposes ZaltatoSample entities, redirected from the alias _dmsamp.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoSample> ZaltatoSamples { get; set; }
        /// <summary>Use property 'ZaltatoSamples' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoSamples' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsamp { get; set; }
        /// <summary>
        /// This set is separate from ZaltatoServiceAreas above. Its alias is _dmsarea, and the other
        /// set's alias is _dmengarea.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoSvcArea> ZaltatoSvcAreas { get; set; }
        /// <summary>Use property 'ZaltatoSvcAreas' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoSvcAreas' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsarea { get; set; }
        /// <summary>
        /// Ordering example: _dmschset follows _dmsarea because, after _dms, c sorts after a. This
        /// keeps the summary scheduler set directly after ZaltatoSvcAreas.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoSummaryScheduler> ZaltatoSummarySchedulers { get; set; }
        /// <summary>Use property 'ZaltatoSummarySchedulers' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoSummarySchedulers' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmschset { get; set; }
        /// <summary>
        /// ZaltatoServiceContracts heads a group of ZaltatoServiceContract sets in this class:
        /// Items, Groups, Pos and Trans. Each has its own entity type and its own alias.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceContract> ZaltatoServiceContracts { get; set; }
        /// <summary>Use property 'ZaltatoServiceContracts' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceContracts' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmserv { get; set; }
        /// <summary>
        /// This set holds ZaltatoServiceContractItem entities, not ZaltatoServiceContract ones.
        /// Rows of each are queried through their own set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceContractItem> ZaltatoServiceContractItems { get; set; }
        /// <summary>Use property 'ZaltatoServiceContractItems' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceContractItems' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmservitem { get; set; }
        /// <summary>
        /// The alias _dmservper redirects here. The similarly named ZaltatoServicePeriodLinks set
        /// uses _dmperitem instead.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServicePeriod> ZaltatoServicePeriods { get; set; }
        /// <summary>Use property 'ZaltatoServicePeriods' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServicePeriods' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmservper { get; set; }
        /// <summary>
        /// The alias _dmservtype sits among the _dmserv aliases, but the property name
        /// ZaltatoContractTypes drops Service. A search for ZaltatoService will not find this set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoContractType> ZaltatoContractTypes { get; set; }
        /// <summary>Use property 'ZaltatoContractTypes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoContractTypes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmservtype { get; set; }
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMRemoteSessionContactId> CRMRemoteSessionContactIds { get; set; }
        /// <summary>Use property 'CRMRemoteSessionContactIds' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMRemoteSessionContactIds' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsession { get; set; }
        /// <summary>
        /// The alias _dmsgroup belongs to this set. _dmgroup, one letter shorter, belongs to
        /// CRMGroups.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceContractGroup> ZaltatoServiceContractGroups { get; set; }
        /// <summary>Use property 'ZaltatoServiceContractGroups' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceContractGroups' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsgroup { get; set; }
        /// <summary>
        /// The alias _dmskills redirects to ZaltatoServiceSkillGroups. It does not redirect to
        /// either of the two skill sets above, ZaltatoServEngSkills or
        /// ZaltatoServiceEquipmentSkills.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceSkillGroup> ZaltatoServiceSkillGroups { get; set; }
        /// <summary>Use property 'ZaltatoServiceSkillGroups' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceSkillGroups' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmskills { get; set; }
        /// <summary>
        /// The set exposes ZaltatoHelpdeskSlaProfile entities, one of several ZaltatoHelpdesk sets
        /// spread through the class by alias order.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskSlaProfile> ZaltatoHelpdeskSlaProfiles { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskSlaProfiles' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskSlaProfiles' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmslaprof { get; set; }
        /// <summary>
        /// This is the second CRMGDPR set, separate from CRMGDPRProcessingPurposes, with its own
        /// alias _dmspeccnd.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMGDPRSpecialCondition> CRMGDPRSpecialConditions { get; set; }
        /// <summary>Use property 'CRMGDPRSpecialConditions' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMGDPRSpecialConditions' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmspeccnd { get; set; }
        /// <summary>
        /// CRMSalesProjects, with alias _dmsproj, is unrelated in this class to
        /// ZaltatoProjectPhases, with alias _dmphase. Each is its own DbSet.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMSalesProject> CRMSalesProjects { get; set; }
        /// <summary>Use property 'CRMSalesProjects' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMSalesProjects' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsproj { get; set; }
        /// <summary>
        /// The set exposes CRMSalesOppResultReason entities, redirected from _dmsreason.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMSalesOppResultReason> CRMSalesOppResultReasons { get; set; }
        /// <summary>Use property 'CRMSalesOppResultReasons' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMSalesOppResultReasons' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsreason { get; set; }
        /// <summary>
        /// The set name is the entity type ZaltatoServiceContractPo with s appended. Callers
        /// compile against this exact spelling, and the alias message quotes it, so any rename must
        /// edit the property and both message strings together.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceContractPo> ZaltatoServiceContractPos { get; set; }
        /// <summary>Use property 'ZaltatoServiceContractPos' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceContractPos' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsrvpo { get; set; }
        /// <summary>
        /// The set exposes CRMSalesStage entities. Its alias _dmsstage sorts between _dmsrvpo and
        /// _dmstrn.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMSalesStage> CRMSalesStages { get; set; }
        /// <summary>Use property 'CRMSalesStages' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMSalesStages' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmsstage { get; set; }
        /// <summary>
        /// ZaltatoServiceContractTrans holds ZaltatoServiceContractTran entities. It is a different
        /// set from ZaltatoServiceTransactionCodes, whose alias is _dmtran.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceContractTran> ZaltatoServiceContractTrans { get; set; }
        /// <summary>Use property 'ZaltatoServiceContractTrans' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceContractTrans' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmstrn { get; set; }
        /// <summary>
        /// CRMSalesTypes, with alias _dmstype, is distinct from the other type sets in this class,
        /// which are Zaltato sets.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMSalesType> CRMSalesTypes { get; set; }
        /// <summary>Use property 'CRMSalesTypes' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMSalesTypes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmstype { get; set; }
        /// <summary>
        /// ZaltatoServiceTeams is separate from ZaltatoServiceTeamLinks near the top. Their
        /// aliases, _dmteams and _dmengteam, sort far apart.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceTeam> ZaltatoServiceTeams { get; set; }
        /// <summary>Use property 'ZaltatoServiceTeams' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceTeams' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmteams { get; set; }
        /// <summary>
        /// CRMMailMergeTemplates, with alias _dmtemplate, is unrelated to the phase template sets,
        /// whose aliases are _dmphasetpl and _dmphasedet.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMMailMergeTemplate> CRMMailMergeTemplates { get; set; }
        /// <summary>Use property 'CRMMailMergeTemplates' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMMailMergeTemplates' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmtemplate { get; set; }
        /// <summary>
        /// The set exposes ZaltatoServiceTransactionCode entities through the alias _dmtran. Do not
        /// mistake it for ZaltatoServiceContractTrans.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoServiceTransactionCode> ZaltatoServiceTransactionCodes { get; set; }
        /// <summary>Use property 'ZaltatoServiceTransactionCodes' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoServiceTransactionCodes' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmtran { get; set; }
        /// <summary>
        /// The set exposes CRMUserPreference entities. Its alias _dmuserpref redirects here.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMUserPreference> CRMUserPreferences { get; set; }
        /// <summary>Use property 'CRMUserPreferences' instead.</summary>
        [ObsoleteAttribute("Use property 'CRMUserPreferences' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmuserpref { get; set; }
        /// <summary>
        /// The entity ZaltatoHelpdeskAccessory becomes ZaltatoHelpdeskAccessories by the y-to-ies
        /// rule. This is the last set whose alias starts with _dm.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.ZaltatoHelpdeskAccessory> ZaltatoHelpdeskAccessories { get; set; }
        /// <summary>Use property 'ZaltatoHelpdeskAccessories' instead.</summary>
        [ObsoleteAttribute("Use property 'ZaltatoHelpdeskAccessories' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dmxsory { get; set; }
        /// <summary>
        /// From here on, aliases leave the _dm prefix, but the order still holds. For example,
        /// _dmxsory and _dname first differ at their fourth character, where m sorts before n.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPIndividual> POPIndividuals { get; set; }
        /// <summary>Use property 'POPIndividuals' instead.</summary>
        [ObsoleteAttribute("Use property 'POPIndividuals' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dname { get; set; }
        /// <summary>
        /// The set exposes POPUncommittedDocument entities. Its alias _dodoc sorts first among the
        /// _do aliases.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPUncommittedDocument> POPUncommittedDocuments { get; set; }
        /// <summary>Use property 'POPUncommittedDocuments' instead.</summary>
        [ObsoleteAttribute("Use property 'POPUncommittedDocuments' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dodoc { get; set; }
        /// <summary>
        /// POPPurchaseOrders, with alias _dohead, is separate from POPModelOrderHeaders, with alias
        /// _dmhead, even though both aliases end in head.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPPurchaseOrder> POPPurchaseOrders { get; set; }
        /// <summary>Use property 'POPPurchaseOrders' instead.</summary>
        [ObsoleteAttribute("Use property 'POPPurchaseOrders' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dohead { get; set; }
        /// <summary>
        /// POPOrderLines, with alias _doline, is declared directly after POPPurchaseOrders because
        /// their aliases are adjacent. It is not POPModelOrderLines.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPOrderLine> POPOrderLines { get; set; }
        /// <summary>Use property 'POPOrderLines' instead.</summary>
        [ObsoleteAttribute("Use property 'POPOrderLines' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _doline { get; set; }
        /// <summary>
        /// The set exposes POPParameter entities. Its alias _dparm sorts after _doline because p
        /// follows o.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPParameter> POPParameters { get; set; }
        /// <summary>Use property 'POPParameters' instead.</summary>
        [ObsoleteAttribute("Use property 'POPParameters' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dparm { get; set; }
        /// <summary>
        /// The alias _drhead sorts before _drline, so the requisition header set is declared above
        /// the requisition line set.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPRequisitionHeader> POPRequisitionHeaders { get; set; }
        /// <summary>Use property 'POPRequisitionHeaders' instead.</summary>
        [ObsoleteAttribute("Use property 'POPRequisitionHeaders' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _drhead { get; set; }
        /// <summary>
        /// The set exposes POPRequisitionLine entities, redirected from the alias _drline.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPRequisitionLine> POPRequisitionLines { get; set; }
        /// <summary>Use property 'POPRequisitionLines' instead.</summary>
        [ObsoleteAttribute("Use property 'POPRequisitionLines' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _drline { get; set; }
        /// <summary>
        /// POPSupplierProducts has the last alias beginning with _d, namely _dsprod. FixedAssets
        /// aliases follow it because f sorts after d.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPSupplierProduct> POPSupplierProducts { get; set; }
        /// <summary>Use property 'POPSupplierProducts' instead.</summary>
        [ObsoleteAttribute("Use property 'POPSupplierProducts' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _dsprod { get; set; }
        /// <summary>
        /// FixedAssetsAssets begins the FixedAssets sets. Its alias _fasset sorts before _fassex
        /// and _fasslc.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAsset> FixedAssetsAssets { get; set; }
        /// <summary>Use property 'FixedAssetsAssets' instead.</summary>
        [ObsoleteAttribute("Use property 'FixedAssetsAssets' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _fasset { get; set; }
        /// <summary>
        /// The set exposes FixedAssetsAssetDetail entities. Its alias is _fassex, which differs
        /// from the previous alias only in its last letter.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail> FixedAssetsAssetDetails { get; set; }
        /// <summary>Use property 'FixedAssetsAssetDetails' instead.</summary>
        [ObsoleteAttribute("Use property 'FixedAssetsAssetDetails' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _fassex { get; set; }
        /// <summary>
        /// The alias _fasslc is the last alias in this class, which matches the end of the range in
        /// the file's name.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetLocation> FixedAssetsAssetLocations { get; set; }
        /// <summary>Use property 'FixedAssetsAssetLocations' instead.</summary>
        [ObsoleteAttribute("Use property 'FixedAssetsAssetLocations' instead.", true)]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public object _fasslc { get; set; }
        /// <summary>
        /// No obsolete alias follows this set here, so nothing in this class sends an old name to
        /// FixedAssetsCategories. Its name follows the y-to-ies plural rule.
        /// </summary>
        public virtual DbSet<Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsCategory> FixedAssetsCategories { get; set; }
    }
}
