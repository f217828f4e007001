/*
 * Gives every company-dataset table a fixed 64-bit code through one enum with three kinds of
 * member. Underscored short names fail to compile when referenced. Descriptive names are the ones
 * code should use. A closing run of extra names either reuses a descriptive member's code through
 * '= Member' or carries a code of its own. No method runs here; all behaviour comes from how other
 * code casts, parses, stores, compares or switches on these values. Members that share a code
 * cannot be told apart once a value is read back as a number or matched in a switch.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    using System = global::System;

    /// <summary>
    /// Each member identifies one table of the company dataset by an explicitly assigned 64-bit
    /// code, so member order carries no meaning and members can be moved or grouped freely. The
    /// codes themselves must stay fixed once in use. If two members share a value, they become
    /// numeric aliases, and Enum.GetName or ToString may return either name for that value. The
    /// underlying type is ulong, and many codes here exceed long.MaxValue. An unchecked conversion
    /// to long turns such a code negative, for example 11215616857165793379 becomes a negative
    /// number. Any signed 64-bit storage or comparison has to round-trip through the same
    /// conversion.
    /// </summary>
    public enum CompanyTables : ulong
    {
        /// <summary>
        /// The members from here to the descriptive block are the old short table names. Each
        /// carries Obsolete with error set to true, so any source reference to one fails to compile
        /// and points the caller to the descriptive member instead. The attribute only acts at
        /// compile time. Enum.GetValues, Enum.GetNames, Enum.Parse on the short name, and casting a
        /// stored number still produce these members at run time. Each short member also has a code
        /// that differs from its descriptive counterpart, so _aalog and CashbookEcbActivityLogs are
        /// different values and never compare equal. A code persisted under a short name therefore
        /// does not turn into the descriptive member when cast back.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEcbActivityLogs' instead.", true)]
        _aalog = 5398565786513408435,
        /// <summary>
        /// The replacement name in each message is plain text and is not checked by the compiler.
        /// If a descriptive member is renamed, the matching message here has to be edited by hand
        /// or it will point to a name that no longer exists.
        /// </summary>
        [System.Obsolete("Use member 'CashbookBatchNos' instead.", true)]
        _abatch = 11683038376727014936,
        /// <summary>
        /// A switch over CompanyTables cannot name this or any other short member in a case label,
        /// because each such reference is a compile error. Code that still has to recognise a
        /// stored short code must compare against the number itself, for example
        /// (CompanyTables)2864740526585176228UL, or let it fall into a default branch. The cast
        /// compiles because it does not name the member, and at run time it yields _abbal, not
        /// CashbookEcbBankBalances.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEcbBankBalances' instead.", true)]
        _abbal = 2864740526585176228,
        [System.Obsolete("Use member 'CashbookEcbFunctions' instead.", true)]
        _abfunc = 8472283636943387729,
        /// <summary>
        /// This code is above long.MaxValue (9223372036854775807). An unchecked cast to long
        /// subtracts 2^64, so 16361147714177323980 - 18446744073709551616 gives
        /// -2085596359532227636. A checked cast, or Convert.ToInt64 on the ulong, throws
        /// OverflowException instead. Restoring the code from a stored long needs
        /// unchecked((ulong)value), which gives back 16361147714177323980.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEcbFunctionParams' instead.", true)]
        _abprms = 16361147714177323980,
        /// <summary>
        /// At 5502435253073447405 this code is below long.MaxValue and keeps its sign as a long.
        /// Ordering therefore depends on the type: as ulong, _abprms (16361147714177323980) is
        /// greater than _absoft, but as long it becomes -2085596359532227636 and sorts first. A
        /// range query, index order or sort over stored codes comes out differently depending on
        /// which representation it uses.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEcbSoftwareNames' instead.", true)]
        _absoft = 5502435253073447405,
        [System.Obsolete("Use member 'CashbookEcbCodeConversions' instead.", true)]
        _accode = 8355186702033662953,
        /// <summary>
        /// Codes are not ordinal, so adding to a member gives a number that is normally no member
        /// at all. Near the top of the range the sum also wraps. Adding 215325829362787634 to
        /// 18231418244346763981 reaches ulong.MaxValue exactly, and one more wraps to 0 in
        /// unchecked code or throws OverflowException in a checked context.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEcbDataMappings' instead.", true)]
        _admap = 18231418244346763981,
        [System.Obsolete("Use member 'CashbookEcbPaymentDetails' instead.", true)]
        _adpout = 14391557499488807613,
        /// <summary>
        /// _aentry's code matches neither CashbookEntries nor the later extra names AEntry, Aentry,
        /// CBEntry and CashBook, since those all take CashbookEntries' code. A stored
        /// 4830867603826462013 therefore converts back to _aentry only, and an equality test
        /// against any of those five names is false.
        /// </summary>
        [System.Obsolete("Use member 'CashbookEntries' instead.", true)]
        _aentry = 4830867603826462013,
        [System.Obsolete("Use member 'CashbookEcbHookNames' instead.", true)]
        _ahknam = 2098182974358526480,
        [System.Obsolete("Use member 'CashbookEcbPaymentHeaders' instead.", true)]
        _ahpout = 15016993666923322550,
        [System.Obsolete("Use member 'CashbookNominalTransfers' instead.", true)]
        _anoml = 16040698263367249946,
        /// <summary>
        /// Enum.IsDefined reports true for this and every other short code, because the members
        /// exist at run time. Validation built on IsDefined therefore accepts an old short code as
        /// a known table. Rejecting such codes takes an explicit check, for example reading the
        /// ObsoleteAttribute on the matching field through reflection.
        /// </summary>
        [System.Obsolete("Use member 'CashbookOptions' instead.", true)]
        _aparm = 10912395690468225470,
        [System.Obsolete("Use member 'CashbookPayeeNames' instead.", true)]
        _apname = 3195404819368468522,
        [System.Obsolete("Use member 'CashbookRecurringEntries' instead.", true)]
        _arhead = 11031042458490056974,
        [System.Obsolete("Use member 'CashbookRecurringTransactions' instead.", true)]
        _arline = 6839639953625090404,
        [System.Obsolete("Use member 'CashbookEcbScriptLines' instead.", true)]
        _ascrln = 13805310320786226601,
        [System.Obsolete("Use member 'CashbookEcbScripts' instead.", true)]
        _ascrpt = 7219188878580721968,
        [System.Obsolete("Use member 'CashbookEcbStatements' instead.", true)]
        _astat = 12352209418114019863,
        [System.Obsolete("Use member 'CashbookTransactionsLines' instead.", true)]
        _atran = 16968150471345197256,
        [System.Obsolete("Use member 'CashbookTypes' instead.", true)]
        _atype = 10416342321260213009,
        /// <summary>
        /// The short names are kept in alphabetical order, which is why modules interleave here.
        /// Audit and BACS entries sit among the cashbook and stock names, and the descriptive block
        /// mirrors this same order rather than grouping strictly by module.
        /// </summary>
        [System.Obsolete("Use member 'SystemAuditLogs' instead.", true)]
        _audlog = 15895644516602909542,
        /// <summary>
        /// When a value holding a short code is turned into text, ToString returns the underscored
        /// name, here "_bacsseq". That text will not match "BacsSequences", and Enum.Parse on it
        /// returns the short value again. Names and codes therefore round-trip within the short
        /// block but never carry a value across into the descriptive block.
        /// </summary>
        [System.Obsolete("Use member 'BacsSequences' instead.", true)]
        _bacsseq = 17681933821040207561,
        /// <summary>
        /// 641554751987715234 is below long.MaxValue, so this code has the same digits whether held
        /// as ulong or as long. Only codes from 9223372036854775808 upward change under the signed
        /// conversion. A round-trip test that uses a small code like this one cannot reveal a place
        /// where the unchecked conversion is left out.
        /// </summary>
        [System.Obsolete("Use member 'StockBatchNumbers' instead.", true)]
        _cbatch = 641554751987715234,
        [System.Obsolete("Use member 'StockBatchedSerials' instead.", true)]
        _cbatse = 1942544465638966341,
        [System.Obsolete("Use member 'StockCarriers' instead.", true)]
        _ccarr = 3686482079352131696,
        [System.Obsolete("Use member 'StockCategories' instead.", true)]
        _ccatg = 9857999668971159416,
        [System.Obsolete("Use member 'StockPriceDetails' instead.", true)]
        _cdetl = 2258311003094009392,
        [System.Obsolete("Use member 'StockDiscountMatrixes' instead.", true)]
        _cdisc = 9899761568859555159,
        [System.Obsolete("Use member 'StockProfiles' instead.", true)]
        _cfact = 8080983604159562575,
        [System.Obsolete("Use member 'StockGRNHeaders' instead.", true)]
        _cghead = 8184896697088801787,
        [System.Obsolete("Use member 'StockGRNLines' instead.", true)]
        _cgline = 16164411274248092643,
        /// <summary>
        /// The messages do not always follow the short name's letter prefix. This member and the
        /// next line's neighbours send a 'c' prefixed name to a BOM member, so the replacement must
        /// be read from each message, not inferred from the prefix.
        /// </summary>
        [System.Obsolete("Use member 'BOMWorkOrders' instead.", true)]
        _chead = 9269313900847840270,
        [System.Obsolete("Use member 'StockHistoricalStocks' instead.", true)]
        _chval = 12792426443778525288,
        [System.Obsolete("Use member 'BOMWOrderLines' instead.", true)]
        _cline = 15706135308635095164,
        [System.Obsolete("Use member 'StockPriceLists' instead.", true)]
        _clist = 8636960133563157146,
        [System.Obsolete("Use member 'StockLandedCostGroups' instead.", true)]
        _clndcg = 17872299661033283020,
        [System.Obsolete("Use member 'StockLandedCostTypes' instead.", true)]
        _clndct = 1021884828687140997,
        [System.Obsolete("Use member 'StockGRNLinesMatcheds' instead.", true)]
        _cmatch = 7919656474939703351,
        /// <summary>
        /// The lower-case member cname near the end is a different member. It has no
        /// ObsoleteAttribute and is set to StockItems, so it compiles and equals StockItems. _cname
        /// and cname differ only by the underscore yet hold different codes, so a stored
        /// 13544649873097319173 never equals cname. Stripping the underscore from this name before
        /// Enum.Parse yields the StockItems code, which is a different value.
        /// </summary>
        [System.Obsolete("Use member 'StockItems' instead.", true)]
        _cname = 13544649873097319173,
        [System.Obsolete("Use member 'StockNominalTransfers' instead.", true)]
        _cnoml = 10338487045053647880,
        [System.Obsolete("Use member 'StockNameExtras' instead.", true)]
        _cnxtra = 578978396515927161,
        [System.Obsolete("Use member 'StockParameters' instead.", true)]
        _cparm = 5430993730710541235,
        [System.Obsolete("Use member 'StockRTVHeaders' instead.", true)]
        _crhead = 12472834584321459017,
        [System.Obsolete("Use member 'StockRTVLines' instead.", true)]
        _crline = 16408589910319560813,
        [System.Obsolete("Use member 'StockSerialNumbers' instead.", true)]
        _cserno = 15143658317816705124,
        [System.Obsolete("Use member 'StockBatchSplits' instead.", true)]
        _csplit = 9458975364898570148,
        [System.Obsolete("Use member 'BOMAssemblyComponents' instead.", true)]
        _cstruc = 15830677195761587009,
        [System.Obsolete("Use member 'StockPerWarehouses' instead.", true)]
        _cstwh = 11622647750516821839,
        [System.Obsolete("Use member 'StockTakeProfiles' instead.", true)]
        _ctakepr = 4546457185164491267,
        [System.Obsolete("Use member 'StockTraceableItems' instead.", true)]
        _ctitem = 71297863231328777,
        [System.Obsolete("Use member 'StockTrackingOfItems' instead.", true)]
        _ctrack = 17215477737254461666,
        /// <summary>
        /// 9214834130485385755 lies 8537906369390052 below long.MaxValue, so this code still
        /// converts to a positive long with the same digits. The sign flips only for codes of
        /// 9223372036854775808 or more, such as the 13544649873097319173 of _cname.
        /// </summary>
        [System.Obsolete("Use member 'StockTransactions' instead.", true)]
        _ctran = 9214834130485385755,
        [System.Obsolete("Use member 'StockTransactionExtras' instead.", true)]
        _ctxtra = 13750506781761321151,
        [System.Obsolete("Use member 'StockViews' instead.", true)]
        _cview = 10068081316904160210,
        [System.Obsolete("Use member 'StockWarehouses' instead.", true)]
        _cware = 4353895056069200939,
        [System.Obsolete("Use member 'GatewayCategories' instead.", true)]
        _cwcat = 825008547128757006,
        [System.Obsolete("Use member 'POPAuthorities' instead.", true)]
        _dauth = 13419389615726685624,
        [System.Obsolete("Use member 'POPPurchasingDepartments' instead.", true)]
        _ddept = 10725706360742392844,
        [System.Obsolete("Use member 'CRMContactActivities' instead.", true)]
        _dmactcont = 17076912379658222093,
        [System.Obsolete("Use member 'CRMActivities' instead.", true)]
        _dmactiv = 13657530418361777089,
        [System.Obsolete("Use member 'CRMActivityResults' instead.", true)]
        _dmactres = 16931158015016176944,
        [System.Obsolete("Use member 'CRMActivityTypes' instead.", true)]
        _dmacttype = 1630953250782137685,
        [System.Obsolete("Use member 'CRMContactAddresses' instead.", true)]
        _dmaddr = 10160383552861606812,
        [System.Obsolete("Use member 'ZALTATOHelpdeskAccessoryLinks' instead.", true)]
        _dmcallxs = 5867275853426627888,
        [System.Obsolete("Use member 'ZALTATOServiceContractBalances' instead.", true)]
        _dmcbal = 14622935879062478879,
        [System.Obsolete("Use member 'CRMRemoteTableChanges' instead.", true)]
        _dmchanges = 9769195375897244077,
        /// <summary>
        /// The replacement name is spelled exactly as the descriptive member is declared below.
        /// Correcting the spelling in only one of the two places breaks the message's reference.
        /// </summary>
        [System.Obsolete("Use member 'CRMRemotetContactChanges' instead.", true)]
        _dmchglog = 16022815428585800837,
        [System.Obsolete("Use member 'ZALTATOCompetitiveProducts' instead.", true)]
        _dmcmpet = 16984613946701309570,
        [System.Obsolete("Use member 'ZALTATOStockFields' instead.", true)]
        _dmcname = 14689366903796909979,
        [System.Obsolete("Use member 'CRMCompanies' instead.", true)]
        _dmcomp = 10794988291854388896,
        [System.Obsolete("Use member 'CRMContacts' instead.", true)]
        _dmcont = 17764601372111667983,
        [System.Obsolete("Use member 'CRMUserDefinedFields' instead.", true)]
        _dmcontfld = 17309269544502629396,
        [System.Obsolete("Use member 'CRMContactGroupLinks' instead.", true)]
        _dmcontgrp = 11422049321904170976,
        [System.Obsolete("Use member 'CRMContactProcessingPurposes' instead.", true)]
        _dmcontprps = 15999218558212571360,
        [System.Obsolete("Use member 'CRMOptions' instead.", true)]
        _dmcrmconf = 1094125108809530821,
        [System.Obsolete("Use member 'CRMContactViews' instead.", true)]
        _dmcview = 559038192813252782,
        [System.Obsolete("Use member 'CRMDepartments' instead.", true)]
        _dmdept = 2789770317019594595,
        [System.Obsolete("Use member 'ZALTATOWorksheetDockets' instead.", true)]
        _dmdocket = 13419682708706244858,
        [System.Obsolete("Use member 'ZaltatoServiceAreas' instead.", true)]
        _dmengarea = 15226642442341038406,
        [System.Obsolete("Use member 'ZaltatoServEngSkills' instead.", true)]
        _dmengskill = 823031190029388637,
        [System.Obsolete("Use member 'ZaltatoServiceTeamLinks' instead.", true)]
        _dmengteam = 6207629572501133252,
        [System.Obsolete("Use member 'ZaltatoServiceEquipmentSkills' instead.", true)]
        _dmeqskill = 1495686777859746375,
        [System.Obsolete("Use member 'ZaltatoEquipmentTypes' instead.", true)]
        _dmeqtype = 2306339543864882361,
        [System.Obsolete("Use member 'ZaltatoEquipmentRegisters' instead.", true)]
        _dmereg = 17555328497042504538,
        [System.Obsolete("Use member 'ZaltatoEquipmentComponents' instead.", true)]
        _dmestruc = 7489671365855412339,
        [System.Obsolete("Use member 'ZaltatoHelpdeskFaultCodes' instead.", true)]
        _dmfaults = 15628413839808692301,
        [System.Obsolete("Use member 'CRMGroups' instead.", true)]
        _dmgroup = 2578787938525569608,
        /// <summary>
        /// This member and _dmline send 'dm' names to POPModelOrderHeaders and POPModelOrderLines.
        /// The extra names POMoDHead and POMoDLine near the end look related, but each has a code
        /// of its own. Neither of them equals either POP member or either of these short members.
        /// </summary>
        [System.Obsolete("Use member 'POPModelOrderHeaders' instead.", true)]
        _dmhead = 3589596408069992902,
        [System.Obsolete("Use member 'ZaltatoHelpdeskCalls' instead.", true)]
        _dmhelp = 17303819199766017447,
        [System.Obsolete("Use member 'ZaltatoHelpdeskEquipmentLinks' instead.", true)]
        _dmhelpeq = 17581085977108625515,
        /// <summary>
        /// _dmhewpr and the later _hewpr differ only by the 'dm'. Yet they point to different
        /// replacements, CRMContactWorkingPatterns and PersonnelEmployeePatterns, and each has its
        /// own code. Matching short names by their tail, or dropping a prefix before a lookup,
        /// would send a value to the wrong table.
        /// </summary>
        [System.Obsolete("Use member 'CRMContactWorkingPatterns' instead.", true)]
        _dmhewpr = 9304352382918686410,
        [System.Obsolete("Use member 'CRMRemoteHighKeyValues' instead.", true)]
        _dmhighkeys = 15719093802876461911,
        [System.Obsolete("Use member 'CRMNextIDs' instead.", true)]
        _dmid = 12612411619663509934,
        [System.Obsolete("Use member 'ZaltatoImporterLocks' instead.", true)]
        _dmimplock = 12827503163659665046,
        [System.Obsolete("Use member 'CRMIndustryCategories' instead.", true)]
        _dmindcat = 7566057119809158955,
        [System.Obsolete("Use member 'ZaltatoHelpdeskJobTypes' instead.", true)]
        _dminvcod = 2046383386841981657,
        [System.Obsolete("Use member 'CRMJobTitles' instead.", true)]
        _dmjobt = 13248881587981788316,
        [System.Obsolete("Use member 'CRMRemotePrimaryKeyMappings' instead.", true)]
        _dmkeymap = 10996338842941720408,
        [System.Obsolete("Use member 'ZaltatoKnowledgeBases' instead.", true)]
        _dmknowl = 15288137743990339317,
        [System.Obsolete("Use member 'CRMRemoteLaptopOptions' instead.", true)]
        _dmlaptopcf = 3510279887554423041,
        [System.Obsolete("Use member 'POPModelOrderLines' instead.", true)]
        _dmline = 5524124863498594344,
        [System.Obsolete("Use member 'ZaltatoEquipmentLocationGroups' instead.", true)]
        _dmlocgrp = 14272960522992379080,
        [System.Obsolete("Use member 'CRMNotes' instead.", true)]
        _dmnotes = 15490480650381792059,
        [System.Obsolete("Use member 'CRMCompanyCategories' instead.", true)]
        _dmothcat = 2918774241639697080,
        [System.Obsolete("Use member 'CRMOpportunityViews' instead.", true)]
        _dmoview = 16876164571134271785,
        [System.Obsolete("Use member 'ZaltatoServicePeriodLinks' instead.", true)]
        _dmperitem = 7663279454804281288,
        [System.Obsolete("Use member 'ZaltatoProjectPhases' instead.", true)]
        _dmphase = 16464591580700764361,
        [System.Obsolete("Use member 'ZaltatoPhaseTemplateDetails' instead.", true)]
        _dmphasedet = 6170732125763098837,
        [System.Obsolete("Use member 'ZaltatoPhaseTemplateHeaders' instead.", true)]
        _dmphasetpl = 14771317225112502649,
        [System.Obsolete("Use member 'ZaltatoBillingPriorities' instead.", true)]
        _dmpriorty = 17720955192864067405,
        [System.Obsolete("Use member 'CRMGDPRProcessingPurposes' instead.", true)]
        _dmprocprps = 11048215041156945513,
        [System.Obsolete("Use member 'ZaltatoServiceProductTypes' instead.", true)]
        _dmprodtype = 6650751079504828569,
        [System.Obsolete("Use member 'CRMReferralMethods' instead.", true)]
        _dmreff = 4110080733412447105,
        [System.Obsolete("Use member 'CRMRemoteAuditLogs' instead.", true)]
        _dmremlog = 18287240072545958919,
        [System.Obsolete("Use member 'CRMRemoteTableRules' instead.", true)]
        _dmrlaptop = 12080076437517914778,
        [System.Obsolete("Use member 'ZaltatoResourceSchedulers' instead.", true)]
        _dmrsset = 7502897357003118389,
        [System.Obsolete("Use member 'ZaltatoSamples' instead.", true)]
        _dmsamp = 10422209437049917993,
        [System.Obsolete("Use member 'ZaltatoSvcAreas' instead.", true)]
        _dmsarea = 17860426232448644613,
        [System.Obsolete("Use member 'ZaltatoSummarySchedulers' instead.", true)]
        _dmschset = 6699640614044669521,
        [System.Obsolete("Use member 'ZaltatoServiceContracts' instead.", true)]
        _dmserv = 11076936442269236549,
        [System.Obsolete("Use member 'ZaltatoServiceContractItems' instead.", true)]
        _dmservitem = 7152792357647215309,
        [System.Obsolete("Use member 'ZaltatoServicePeriods' instead.", true)]
        _dmservper = 13749144522931465588,
        [System.Obsolete("Use member 'ZaltatoContractTypes' instead.", true)]
        _dmservtype = 8569020705985867913,
        [System.Obsolete("Use member 'CRMRemoteSessionContactIds' instead.", true)]
        _dmsession = 7076243679229625942,
        [System.Obsolete("Use member 'ZaltatoServiceContractGroups' instead.", true)]
        _dmsgroup = 6796109524325806631,
        [System.Obsolete("Use member 'ZaltatoServiceSkillGroups' instead.", true)]
        _dmskills = 18345092482292149217,
        [System.Obsolete("Use member 'ZaltatoHelpdeskSlaProfiles' instead.", true)]
        _dmslaprof = 11655233568580567179,
        [System.Obsolete("Use member 'CRMGDPRSpecialConditions' instead.", true)]
        _dmspeccnd = 17675702561155003241,
        [System.Obsolete("Use member 'CRMSalesProjects' instead.", true)]
        _dmsproj = 1478946586746973946,
        [System.Obsolete("Use member 'CRMSalesOppResultReasons' instead.", true)]
        _dmsreason = 8898675822053692732,
        [System.Obsolete("Use member 'ZaltatoServiceContractPos' instead.", true)]
        _dmsrvpo = 17593677897676470860,
        [System.Obsolete("Use member 'CRMSalesStages' instead.", true)]
        _dmsstage = 10713229252164943351,
        [System.Obsolete("Use member 'ZaltatoServiceContractTrans' instead.", true)]
        _dmstrn = 16483508932754127368,
        [System.Obsolete("Use member 'CRMSalesTypes' instead.", true)]
        _dmstype = 13808887079158327819,
        [System.Obsolete("Use member 'ZaltatoServiceTeams' instead.", true)]
        _dmteams = 1320345148207978214,
        [System.Obsolete("Use member 'CRMMailMergeTemplates' instead.", true)]
        _dmtemplate = 1451542462472918391,
        [System.Obsolete("Use member 'ZaltatoServiceTransactionCodes' instead.", true)]
        _dmtran = 15093778610181085961,
        [System.Obsolete("Use member 'CRMUserPreferences' instead.", true)]
        _dmuserpref = 9733423848736720034,
        [System.Obsolete("Use member 'ZaltatoHelpdeskAccessories' instead.", true)]
        _dmxsory = 16037836902467126269,
        [System.Obsolete("Use member 'POPIndividuals' instead.", true)]
        _dname = 14714648916012297341,
        [System.Obsolete("Use member 'POPUncommittedDocuments' instead.", true)]
        _dodoc = 5857758660170823040,
        [System.Obsolete("Use member 'POPPurchaseOrders' instead.", true)]
        _dohead = 1791856761965281197,
        [System.Obsolete("Use member 'POPOrderLines' instead.", true)]
        _doline = 1025095915238387655,
        [System.Obsolete("Use member 'POPParameters' instead.", true)]
        _dparm = 3943226556090477403,
        [System.Obsolete("Use member 'POPRequisitionHeaders' instead.", true)]
        _drhead = 6733187872783574910,
        [System.Obsolete("Use member 'POPRequisitionLines' instead.", true)]
        _drline = 17449420715828501473,
        [System.Obsolete("Use member 'POPSupplierProducts' instead.", true)]
        _dsprod = 12809254305832190790,
        [System.Obsolete("Use member 'FixedAssetsAssets' instead.", true)]
        _fasset = 14001180660474558492,
        [System.Obsolete("Use member 'FixedAssetsAssetDetails' instead.", true)]
        _fassex = 17227128045611243970,
        [System.Obsolete("Use member 'FixedAssetsAssetLocations' instead.", true)]
        _fasslc = 6217733770917203329,
        [System.Obsolete("Use member 'FixedAssetsCategories' instead.", true)]
        _fcatg = 9336994304074388770,
        [System.Obsolete("Use member 'GECustomFieldDatas' instead.", true)]
        _fcfdta = 12936832917804757492,
        [System.Obsolete("Use member 'FixedAssetsCategoryGroups' instead.", true)]
        _fgroup = 13730485367892465761,
        [System.Obsolete("Use member 'GECustomFields' instead.", true)]
        _fgrpcf = 12349787693245190941,
        [System.Obsolete("Use member 'FixedAssetsInsuranceCompanies' instead.", true)]
        _finsr = 15109765782573916665,
        [System.Obsolete("Use member 'FixedAssetsLocations' instead.", true)]
        _floc = 2842482306957762116,
        [System.Obsolete("Use member 'FixedAssetsNominalTransfers' instead.", true)]
        _fnoml = 5848245394527927516,
        [System.Obsolete("Use member 'FixedAssetsOptions' instead.", true)]
        _fparm = 17297379049489898788,
        [System.Obsolete("Use member 'FixedAssetsTransactions' instead.", true)]
        _ftran = 1865540997237999876,
        [System.Obsolete("Use member 'FixedAssetsTransactionsExtras' instead.", true)]
        _ftrex = 3932524228228917119,
        [System.Obsolete("Use member 'PersonnelAbsenceRecords' instead.", true)]
        _habtrn = 3747376748403198318,
        [System.Obsolete("Use member 'PersonnelBenefits' instead.", true)]
        _hbenft = 4974199989284884334,
        [System.Obsolete("Use member 'PersonnelBankHolidays' instead.", true)]
        _hbhols = 15237697322304430088,
        [System.Obsolete("Use member 'PersonnelDisciplines' instead.", true)]
        _hdiscp = 15243421119939502660,
        [System.Obsolete("Use member 'PersonnelDisciplineRecords' instead.", true)]
        _hdttrn = 790685623763739263,
        [System.Obsolete("Use member 'PersonnelEthnics' instead.", true)]
        _hethnc = 15246436780341970567,
        [System.Obsolete("Use member 'PersonnelEmployeePatterns' instead.", true)]
        _hewpr = 9010194609335871296,
        [System.Obsolete("Use member 'PersonnelJobDetails' instead.", true)]
        _hjhtrn = 6064673799362346516,
        [System.Obsolete("Use member 'PersonnelJobsFiles' instead.", true)]
        _hjobs = 12251047975190754727,
        [System.Obsolete("Use member 'PersonnelMaritalStatusFiles' instead.", true)]
        _hmarrd = 18072034337228876667,
        [System.Obsolete("Use member 'PersonnelEmployees' instead.", true)]
        _hname = 6486183656211465517,
        [System.Obsolete("Use member 'PurchaseHistories' instead.", true)]
        _hpanal = 10747009887331136917,
        [System.Obsolete("Use member 'SalesHistoryOptions' instead.", true)]
        _hparm = 2553156881794433527,
        [System.Obsolete("Use member 'PurchaseHistoryOptions' instead.", true)]
        _hpparm = 16348559630948434377,
        [System.Obsolete("Use member 'PersonnelOptions' instead.", true)]
        _hrparm = 15585434943946477231,
        [System.Obsolete("Use member 'SalesHistories' instead.", true)]
        _hsanal = 17571859791678874557,
        [System.Obsolete("Use member 'PersonnelSalaryHistories' instead.", true)]
        _hsltrn = 7667217485425454492,
        [System.Obsolete("Use member 'PersonnelAbsenceReasons' instead.", true)]
        _hsreas = 1135863690367453181,
        [System.Obsolete("Use member 'PersonnelTrainings' instead.", true)]
        _htrain = 8067703898403087898,
        [System.Obsolete("Use member 'PersonnelTrainingRecords' instead.", true)]
        _htrtrn = 3609018673314919061,
        [System.Obsolete("Use member 'PersonnelPatternHeaders' instead.", true)]
        _hwkpat = 6997999511594801763,
        [System.Obsolete("Use member 'PersonnelPatternDetails' instead.", true)]
        _hwpatd = 15566777577476249013,
        [System.Obsolete("Use member 'SOPAllocations' instead.", true)]
        _ialloc = 10301853192737622908,
        [System.Obsolete("Use member 'SystemIdTables' instead.", true)]
        _idtab = 2050446109610577623,
        [System.Obsolete("Use member 'SOPHeaders' instead.", true)]
        _ihead = 1335785229072397272,
        [System.Obsolete("Use member 'SOPOptions' instead.", true)]
        _iparm = 17958581873725526975,
        [System.Obsolete("Use member 'SOPTransactions' instead.", true)]
        _itran = 12627796425899265282,
        [System.Obsolete("Use member 'PegasusWebXchangeMobileOrderHeaders' instead.", true)]
        _iwxhead = 11407070751380312099,
        [System.Obsolete("Use member 'PegasusWebXchangeMobileOrderDetails' instead.", true)]
        _iwxtran = 9178304937705317189,
        [System.Obsolete("Use member 'CostingBatchHeaders' instead.", true)]
        _jbhead = 13576943763389564254,
        [System.Obsolete("Use member 'CostingBatchDetails' instead.", true)]
        _jbline = 17881944496862486663,
        [System.Obsolete("Use member 'CostingCostCodes' instead.", true)]
        _jccode = 18151588280134772598,
        [System.Obsolete("Use member 'CostingCostCodeRates' instead.", true)]
        _jccost = 3305705147866591921,
        [System.Obsolete("Use member 'CostingJobHeaders' instead.", true)]
        _jchead = 12276120906624256141,
        [System.Obsolete("Use member 'CostingJobDetails' instead.", true)]
        _jcline = 6013494356602763705,
        [System.Obsolete("Use member 'CostingContracts' instead.", true)]
        _jcntr = 7958577087531120768,
        [System.Obsolete("Use member 'CostingTypes' instead.", true)]
        _jctype = 1280606658193618631,
        [System.Obsolete("Use member 'CostingDepartments' instead.", true)]
        _jdept = 4794404045025057545,
        [System.Obsolete("Use member 'CostingEstimateHeaders' instead.", true)]
        _jehead = 8856680586381214929,
        [System.Obsolete("Use member 'CostingEstimateDetails' instead.", true)]
        _jeline = 17098220211908305720,
        [System.Obsolete("Use member 'CostingParameters' instead.", true)]
        _jparm = 9255571421961561435,
        [System.Obsolete("Use member 'CostingFrameworks' instead.", true)]
        _jphead = 8646910283665035372,
        [System.Obsolete("Use member 'CostingFrameworkDetails' instead.", true)]
        _jpline = 11722695187976206499,
        [System.Obsolete("Use member 'CostingRates' instead.", true)]
        _jrate = 14394237233096395612,
        [System.Obsolete("Use member 'CostingSubcontractors' instead.", true)]
        _jscon = 11452247412341734742,
        [System.Obsolete("Use member 'CostingSubcontractorTransactions' instead.", true)]
        _jsctr = 9725639803242731358,
        [System.Obsolete("Use member 'CostingJobCostingViews' instead.", true)]
        _jview = 5668261632156846822,
        [System.Obsolete("Use member 'CostingWorkInProgressItems' instead.", true)]
        _jwipr = 7197117285795949429,
        [System.Obsolete("Use member 'EditionCustomerProducts' instead.", true)]
        _lcprod = 18137565258729520155,
        [System.Obsolete("Use member 'EditionEdiFieldDefaults' instead.", true)]
        _ldefa = 2947888892960401245,
        [System.Obsolete("Use member 'EditionEdiLookupDetails' instead.", true)]
        _ldetl = 12206558165227261448,
        [System.Obsolete("Use member 'EditionEdiDocumentDefaults' instead.", true)]
        _ldocs = 11469277652367985456,
        [System.Obsolete("Use member 'EditionEdiFieldElements' instead.", true)]
        _lelem = 10641323575836931372,
        [System.Obsolete("Use member 'EditionHeaders' instead.", true)]
        _lihead = 4409490126349784917,
        [System.Obsolete("Use member 'EditionTransactions' instead.", true)]
        _litran = 17655601221152118516,
        [System.Obsolete("Use member 'EditionEdiMessages' instead.", true)]
        _lmess = 4102612650784302435,
        [System.Obsolete("Use member 'EditionPurchaseOrders' instead.", true)]
        _lphead = 1130223517825887529,
        [System.Obsolete("Use member 'EditionOrderLines' instead.", true)]
        _lpline = 13475191078331203829,
        [System.Obsolete("Use member 'EditionEdiSegmentDetails' instead.", true)]
        _lsegm = 18003303780083936065,
        [System.Obsolete("Use member 'EditionEdiPSheetDefaults' instead.", true)]
        _lsheet = 18208974562304375293,
        [System.Obsolete("Use member 'EditionEdiLookupTables' instead.", true)]
        _ltabl = 14746023050374869523,
        [System.Obsolete("Use member 'NominalAccounts' instead.", true)]
        _nacnt = 5780886725401983753,
        [System.Obsolete("Use member 'NominalBanks' instead.", true)]
        _nbank = 6027593534540383373,
        [System.Obsolete("Use member 'NominalBudgets' instead.", true)]
        _nbudg = 5658051950570236546,
        [System.Obsolete("Use member 'NominalCalendarDetails' instead.", true)]
        _nclndd = 450621229532848367,
        [System.Obsolete("Use member 'NominalCalendarHeaders' instead.", true)]
        _nclndh = 13955485924808897231,
        [System.Obsolete("Use member 'NominalCostCentres' instead.", true)]
        _ncntr = 14399291108349062932,
        [System.Obsolete("Use member 'NominalTranDetails' instead.", true)]
        _ndetail = 9638904014492250863,
        /// <summary>
        /// _ndetl and _ndetail look alike but lead to different tables, NominalPreJournals and
        /// NominalTranDetails. The extra names keep that split. NDetl, NJOURNAL and NominalJournal
        /// take the pre-journal code. NominalTranDetail, NominalTransactionDetail,
        /// NominalTransactionDetails and Nominal_NtranDetails take the transaction-detail code.
        /// </summary>
        [System.Obsolete("Use member 'NominalPreJournals' instead.", true)]
        _ndetl = 7785384916994317546,
        [System.Obsolete("Use member 'NominalDistributions' instead.", true)]
        _ndist = 1842499250043784532,
        [System.Obsolete("Use member 'SystemNextIds' instead.", true)]
        _nextid = 14302747307690384657,
        [System.Obsolete("Use member 'NominalFactors' instead.", true)]
        _nfact = 8580224202975801485,
        [System.Obsolete("Use member 'NominalPreJrlHeaders' instead.", true)]
        _nhead = 653451486227056140,
        [System.Obsolete("Use member 'NominalHistories' instead.", true)]
        _nhist = 8839303632694690718,
        [System.Obsolete("Use member 'NominalJournalMemos' instead.", true)]
        _njmemo = 2183985836730468989,
        [System.Obsolete("Use member 'NominalDepartments' instead.", true)]
        _njob = 10519872614828681694,
        [System.Obsolete("Use member 'NominalMatrixReportDetails' instead.", true)]
        _nmrdet = 10702112236513599679,
        [System.Obsolete("Use member 'NominalManagementReports' instead.", true)]
        _nmrep = 14896581305573828504,
        [System.Obsolete("Use member 'NominalManagementHeaderReports' instead.", true)]
        _nmrhed = 16473255253724629085,
        [System.Obsolete("Use member 'NominalOptions' instead.", true)]
        _nparm = 9886520521742345525,
        [System.Obsolete("Use member 'NominalProjects' instead.", true)]
        _nproj = 11589613126468066735,
        [System.Obsolete("Use member 'NominalReportKeys' instead.", true)]
        _nrpkey = 13287235564408807235,
        [System.Obsolete("Use member 'NominalSubTypes' instead.", true)]
        _nsubt = 1001140403686597608,
        [System.Obsolete("Use member 'NominalTransactions' instead.", true)]
        _ntran = 17698336147350066128,
        [System.Obsolete("Use member 'NominalTypes' instead.", true)]
        _ntype = 10471633592556990715,
        [System.Obsolete("Use member 'NominalVatTransfers' instead.", true)]
        _nvat = 2461001175530299214,
        [System.Obsolete("Use member 'NominalViews' instead.", true)]
        _nview = 679703593324364479,
        [System.Obsolete("Use member 'PurchaseAllocations' instead.", true)]
        _palloc = 14199378375966128477,
        [System.Obsolete("Use member 'PurchaseAnalysisSet' instead.", true)]
        _panal = 10084954127403986960,
        [System.Obsolete("Use member 'PurchaseSupplierAttributes' instead.", true)]
        _pcontattr = 655146483692275931,
        [System.Obsolete("Use member 'ReporterDashboardFiltersDs' instead.", true)]
        _pdbufs = 2272010637342926746,
        [System.Obsolete("Use member 'PurchaseRectfdAllocations' instead.", true)]
        _pdealloch = 12754814470229421851,
        [System.Obsolete("Use member 'PurchaseRectfdAllocTrans' instead.", true)]
        _pdealloct = 15548185339966222464,
        [System.Obsolete("Use member 'ReporterDashboardFiltersEs' instead.", true)]
        _pedufs = 96480199227597414,
        [System.Obsolete("Use member 'PurchasePirHeaders' instead.", true)]
        _phead = 11904407718056064732,
        [System.Obsolete("Use member 'PurchaseCreditorsHistories' instead.", true)]
        _phist = 6137284622767793393,
        [System.Obsolete("Use member 'PurchasePirLinesDetails' instead.", true)]
        _pline = 14680468907620597250,
        [System.Obsolete("Use member 'PurchaseLookups' instead.", true)]
        _plook = 12934081340313431726,
        [System.Obsolete("Use member 'PurchasePirMatchTables' instead.", true)]
        _pmatch = 14789833780118910419,
        [System.Obsolete("Use member 'PurchaseAccounts' instead.", true)]
        _pname = 18306864489409600031,
        [System.Obsolete("Use member 'PurchaseNominalTransfers' instead.", true)]
        _pnoml = 4057899492265094102,
        [System.Obsolete("Use member 'PurchaseOptions' instead.", true)]
        _pparm = 342051175131560528,
        [System.Obsolete("Use member 'PurchaseSupplierProfiles' instead.", true)]
        _pprfls = 7935231832700992879,
        [System.Obsolete("Use member 'PurchaseSupplyCodes' instead.", true)]
        _ppurch = 6486977059354454507,
        [System.Obsolete("Use member 'PurchaseReasonsForHoldings' instead.", true)]
        _preasn = 16646138448472304461,
        [System.Obsolete("Use member 'PurchaseTermsProfiles' instead.", true)]
        _pterms = 16156088141500972972,
        [System.Obsolete("Use member 'PurchaseTransactions' instead.", true)]
        _ptran = 5501653066786666609,
        [System.Obsolete("Use member 'PurchaseViews' instead.", true)]
        _pview = 13389538030600418616,
        [System.Obsolete("Use member 'SalesAllocations' instead.", true)]
        _salloc = 8657644631492905716,
        [System.Obsolete("Use member 'SalesAnalysisSet' instead.", true)]
        _sanal = 2353524862486020187,
        [System.Obsolete("Use member 'SalesCustomerAttributes' instead.", true)]
        _scontattr = 14734794734461436352,
        [System.Obsolete("Use member 'SalesRectfdAllocations' instead.", true)]
        _sdealloch = 433428695893782812,
        [System.Obsolete("Use member 'SalesRectfdAllocTrans' instead.", true)]
        _sdealloct = 2725421871298049159,
        [System.Obsolete("Use member 'SalesDebtorsHistories' instead.", true)]
        _shist = 13033532392051095852,
        [System.Obsolete("Use member 'SalesCorrespContents' instead.", true)]
        _sladlett = 8004901233673251645,
        /// <summary>
        /// The extra name SLADLOpts near the end differs from this member only in case and the
        /// underscore. It is set to SalesDebtMgmtOptions and carries that member's code, not this
        /// one's. Converting a stored _sladlopts code with a case-folding name match would
        /// therefore land on a different value.
        /// </summary>
        [System.Obsolete("Use member 'SalesDebtMgmtOptions' instead.", true)]
        _sladlopts = 17133240062837475919,
        [System.Obsolete("Use member 'SalesCreditManagementDiaryActions' instead.", true)]
        _slcmacts = 3420782950674026259,
        [System.Obsolete("Use member 'SalesLookups' instead.", true)]
        _slook = 17733447265445667655,
        [System.Obsolete("Use member 'SalesAccounts' instead.", true)]
        _sname = 17801276261258186329,
        [System.Obsolete("Use member 'SalesNominalTransfers' instead.", true)]
        _snoml = 7302922094311648732,
        [System.Obsolete("Use member 'SalesOptions' instead.", true)]
        _sparm = 9030701867435561913,
        [System.Obsolete("Use member 'SalesCustomerProfiles' instead.", true)]
        _sprfls = 13529403738807570454,
        [System.Obsolete("Use member 'SalesReasonsForDisputes' instead.", true)]
        _sreasn = 16705883419105841423,
        [System.Obsolete("Use member 'SalesCodes' instead.", true)]
        _ssale = 10995321986917808352,
        [System.Obsolete("Use member 'SalesTermsProfiles' instead.", true)]
        _sterms = 17759855054456143853,
        [System.Obsolete("Use member 'SalesTransactions' instead.", true)]
        _stran = 14270638655926418426,
        [System.Obsolete("Use member 'SalesViews' instead.", true)]
        _sview = 4973389606130871312,
        [System.Obsolete("Use member 'SalesGroups' instead.", true)]
        _swxsgrp = 3690299341572789822,
        [System.Obsolete("Use member 'ECVATCountries' instead.", true)]
        _vcntry = 12649156054605761084,
        [System.Obsolete("Use member 'ECVATCommodities' instead.", true)]
        _vcomm = 2796248592734464770,
        [System.Obsolete("Use member 'ECVATLookups' instead.", true)]
        _vlook = 14329930718851626194,
        [System.Obsolete("Use member 'PayrollBankDetails' instead.", true)]
        _wbank = 13763799055288344781,
        [System.Obsolete("Use member 'PayrollCalculationReports' instead.", true)]
        _wcarp = 5122122004809370300,
        [System.Obsolete("Use member 'PayrollCalendars' instead.", true)]
        _wclndr = 17165706256135092910,
        [System.Obsolete("Use member 'PayrollCoinages' instead.", true)]
        _wcnvd = 10688284984639583436,
        [System.Obsolete("Use member 'PayrollCompanyOnlineFilings' instead.", true)]
        _wconf = 177540301913154810,
        [System.Obsolete("Use member 'PayrollEmployeeContacts' instead.", true)]
        _wcontacts = 3016336572183292457,
        [System.Obsolete("Use member 'PayrollCompanyCarBenefits' instead.", true)]
        _wcrbnft = 5875449692682471515,
        [System.Obsolete("Use member 'PayrollControls' instead.", true)]
        _wctrl = 15447522994183418491,
        [System.Obsolete("Use member 'PayrollCoverLetterContents' instead.", true)]
        _wcvrlett = 13993634453450822401,
        [System.Obsolete("Use member 'PayrollDepartments' instead.", true)]
        _wdept = 15346822176281785308,
        [System.Obsolete("Use member 'PayrollEmpAttachOrders' instead.", true)]
        _weaos = 13384566038512410469,
        [System.Obsolete("Use member 'PayrollP60Histories' instead.", true)]
        _webp60 = 16841766455236135822,
        [System.Obsolete("Use member 'PayrollEeNiArchives' instead.", true)]
        _weiarc = 1438273922993224170,
        [System.Obsolete("Use member 'PayrollEeMainArchives' instead.", true)]
        _wenarc = 17341864179753631738,
        [System.Obsolete("Use member 'PayrollNics' instead.", true)]
        _wenic = 3689996099953986474,
        [System.Obsolete("Use member 'PayrollEmpAutoEnrols' instead.", true)]
        _wenrol = 4797266389545501196,
        [System.Obsolete("Use member 'PayrollEmpPensionDetails' instead.", true)]
        _wepen = 9786744127300239679,
        [System.Obsolete("Use member 'PayrollEmpPenHeldContribs' instead.", true)]
        _wephld = 15875723016786271725,
        [System.Obsolete("Use member 'PayrollSmpEmpDetails' instead.", true)]
        _wesmp = 1673523912880698965,
        [System.Obsolete("Use member 'PayrollPaterAdoptEmpDetls' instead.", true)]
        _wespp = 12590528388927843333,
        [System.Obsolete("Use member 'PayrollSspEmployeeQualifyingDays' instead.", true)]
        _wesqds = 1627387082370571843,
        [System.Obsolete("Use member 'PayrollSspEmpDailyDetails' instead.", true)]
        _wesspt = 7755047957352418988,
        [System.Obsolete("Use member 'PayrollEmpTaxCredits' instead.", true)]
        _wetxc = 15341839478823234024,
        [System.Obsolete("Use member 'PayrollFundingDetails' instead.", true)]
        _wfund = 10253246568467213173,
        [System.Obsolete("Use member 'PayrollGroupArchives' instead.", true)]
        _wgarc = 11363563114309541230,
        [System.Obsolete("Use member 'PayrollEeDpsActions' instead.", true)]
        _wggact = 2398927382927803504,
        [System.Obsolete("Use member 'PayrollDpsAudits' instead.", true)]
        _wggaud = 12776193030856456660,
        [System.Obsolete("Use member 'PayrollEeDpsHistories' instead.", true)]
        _wggeeh = 9635821398354471386,
        [System.Obsolete("Use member 'PayrollGovGatewayUsers' instead.", true)]
        _wggusr = 14207036932726875885,
        [System.Obsolete("Use member 'PayrollGroupOnlineFilings' instead.", true)]
        _wgonf = 3529710150290891177,
        [System.Obsolete("Use member 'PayrollGroups' instead.", true)]
        _wgrup = 11431856105265390678,
        [System.Obsolete("Use member 'PayrollHistories' instead.", true)]
        _whist = 1012426011202536936,
        [System.Obsolete("Use member 'PayrollTransactionHistories' instead.", true)]
        _whtran = 14875199621609704042,
        [System.Obsolete("Use member 'PayrollGenErDetails' instead.", true)]
        _wmisc = 18218302355147531517,
        [System.Obsolete("Use member 'PayrollEmployees' instead.", true)]
        _wname = 13347167776722858938,
        [System.Obsolete("Use member 'PayrollNiTables' instead.", true)]
        _wnitb = 6186314840635875425,
        [System.Obsolete("Use member 'PayrollNominalTransfers' instead.", true)]
        _wnoml = 5121501116117405354,
        [System.Obsolete("Use member 'PayrollEmployeeExtras' instead.", true)]
        _wnxtra = 2850263564888022107,
        [System.Obsolete("Use member 'PayrollEmpAllowances' instead.", true)]
        _wp32ea = 4708559829016574654,
        [System.Obsolete("Use member 'PayrollP32Payments' instead.", true)]
        _wp32py = 14064225318871006331,
        [System.Obsolete("Use member 'PayrollP32Transactions' instead.", true)]
        _wp32tr = 4578776232496869624,
        [System.Obsolete("Use member 'PayrollOptions' instead.", true)]
        _wparm = 10740654438902119493,
        [System.Obsolete("Use member 'PayrollPaymentsDeductns' instead.", true)]
        _wpayd = 964452200587129109,
        [System.Obsolete("Use member 'PayrollTaxTable1s' instead.", true)]
        _wpaye = 1011502831527921190,
        [System.Obsolete("Use member 'PayrollWelshTaxTables' instead.", true)]
        _wpayec = 11309740428517404260,
        [System.Obsolete("Use member 'PayrollScottishTaxTables' instead.", true)]
        _wpayes = 2238775241070110049,
        [System.Obsolete("Use member 'PayrollPwxDepartments' instead.", true)]
        _wpdept = 16727930608096752722,
        [System.Obsolete("Use member 'PayrollPensionGroups' instead.", true)]
        _wpngp = 4308969529663885417,
        [System.Obsolete("Use member 'PayrollPensionPaySources' instead.", true)]
        _wpnps = 4482447586573275823,
        [System.Obsolete("Use member 'PayrollPayPenSchPaymts' instead.", true)]
        _wpnpy = 15038204900744174172,
        [System.Obsolete("Use member 'PayrollPayPensionSchemes' instead.", true)]
        _wpnsc = 4481786451628805742,
        [System.Obsolete("Use member 'PayrollProfiles' instead.", true)]
        _wprof = 6271946285313464262,
        [System.Obsolete("Use member 'PayrollSconTransactions' instead.", true)]
        _wscon = 12095639556181073278,
        [System.Obsolete("Use member 'PayrollSspQdsProfDetails' instead.", true)]
        _wsqddt = 15993944554216690510,
        [System.Obsolete("Use member 'PayrollSspQdsProfHeaders' instead.", true)]
        _wsqdhr = 10222669218653376671,
        [System.Obsolete("Use member 'PayrollSspSmpParameters' instead.", true)]
        _wssmp = 7389682702771346737,
        [System.Obsolete("Use member 'PayrollSspTables' instead.", true)]
        _wsspt = 13292983366451761323,
        [System.Obsolete("Use member 'PayrollTransactions' instead.", true)]
        _wtran = 14183299935428981977,
        [System.Obsolete("Use member 'PayrollViews' instead.", true)]
        _wview = 10650123287908620439,
        [System.Obsolete("Use member 'SystemCompanyControls' instead.", true)]
        _zcodat = 8520251700071970693,
        [System.Obsolete("Use member 'SystemContacts' instead.", true)]
        _zcontacts = 1788647605859183754,
        [System.Obsolete("Use member 'SystemPostingLockTables' instead.", true)]
        _zlock = 11161034457844701442,
        [System.Obsolete("Use member 'SystemNotes' instead.", true)]
        _znotes = 7710721300735197640,
        [System.Obsolete("Use member 'SystemSpoolControls' instead.", true)]
        _zpool = 9871885694567258454,
        [System.Obsolete("Use member 'SalesCorrespHistories' instead.", true)]
        _zpubhist = 2470844131661540099,
        [System.Obsolete("Use member 'SalesReverseChargeHistories' instead.", true)]
        _zrcsl = 14454496389155635249,
        [System.Obsolete("Use member 'SystemVatRates' instead.", true)]
        _ztax = 3368811434205668290,
        [System.Obsolete("Use member 'SystemVatSubmissions' instead.", true)]
        _zvonline = 8297423746124930331,
        [System.Obsolete("Use member 'SystemVatTransactions' instead.", true)]
        _zvtran = 8152005767489659298,
        [System.Obsolete("Use member 'SystemPwxAuditTables' instead.", true)]
        _zwxaudit = 5399810383968231935,
        [System.Obsolete("Use member 'SystemPwxBatchHeaders' instead.", true)]
        _zwximb = 6241243346447245679,
        [System.Obsolete("Use member 'SystemPwxChangeRequests' instead.", true)]
        _zwximc = 3723714089769380166,
        [System.Obsolete("Use member 'SystemPwxChangedFields' instead.", true)]
        _zwximf = 10237724293620656044,
        [System.Obsolete("Use member 'PegasusWebXchangePwxOrderDetails' instead.", true)]
        _zwximsdd = 6375776525627228009,
        [System.Obsolete("Use member 'PegasusWebXchangePwxOrderHeaders' instead.", true)]
        _zwximsdh = 7140504570411641915,
        [System.Obsolete("Use member 'SystemPwxChangedTables' instead.", true)]
        _zwximt = 10701189180391493773,
        [System.Obsolete("Use member 'PegasusWebXchangeTimesheetEmployeeDetails' instead.", true)]
        _zwximtse = 3443827304102266369,
        [System.Obsolete("Use member 'PegasusWebXchangeTimesheetPaymentDeductions' instead.", true)]
        _zwximtsh = 8233234858064277746,
        [System.Obsolete("Use member 'PegasusWebXchangeTimesheetSectionDetails' instead.", true)]
        _zwximtss = 5129869869843975494,
        [System.Obsolete("Use member 'PegasusWebXchangeTaskMappings' instead.", true)]
        _zwxtskmp = 3905038502085802894,
        [System.Obsolete("Use member 'SystemExchangeRates' instead.", true)]
        _zxchg = 7811401492795831948,
        /// <summary>
        /// Descriptive members start here and are the names code should use. They appear in the
        /// same order as the short aliases above, so the alias for a given table can be found at
        /// the same position in the first block. Their codes are independent of the alias codes.
        /// </summary>
        CashbookEcbActivityLogs = 11215616857165793379,
        /// <summary>
        /// Codes in this block are unrelated to position or module. CashbookBatchNos
        /// (8199562768066562811) is smaller than the CashbookEcbActivityLogs code before it. The
        /// cashbook members alone spread from 63405729280144374 (CashbookRecurringTransactions) to
        /// 18378696723635654718 (CashbookEcbPaymentHeaders). A range test such as code &gt;= x
        /// &amp;&amp; code &lt; y therefore cannot pick out one module's tables, so membership has
        /// to be decided member by member.
        /// </summary>
        CashbookBatchNos = 8199562768066562811,
        /// <summary>
        /// Enum member values are compile-time constants, and the compiler copies them into each
        /// assembly that names the member. Changing a code here would leave already-built callers
        /// and stored data on the old number until both are rebuilt or migrated. The old number
        /// would then match no member at all.
        /// </summary>
        CashbookEcbBankBalances = 7482090550922282267,
        /// <summary>
        /// The enum has no FlagsAttribute and its codes are not bit masks. Combining members with |
        /// produces a number that stands for no table, and HasFlag between two members gives a
        /// result with no meaning. Each value identifies exactly one table.
        /// </summary>
        CashbookEcbFunctions = 8532236603845376739,
        /// <summary>
        /// This code is above long.MaxValue. An unchecked cast to long gives 18281495398435279223 -
        /// 18446744073709551616 = -165248675274272393. Casting that long back with
        /// unchecked((ulong)value) restores 18281495398435279223, and the enum value rebuilt from
        /// it equals CashbookEcbFunctionParams again.
        /// </summary>
        CashbookEcbFunctionParams = 18281495398435279223,
        CashbookEcbSoftwareNames = 3558530648502938719,
        CashbookEcbCodeConversions = 15190713927280202813,
        CashbookEcbDataMappings = 18291640124832598584,
        CashbookEcbPaymentDetails = 13325080258294895600,
        /// <summary>
        /// Four extra names, AEntry, Aentry, CBEntry and CashBook, are set to this member and hold
        /// this same code. A switch may carry only one case label for the value, because the
        /// compiler rejects a second label that names another of these aliases. Enum.GetName or
        /// ToString on the value may return any of the five names, so text produced from it cannot
        /// be relied on to read CashbookEntries.
        /// </summary>
        CashbookEntries = 15468877650040354971,
        CashbookEcbHookNames = 2085074243609731374,
        CashbookEcbPaymentHeaders = 18378696723635654718,
        /// <summary>
        /// ANoml and CashbookNominalTransfer are bound to this member. The similarly worded
        /// NominalTransfer is bound to NominalVatTransfers, and STOCK is bound to
        /// StockNominalTransfers. The word Transfer in an extra name does not tell which transfer
        /// table it reaches, so each one has to be read from its declaration.
        /// </summary>
        CashbookNominalTransfers = 15477768575457440602,
        CashbookOptions = 17035385875164471089,
        CashbookPayeeNames = 9068316343389913521,
        CashbookRecurringEntries = 671563202517300475,
        CashbookRecurringTransactions = 63405729280144374,
        CashbookEcbScriptLines = 8674054838012422290,
        CashbookEcbScripts = 16748440780617093633,
        CashbookEcbStatements = 12311263749382244308,
        CashbookTransactionsLines = 2407833155166009745,
        /// <summary>
        /// Cbtype and the lower-case atype are bound to this member and share its code. The
        /// obsolete _atype has a code of its own. So atype == CashbookTypes holds, while a stored
        /// _atype code compares unequal to both.
        /// </summary>
        CashbookTypes = 7874305080578856828,
        /// <summary>
        /// The extra names SysAdminAudit and SysUserAudit are not aliases of this member, since
        /// each carries its own literal code. A check for the audit table written against
        /// SystemAuditLogs does not match values holding either of them.
        /// </summary>
        SystemAuditLogs = 13086086616030937119,
        /// <summary>
        /// No member anywhere in the enum has the code 0. default(CompanyTables), as held by an
        /// unassigned field, therefore names no table. Enum.IsDefined returns false for it and
        /// ToString gives "0", which makes a forgotten assignment visible instead of silently
        /// selecting a table.
        /// </summary>
        BacsSequences = 895434460243844543,
        /// <summary>
        /// Stock, bill-of-materials and gateway-category tables follow. The BOM members are placed
        /// where their short names' alphabetical position put them, between stock members.
        /// </summary>
        StockBatchNumbers = 2260294062750004402,
        StockBatchedSerials = 15541745853496140365,
        StockCarriers = 10323139266418596823,
        StockCategories = 15711023196482754023,
        StockPriceDetails = 16722041859303325586,
        StockDiscountMatrixes = 4089473383030979529,
        StockProfiles = 546285480977710633,
        StockGRNHeaders = 2413737385872614447,
        StockGRNLines = 4083734605661335463,
        BOMWorkOrders = 3419426954222351775,
        StockHistoricalStocks = 8398223549617969581,
        BOMWOrderLines = 2647742775337809039,
        /// <summary>
        /// clist, cdetl and cdisc at the end of the enum are bound to StockPriceLists,
        /// StockPriceDetails and StockDiscountMatrixes. They carry these descriptive codes, not the
        /// codes of _clist, _cdetl and _cdisc, so the lower-case spellings are live aliases while
        /// the underscored ones stay separate values.
        /// </summary>
        StockPriceLists = 17140945816148659724,
        StockLandedCostGroups = 17430520473288452231,
        StockLandedCostTypes = 7642525058498579999,
        StockGRNLinesMatcheds = 325353475443188355,
        /// <summary>
        /// Stock and cname are bound to StockItems. STOCK, which differs from Stock only in case,
        /// is bound to StockNominalTransfers. Case-sensitive Enum.Parse keeps the two apart, but
        /// parsing with ignoreCase set to true, or any lookup that folds case, cannot tell which of
        /// the two tables was meant.
        /// </summary>
        StockItems = 6100657631360666026,
        StockNominalTransfers = 17709297840767085880,
        StockNameExtras = 14101585891973870971,
        StockParameters = 17486198082523773217,
        StockRTVHeaders = 12957569252166181104,
        StockRTVLines = 2457046161981029167,
        StockSerialNumbers = 7926860409574612205,
        StockBatchSplits = 18419237769430225992,
        BOMAssemblyComponents = 6524102920587692548,
        /// <summary>
        /// cstwh is bound to this member. StockWarehouse, one letter short of StockWarehouses, is
        /// bound to StockWarehouses instead. The per-warehouse table and the warehouse table
        /// therefore keep separate codes even though their extra names look alike.
        /// </summary>
        StockPerWarehouses = 16480150865438794914,
        StockTakeProfiles = 6541778579606707367,
        StockTraceableItems = 18226136503456881902,
        StockTrackingOfItems = 946942850782554402,
        /// <summary>
        /// ctran is bound to this member and equals it. The obsolete _ctran, whose message also
        /// names StockTransactions, keeps its own code. A stored _ctran value is therefore not a
        /// StockTransactions value.
        /// </summary>
        StockTransactions = 10727870145234222337,
        StockTransactionExtras = 14767486330184073417,
        StockViews = 5968888154394121304,
        StockWarehouses = 4142157183142851307,
        GatewayCategories = 11039836468276461841,
        POPAuthorities = 17462463035581779475,
        POPPurchasingDepartments = 8320164361431087087,
        /// <summary>
        /// CRM and service (Zaltato / ZALTATO) members are interleaved here in the order of their short
        /// names. Both capitalisations of the service prefix occur. Since member names are
        /// case-sensitive in C#, each one must be referenced exactly as declared.
        /// </summary>
        CRMContactActivities = 11348840478278053005,
        CRMActivities = 1991119772497327201,
        CRMActivityResults = 7330548068723877246,
        CRMActivityTypes = 217278366321452175,
        CRMContactAddresses = 14562522219566946741,
        ZALTATOHelpdeskAccessoryLinks = 9637955950091410544,
        ZALTATOServiceContractBalances = 47960047198018285,
        CRMRemoteTableChanges = 12233755356273225319,
        CRMRemotetContactChanges = 11337661337545233080,
        ZALTATOCompetitiveProducts = 8418413748988762336,
        ZALTATOStockFields = 6019427531730857700,
        CRMCompanies = 8590757678240164437,
        CRMContacts = 5400978012893028337,
        CRMUserDefinedFields = 2108004718963612602,
        CRMContactGroupLinks = 1206514231874642198,
        CRMContactProcessingPurposes = 10250674589652780526,
        CRMOptions = 5993761536523033210,
        CRMContactViews = 516179525004114238,
        CRMDepartments = 4579792772475227152,
        ZALTATOWorksheetDockets = 13523013930137683091,
        ZaltatoServiceAreas = 6064840674660497438,
        ZaltatoServEngSkills = 10583617373872876785,
        ZaltatoServiceTeamLinks = 11701494311643247185,
        ZaltatoServiceEquipmentSkills = 6089900948521800891,
        ZaltatoEquipmentTypes = 14536133302949743430,
        ZaltatoEquipmentRegisters = 15623474574272510234,
        ZaltatoEquipmentComponents = 6809787920878330449,
        ZaltatoHelpdeskFaultCodes = 11376108875978497047,
        CRMGroups = 8964445775685999041,
        POPModelOrderHeaders = 13195194405904057182,
        ZaltatoHelpdeskCalls = 15635668631946545312,
        ZaltatoHelpdeskEquipmentLinks = 3303466837378955521,
        CRMContactWorkingPatterns = 14209498388142811239,
        CRMRemoteHighKeyValues = 7575664872034753937,
        CRMNextIDs = 4571096505405498965,
        ZaltatoImporterLocks = 1397640424715772407,
        CRMIndustryCategories = 17777450806611005088,
        ZaltatoHelpdeskJobTypes = 15297579752143958839,
        CRMJobTitles = 1507225161013444922,
        CRMRemotePrimaryKeyMappings = 3051115784182858915,
        ZaltatoKnowledgeBases = 7308054775148699789,
        CRMRemoteLaptopOptions = 4978205063132488267,
        POPModelOrderLines = 16694551942407104966,
        ZaltatoEquipmentLocationGroups = 6685504622826703354,
        CRMNotes = 11182654047449060946,
        CRMCompanyCategories = 14059914436985873412,
        CRMOpportunityViews = 13019079207467925306,
        ZaltatoServicePeriodLinks = 12654703890550395052,
        ZaltatoProjectPhases = 195354040797125200,
        ZaltatoPhaseTemplateDetails = 18067141599366545373,
        ZaltatoPhaseTemplateHeaders = 6546359340454693492,
        ZaltatoBillingPriorities = 7270287917638287595,
        CRMGDPRProcessingPurposes = 7692702157051326217,
        ZaltatoServiceProductTypes = 17528077242246939340,
        CRMReferralMethods = 5881982068289925696,
        CRMRemoteAuditLogs = 11469059142569113115,
        CRMRemoteTableRules = 7002643362095381157,
        ZaltatoResourceSchedulers = 17640487627119496653,
        ZaltatoSamples = 4323124017751233436,
        ZaltatoSvcAreas = 14177714594185338810,
        ZaltatoSummarySchedulers = 8505876653068299830,
        ZaltatoServiceContracts = 8982557154622405587,
        ZaltatoServiceContractItems = 2461520230723852275,
        ZaltatoServicePeriods = 12305873128746229062,
        ZaltatoContractTypes = 13293482872919775263,
        CRMRemoteSessionContactIds = 6700456506217603958,
        ZaltatoServiceContractGroups = 5760716021119752277,
        ZaltatoServiceSkillGroups = 11186889618212881871,
        ZaltatoHelpdeskSlaProfiles = 6184918255917870580,
        CRMGDPRSpecialConditions = 14200475105867717449,
        CRMSalesProjects = 300959078241232563,
        CRMSalesOppResultReasons = 15202105315674756775,
        ZaltatoServiceContractPos = 18099172646771742695,
        CRMSalesStages = 14924368448500086015,
        ZaltatoServiceContractTrans = 8823220027589275174,
        CRMSalesTypes = 10048376211548487120,
        ZaltatoServiceTeams = 12567470691993569727,
        CRMMailMergeTemplates = 8288718817542826897,
        ZaltatoServiceTransactionCodes = 14500834944482104561,
        CRMUserPreferences = 10837569177779051308,
        ZaltatoHelpdeskAccessories = 9967583143891247670,
        /// <summary>
        /// Purchasing (POP) members follow. POPModelOrderHeaders and POPModelOrderLines appear
        /// earlier, among the CRM block, because of where their short names sort.
        /// </summary>
        POPIndividuals = 6480361438644622098,
        /// <summary>
        /// DoDoc, DoHead and DoLine near the end are bound to POPUncommittedDocuments,
        /// POPPurchaseOrders and POPOrderLines, the same tables the messages on _dodoc, _dohead and
        /// _doline name. POReq, by contrast, has its own code and equals neither
        /// POPRequisitionHeaders nor POPRequisitionLines.
        /// </summary>
        POPUncommittedDocuments = 13223401318068935299,
        POPPurchaseOrders = 15422023883459103363,
        POPOrderLines = 6438933196238522298,
        POPParameters = 13589593483198042332,
        POPRequisitionHeaders = 3012189370539974611,
        POPRequisitionLines = 15952385362125003972,
        POPSupplierProducts = 12023781337446226896,
        /// <summary>
        /// GECustomFieldDatas and GECustomFields sit among the fixed-asset members because their
        /// short names share the 'f' prefix.
        /// </summary>
        FixedAssetsAssets = 2013019682100292616,
        FixedAssetsAssetDetails = 673313303726813986,
        FixedAssetsAssetLocations = 16749083285378923871,
        FixedAssetsCategories = 6397732710242743872,
        GECustomFieldDatas = 2478779014462205338,
        FixedAssetsCategoryGroups = 15563712173438139163,
        GECustomFields = 12719553947602117130,
        FixedAssetsInsuranceCompanies = 6763115529367335979,
        FixedAssetsLocations = 3850598222256073997,
        FixedAssetsNominalTransfers = 2015783901116321286,
        FixedAssetsOptions = 7189667868511476696,
        FixedAssetsTransactions = 562567700675036587,
        FixedAssetsTransactionsExtras = 5854460710363984466,
        /// <summary>
        /// Personnel members follow. The sales and purchase history members are placed inside this
        /// run because their short names begin with 'h' as well.
        /// </summary>
        PersonnelAbsenceRecords = 10954929339359828347,
        PersonnelBenefits = 9838397017197725954,
        PersonnelBankHolidays = 1118291881739329082,
        PersonnelDisciplines = 15056474804392133604,
        PersonnelDisciplineRecords = 5070865754256837149,
        PersonnelEthnics = 7621659513543311745,
        PersonnelEmployeePatterns = 9888467825068547040,
        PersonnelJobDetails = 8837669500912251143,
        PersonnelJobsFiles = 5520311028095888351,
        PersonnelMaritalStatusFiles = 5427600285681543449,
        PersonnelEmployees = 3337244972906029202,
        /// <summary>
        /// PurchaseHistory is bound to this member. AccountsAnalysisPurchaseHistory and
        /// PurchaseHistoryDetail each carry a literal code, so they are distinct values that never
        /// compare equal to PurchaseHistories.
        /// </summary>
        PurchaseHistories = 8027522602367850201,
        SalesHistoryOptions = 9548111049676513279,
        PurchaseHistoryOptions = 1279828892335838623,
        PersonnelOptions = 15795391316670103410,
        /// <summary>
        /// SalesHistory is bound to this member. AccountsAnalysisSalesHistory, SalesHistoryDetail
        /// and the lower-case sahist each carry their own code and are separate values, despite the
        /// shared wording.
        /// </summary>
        SalesHistories = 4774752287901061732,
        PersonnelSalaryHistories = 14006029079988598959,
        PersonnelAbsenceReasons = 16589080177008581940,
        PersonnelTrainings = 11092477591669830889,
        PersonnelTrainingRecords = 1364617450160630239,
        PersonnelPatternHeaders = 127312019219023741,
        PersonnelPatternDetails = 5830414618810911037,
        /// <summary>
        /// Sales order (SOP), system id table and web exchange mobile order members follow. These
        /// are followed by costing and edition members.
        /// </summary>
        SOPAllocations = 14213165712527768642,
        /// <summary>
        /// System_IdNumbers near the end is bound to this member. The underscore is part of that
        /// name, so it must be written exactly so in source and in text passed to Enum.Parse.
        /// </summary>
        SystemIdTables = 11971985295857167781,
        SOPHeaders = 3862312829440500433,
        SOPOptions = 13138610266804711233,
        SOPTransactions = 10561109559706333266,
        PegasusWebXchangeMobileOrderHeaders = 11716827691375556261,
        PegasusWebXchangeMobileOrderDetails = 12064903535442035347,
        CostingBatchHeaders = 12349231125105915961,
        CostingBatchDetails = 6607694845245993634,
        CostingCostCodes = 2806141181249751979,
        CostingCostCodeRates = 6762875787644249746,
        CostingJobHeaders = 2289275168776938311,
        CostingJobDetails = 10377239299382923023,
        CostingContracts = 14753203942407403458,
        /// <summary>
        /// CostingType, one letter short of this name, is bound to CostingTypes and shares its
        /// code. Either spelling gives the same value, and ToString may print either one.
        /// </summary>
        CostingTypes = 14838174563925109904,
        CostingDepartments = 7249049350073732728,
        CostingEstimateHeaders = 14806642459723832995,
        CostingEstimateDetails = 1158743049607660077,
        CostingParameters = 5334646746217745849,
        CostingFrameworks = 17251421892490119111,
        CostingFrameworkDetails = 7001669652199096028,
        CostingRates = 14342683347058038418,
        CostingSubcontractors = 12747586250629120723,
        CostingSubcontractorTransactions = 6706017995340673091,
        CostingJobCostingViews = 14849961024741542306,
        CostingWorkInProgressItems = 4299445770508214687,
        EditionCustomerProducts = 5064544951753949232,
        EditionEdiFieldDefaults = 16347377767617126749,
        EditionEdiLookupDetails = 11027333213917896802,
        EditionEdiDocumentDefaults = 14508640880375631500,
        EditionEdiFieldElements = 16596193737831224313,
        EditionHeaders = 12717353759053837947,
        EditionTransactions = 13732043201582116848,
        EditionEdiMessages = 11247541418986076410,
        EditionPurchaseOrders = 18311678992175342166,
        EditionOrderLines = 15494059113182630945,
        EditionEdiSegmentDetails = 6826780500203460406,
        EditionEdiPSheetDefaults = 13094490966195024539,
        EditionEdiLookupTables = 11865118945555009015,
        /// <summary>
        /// Nominal ledger members follow. SystemNextIds is placed among them by its short name's
        /// sort position.
        /// </summary>
        NominalAccounts = 3711530510319186614,
        NominalBanks = 8528528180316968265,
        NominalBudgets = 11769752468066464934,
        /// <summary>
        /// NCALDETL, NcalDetl, NominalCalendarDetail and Nominal_Calendar_Details are all bound to
        /// this member. NCALDETL and NcalDetl differ only in case but share one value, so a
        /// case-folding lookup that matches either of them still reaches the same table.
        /// </summary>
        NominalCalendarDetails = 4849116525434940514,
        /// <summary>
        /// NcalHead and Nominal_CalendarHeader are bound to this member and share its code. They
        /// stay apart from the calendar-detail names bound to NominalCalendarDetails.
        /// </summary>
        NominalCalendarHeaders = 10123795206095204942,
        NominalCostCentres = 169011903112109160,
        NominalTranDetails = 11536794675659111219,
        NominalPreJournals = 4628913596350516263,
        NominalDistributions = 2169468795805366909,
        SystemNextIds = 8223728148953356295,
        NominalFactors = 7132380415253134002,
        NominalPreJrlHeaders = 16195806176427460144,
        /// <summary>
        /// NHist, NHistory, NMONHIST, NomTotl and NominalHistory are bound to this member. NCHIST
        /// and NMasterHistory carry literal codes of their own and are not history aliases in
        /// value, despite their names.
        /// </summary>
        NominalHistories = 2103654049895689855,
        NominalJournalMemos = 15459399443079016988,
        NominalDepartments = 8587871494134794168,
        NominalMatrixReportDetails = 2433354087069632203,
        NominalManagementReports = 7780673925955245380,
        NominalManagementHeaderReports = 18105349346545914382,
        /// <summary>
        /// NCntrl, NParam and Nominal_Options are bound to this member. NMasterOption has its own
        /// code and is therefore a different value from NominalOptions.
        /// </summary>
        NominalOptions = 6592778493898602057,
        NominalProjects = 7614349547057263901,
        NominalReportKeys = 18415421854102775197,
        /// <summary>
        /// NACNCAT, NominalSubType, NominalSubtype and Nominal_SubType are bound to this member.
        /// NominalSubType and NominalSubtype differ only in the case of one letter and share this
        /// value.
        /// </summary>
        NominalSubTypes = 16087676143619235708,
        /// <summary>
        /// NAcledger, NOMTRAN, NTran, NominalLedger, NominalTransaction, NominalTransactionHeader,
        /// NominalTransactionHeaders and Nominal_Ntran are all bound to this member. The
        /// transaction-detail names are bound to NominalTranDetails instead. Header wording and
        /// transaction wording therefore reach this same table, while detail wording reaches the
        /// other one.
        /// </summary>
        NominalTransactions = 9713733036443645447,
        NominalTypes = 237712597641346347,
        /// <summary>
        /// NominalTransfer is bound to this member, so code naming NominalTransfer works on the VAT
        /// transfer table. It does not reach the cashbook, stock, purchase, sales, fixed-asset or
        /// payroll transfer tables.
        /// </summary>
        NominalVatTransfers = 11005896881717597334,
        NominalViews = 7787721527890744868,
        /// <summary>
        /// Purchase ledger members follow. The two ReporterDashboardFilters members are placed
        /// inside this run by their short names' position.
        /// </summary>
        PurchaseAllocations = 5963364386765341389,
        PurchaseAnalysisSet = 769613431801224896,
        PurchaseSupplierAttributes = 213762718395294343,
        ReporterDashboardFiltersDs = 2220082802771324761,
        PurchaseRectfdAllocations = 217924243890423692,
        PurchaseRectfdAllocTrans = 2018358834313707445,
        ReporterDashboardFiltersEs = 9660344960477610169,
        PurchasePirHeaders = 4206035739741833181,
        PurchaseCreditorsHistories = 15083269453335113699,
        PurchasePirLinesDetails = 3876185578023473041,
        PurchaseLookups = 3439344432573501149,
        PurchasePirMatchTables = 12209950665482125676,
        /// <summary>
        /// PName is bound to this member and holds its code, not that of _pname. PurchaseCreditors
        /// has its own code, and PurchaseCreditHistory and PurchaseCreditorHistory are bound to
        /// PurchaseCreditorsHistories. So neither credit-wording name equals PurchaseAccounts.
        /// </summary>
        PurchaseAccounts = 16573741890602693545,
        PurchaseNominalTransfers = 12876299364630296005,
        /// <summary>
        /// PurchaseLedgerControl and PurchaseOption are bound to this member and share its code.
        /// </summary>
        PurchaseOptions = 3723111567704349734,
        PurchaseSupplierProfiles = 16612096429148424157,
        PurchaseSupplyCodes = 8246978392186439280,
        PurchaseReasonsForHoldings = 7620009586770243379,
        PurchaseTermsProfiles = 15294901244216834168,
        PurchaseTransactions = 13640630217824013957,
        PurchaseViews = 1051797668208591008,
        /// <summary>
        /// Sales ledger members follow, then EC VAT members.
        /// </summary>
        SalesAllocations = 7890079611708180896,
        SalesAnalysisSet = 8019239095526079701,
        SalesCustomerAttributes = 10385181586112254370,
        SalesRectfdAllocations = 4519615556603088271,
        SalesRectfdAllocTrans = 11057156062146340976,
        /// <summary>
        /// SalesCreditHistory is bound to this member. The matching purchase wording,
        /// PurchaseCreditHistory, is bound to PurchaseCreditorsHistories. Each ledger's
        /// credit-history name stays within its own ledger.
        /// </summary>
        SalesDebtorsHistories = 17894542129503287906,
        SalesCorrespContents = 10912166247656160657,
        /// <summary>
        /// SLADLOpts and SalesDebtMgmtOption are bound to this member and share its code. The
        /// obsolete _sladlopts keeps a separate code.
        /// </summary>
        SalesDebtMgmtOptions = 16371906349309817635,
        SalesCreditManagementDiaryActions = 15426811436387740597,
        SalesLookups = 18018998109517515747,
        /// <summary>
        /// The lower-case sname is bound to this member and equals it. The obsolete _sname holds a
        /// different code, so removing the underscore changes the value.
        /// </summary>
        SalesAccounts = 9212725767154430071,
        SalesNominalTransfers = 17770419303313763980,
        /// <summary>
        /// SalesLedgerControl is bound to this member, matching the way PurchaseLedgerControl is
        /// bound to PurchaseOptions.
        /// </summary>
        SalesOptions = 17314665710269541482,
        SalesCustomerProfiles = 9659464370974837760,
        SalesReasonsForDisputes = 3215246134109257650,
        SalesCodes = 11952919369440541316,
        SalesTermsProfiles = 2923632874904783857,
        SalesTransactions = 3072378217122733310,
        SalesViews = 7624445827022166355,
        SalesGroups = 13362787795193915478,
        ECVATCountries = 1601889249987219720,
        ECVATCommodities = 15742132432644853448,
        ECVATLookups = 11511118677494276639,
        /// <summary>
        /// Payroll members follow, from here to PayrollViews.
        /// </summary>
        PayrollBankDetails = 15754438747402858671,
        PayrollCalculationReports = 4930749408852157414,
        PayrollCalendars = 3489283497493794630,
        PayrollCoinages = 212567673656967582,
        PayrollCompanyOnlineFilings = 362412898887790968,
        PayrollEmployeeContacts = 11763922120550314004,
        PayrollCompanyCarBenefits = 17874849620365691936,
        PayrollControls = 5322170319069835504,
        PayrollCoverLetterContents = 11120081730929710531,
        PayrollDepartments = 10302290929035374768,
        PayrollEmpAttachOrders = 4225951978160026334,
        PayrollP60Histories = 1625092585217689379,
        PayrollEeNiArchives = 16159275561548131853,
        PayrollEeMainArchives = 6748889388529133057,
        PayrollNics = 15539201263028964306,
        PayrollEmpAutoEnrols = 10205071305969859227,
        PayrollEmpPensionDetails = 4978884813214315483,
        PayrollEmpPenHeldContribs = 1344686560108960897,
        PayrollSmpEmpDetails = 932339356599394393,
        PayrollPaterAdoptEmpDetls = 15387122058755148345,
        PayrollSspEmployeeQualifyingDays = 2120094508399445798,
        PayrollSspEmpDailyDetails = 14358338336714637948,
        PayrollEmpTaxCredits = 2019046955191379647,
        PayrollFundingDetails = 17982916393338688488,
        PayrollGroupArchives = 7289140909116354227,
        PayrollEeDpsActions = 1149340650291501668,
        PayrollDpsAudits = 17960251788356638525,
        PayrollEeDpsHistories = 6522314917326001902,
        PayrollGovGatewayUsers = 2739356705596403824,
        PayrollGroupOnlineFilings = 15259350507791498066,
        /// <summary>
        /// PayGrp is bound to this member and shares its code.
        /// </summary>
        PayrollGroups = 17347110141816931893,
        PayrollHistories = 94811347142983630,
        PayrollTransactionHistories = 15841783187447682239,
        PayrollGenErDetails = 370556382095607162,
        /// <summary>
        /// WEmpHd is bound to this member. PayrollPersonnels carries its own code, and
        /// PersonnelEmployees is a separate descriptive member. None of these three names equals
        /// another.
        /// </summary>
        PayrollEmployees = 7012560537406228452,
        PayrollNiTables = 6388444782900119001,
        PayrollNominalTransfers = 18105987424202808021,
        PayrollEmployeeExtras = 10756920739008568465,
        PayrollEmpAllowances = 11947442609089016968,
        PayrollP32Payments = 987517263305900973,
        PayrollP32Transactions = 10870747936866557757,
        PayrollOptions = 8689259204263036880,
        /// <summary>
        /// wPayD is bound to this member and holds this code, not the 964452200587129109 of _wpayd.
        /// </summary>
        PayrollPaymentsDeductns = 1225250525410427469,
        PayrollTaxTable1s = 1749904206387752473,
        PayrollWelshTaxTables = 886845696637091170,
        PayrollScottishTaxTables = 13567663308147917510,
        PayrollPwxDepartments = 2383185688371586074,
        PayrollPensionGroups = 1307965133842966785,
        PayrollPensionPaySources = 18157327685954503169,
        PayrollPayPenSchPaymts = 4106551444666871230,
        PayrollPayPensionSchemes = 1996637734191324106,
        PayrollProfiles = 5023320036450124073,
        PayrollSconTransactions = 6898843851665551352,
        PayrollSspQdsProfDetails = 659766622619850435,
        PayrollSspQdsProfHeaders = 9967853222433084458,
        PayrollSspSmpParameters = 11145551304797216741,
        PayrollSspTables = 8888234978083641496,
        /// <summary>
        /// WTrnHd is bound to this member and shares its code.
        /// </summary>
        PayrollTransactions = 16505291917402751564,
        PayrollViews = 1945803236128844581,
        /// <summary>
        /// System, VAT, web exchange and exchange-rate members close the enum.
        /// SalesCorrespHistories and SalesReverseChargeHistories sit here by the position of their
        /// short names. Adding a new table means choosing a code not already used by either block.
        /// Otherwise it becomes an alias of an existing member.
        /// </summary>
        SystemCompanyControls = 7187655975473010814,
        SystemContacts = 16158405941500917590,
        SystemPostingLockTables = 7961173957201594016,
        SystemNotes = 12532301635900199140,
        /// <summary>
        /// SystemSpoolControl, NominalZpool, ZPOOL and ZPool are bound here, so five names share
        /// this code. Enum.GetValues returns one entry per declared name, ordered by unsigned value
        /// rather than by declaration. This code therefore appears five times, and obsolete short
        /// codes appear as well. A loop over GetValues that treats each entry as a distinct table
        /// needs to de-duplicate first.
        /// </summary>
        SystemSpoolControls = 11658579921288201329,
        SalesCorrespHistories = 12193097132245685415,
        SalesReverseChargeHistories = 10191341723382050860,
        /// <summary>
        /// VRateHd is bound to this member and shares its code.
        /// </summary>
        SystemVatRates = 15471814105627713968,
        /// <summary>
        /// SystemVatSubmissionsTable is bound to this member and shares its code.
        /// </summary>
        SystemVatSubmissions = 16442342877388995764,
        /// <summary>
        /// SystemVatTransaction, VTrnHd and ZVTRAN are bound to this member and share its code.
        /// </summary>
        SystemVatTransactions = 12382044657741594865,
        SystemPwxAuditTables = 9353338675024003476,
        SystemPwxBatchHeaders = 14095304992286006989,
        SystemPwxChangeRequests = 7860249314699348538,
        SystemPwxChangedFields = 385044497779893614,
        PegasusWebXchangePwxOrderDetails = 5938669193652860049,
        PegasusWebXchangePwxOrderHeaders = 17175232226429248070,
        SystemPwxChangedTables = 9379093282430346949,
        PegasusWebXchangeTimesheetEmployeeDetails = 10134028108961672846,
        PegasusWebXchangeTimesheetPaymentDeductions = 1846746715601661760,
        PegasusWebXchangeTimesheetSectionDetails = 11276699325526807457,
        PegasusWebXchangeTaskMappings = 1557288362059597462,
        /// <summary>
        /// ExchangeRate is bound to this member and shares its code.
        /// </summary>
        SystemExchangeRates = 6946624949514221244,
        // Names the OperaDips processes use (part 023). Where one names a table below, it is an
        // alias of that member, so it locks the same table; the others have codes of their own and,
        // like any member with no case in GetTableNameFromTableEnum, give an empty table name
        // (a table this database does not have), which LockTables leaves out.
        ACListUpdates = 12787061771386278305,
        /// <summary>
        /// The right-hand side names another member of the same enum, and C# resolves it at compile
        /// time; only a cycle of such references is rejected. The two names are then one value in
        /// every respect, including Equals, GetHashCode and use as a dictionary key.
        /// </summary>
        SystemSpoolControl = SystemSpoolControls,
        AEntry = CashbookEntries,
        /// <summary>
        /// AEntryOrig carries a literal code. Despite its name it is neither CashbookEntries nor
        /// any of that member's aliases.
        /// </summary>
        AEntryOrig = 8729101126649454161,
        ANoml = CashbookNominalTransfers,
        ARHead = CashbookRecurringEntries,
        ATran = CashbookTransactionsLines,
        AccountsAnalysisFiles = 13510149079542552354,
        AccountsAnalysisPurchaseHistory = 1191042921951933628,
        AccountsAnalysisSalesHistory = 3624726015061269275,
        /// <summary>
        /// Aentry and AEntry differ only in case and both are bound to CashbookEntries. A
        /// case-folding lookup is harmless for this pair, unlike Stock and STOCK.
        /// </summary>
        Aentry = CashbookEntries,
        AnoTran = 11638175053812817774,
        AsppWeeks = 10025042737073004010,
        /// <summary>
        /// Bank, NBank and NominalBank are all bound to NominalBanks. BankTransactionDetails,
        /// BankTransactionHeaders and BankTransactionNotes carry their own codes and are not
        /// aliases of it.
        /// </summary>
        Bank = NominalBanks,
        BankTransactionDetails = 15382055531621896641,
        BankTransactionHeaders = 10897633245711178157,
        BankTransactionNotes = 11171251929784791174,
        Barcodes = 3182384948807876572,
        CAAnalSetups = 16541595972469530697,
        CBEntry = CashbookEntries,
        CCValue = 11794984073816589872,
        CashBook = CashbookEntries,
        CashbookLineDetails = 4425710874856367221,
        CashbookNominalTransfer = CashbookNominalTransfers,
        Cbtype = CashbookTypes,
        CostCentre = NominalCostCentres,
        DEAnalSetups = 11853751440782413578,
        DEValue = 13786365926405537115,
        Department = NominalDepartments,
        DoDoc = POPUncommittedDocuments,
        DoHead = POPPurchaseOrders,
        DoLine = POPOrderLines,
        ECVATAB = 13472084771536535475,
        LcCreditLimitReview = 9275157843047877824,
        NACNCAT = NominalSubTypes,
        NAcledger = NominalTransactions,
        NBank = NominalBanks,
        NBudget = NominalBudgets,
        NCALDETL = NominalCalendarDetails,
        NCATEGY = NominalTypes,
        /// <summary>
        /// NCHIST has its own code. The nominal history names are NHist, NHistory, NMONHIST,
        /// NomTotl and NominalHistory, each bound to NominalHistories.
        /// </summary>
        NCHIST = 1041587230203799806,
        NCntrl = NominalOptions,
        NCostHd = NominalCostCentres,
        NDept = NominalDepartments,
        NDetl = NominalPreJournals,
        NDisHed = NominalDistributions,
        NFactor = NominalFactors,
        NHead = NominalPreJrlHeaders,
        NHist = NominalHistories,
        NHistory = NominalHistories,
        NJMEMO = NominalJournalMemos,
        NJOURNAL = NominalPreJournals,
        NJrlMem = NominalJournalMemos,
        NMONHIST = NominalHistories,
        NMasterHistory = 7414873609671458585,
        NMasterOption = 12580575316403380402,
        NMrDetl = NominalMatrixReportDetails,
        NMrHead = NominalManagementHeaderReports,
        NOMACNT = NominalAccounts,
        NOMLDIST = NominalDistributions,
        NOMLQ = 8433485781902538766,
        NOMTRAN = NominalTransactions,
        NParam = NominalOptions,
        NProject = NominalProjects,
        NStyle = 9835929414610150466,
        NTran = NominalTransactions,
        NacNom = 11055070274104563577,
        Nacjoin = 13577248073522072573,
        NcalDetl = NominalCalendarDetails,
        NcalHead = NominalCalendarHeaders,
        NomJmemo = NominalJournalMemos,
        NomMast = NominalAccounts,
        NomTotl = NominalHistories,
        NominalAccount = NominalAccounts,
        NominalCalendarDetail = NominalCalendarDetails,
        NominalDepartment = NominalDepartments,
        NominalDistribution = NominalDistributions,
        NominalHistory = NominalHistories,
        NominalInformation = 11715916777213615159,
        NominalJournal = NominalPreJournals,
        NominalJournalHeader = NominalPreJrlHeaders,
        NominalJournalMemo = NominalJournalMemos,
        NominalLedger = NominalTransactions,
        NominalMismatch = 18334478238436028039,
        NominalProject = NominalProjects,
        NominalSubType = NominalSubTypes,
        NominalSubtype = NominalSubTypes,
        NominalTranDetail = NominalTranDetails,
        NominalTransaction = NominalTransactions,
        NominalTransactionDetail = NominalTranDetails,
        NominalTransactionDetails = NominalTranDetails,
        NominalTransactionHeader = NominalTransactions,
        NominalTransactionHeaders = NominalTransactions,
        /// <summary>
        /// This binding makes NominalTransfer equal NominalVatTransfers. It is unrelated to the
        /// many other tables whose descriptive names end in NominalTransfers.
        /// </summary>
        NominalTransfer = NominalVatTransfers,
        NominalType = NominalTypes,
        NominalUsualViews = 7877174589690086203,
        NominalZpool = SystemSpoolControls,
        Nominal_Account = NominalAccounts,
        Nominal_CalendarHeader = NominalCalendarHeaders,
        Nominal_Calendar_Details = NominalCalendarDetails,
        Nominal_CostCentre = NominalCostCentres,
        Nominal_Dept = NominalDepartments,
        Nominal_Ntran = NominalTransactions,
        Nominal_NtranDetails = NominalTranDetails,
        Nominal_Options = NominalOptions,
        Nominal_Project = NominalProjects,
        Nominal_SubType = NominalSubTypes,
        Nominal_Type = NominalTypes,
        OverridenOperaSetting = 12983762321504715020,
        PDTran = 2767958131636401300,
        /// <summary>
        /// PName is live and equal to PurchaseAccounts. The obsolete _pname keeps
        /// 18306864489409600031, which is a different value.
        /// </summary>
        PName = PurchaseAccounts,
        PNominal = PurchaseNominalTransfers,
        /// <summary>
        /// POMoDHead and POMoDLine carry their own codes. They are not bound to
        /// POPModelOrderHeaders or POPModelOrderLines and compare unequal to both.
        /// </summary>
        POMoDHead = 166298740308053190,
        POMoDLine = 13015777529180496678,
        POReq = 2968814504534006424,
        PPA = 5083909099583289524,
        PPaymTp = 6226346600745179226,
        PStat = 14502017346082850581,
        PayGrp = PayrollGroups,
        PayrollCommitteds = 10129459014085618313,
        PayrollPersonnels = 2580483111624789795,
        PayrollQuasalixSchemes = 10656053091687088332,
        PensionSchemes = 285502677388254103,
        PiorHead = 6043360456596925285,
        PnomInt = 8492239522183120356,
        ProfilePeriods = 2025639557692494636,
        PssWeeks = 8217137318987513626,
        PurchaseAllocation = PurchaseAllocations,
        PurchaseAnalysis = PurchaseAnalysisSet,
        PurchaseAuthorisedInvoice = 4383226384764977399,
        PurchaseCreditHistory = PurchaseCreditorsHistories,
        PurchaseCreditorHistory = PurchaseCreditorsHistories,
        PurchaseCreditors = 17769236400333569871,
        PurchaseHistory = PurchaseHistories,
        PurchaseHistoryDetail = 14296987679075300675,
        PurchaseInvoiceRegister = PurchasePirHeaders,
        PurchaseLedgerControl = PurchaseOptions,
        PurchaseNominalTransfer = PurchaseNominalTransfers,
        PurchaseOption = PurchaseOptions,
        PurchaseRevenueAccount = 5769639275944690453,
        PurchaseRevenueProfile = 8869612138164629815,
        PurchaseSupplierProfile = PurchaseSupplierProfiles,
        PurchaseTransaction = PurchaseTransactions,
        ReconcileNominal = 146759012155357517,
        RentTran = 8358357891554553311,
        RepTrSum = 5229687066391305237,
        /// <summary>
        /// STOCK is bound to StockNominalTransfers, while Stock is bound to StockItems. The two
        /// names must be kept in their exact case wherever they are written, parsed or compared.
        /// </summary>
        STOCK = StockNominalTransfers,
        SalesAnalysis = SalesAnalysisSet,
        SalesBatch = 6046026768731262681,
        SalesCreditHistory = SalesDebtorsHistories,
        SalesCreditManagementDiaryAction = SalesCreditManagementDiaryActions,
        SalesDesp = 11691749054195067887,
        SalesDiaryAction = 16411920013876954404,
        SalesForeignTransaction = 6727944907192661955,
        SalesHistory = SalesHistories,
        SalesHistoryDetail = 9767468955358557192,
        SalesLedgerControl = SalesOptions,
        SalesMiscCharge = 14144729909397497811,
        SalesNominalAnalysis = 3920905832148356459,
        SalesNominalTransfer = SalesNominalTransfers,
        SalesOrderAnalysis = 9793302507333631911,
        SalesProfile = SalesCustomerProfiles,
        SalesQuoteAnalysis = 15817011014554249951,
        SalesStIN = 18163524564321498167,
        SalesSurcharge = 13498385937357165403,
        SalesTransaction = SalesTransactions,
        SalesVatAnalysisRtn = 406074197267865012,
        SapWeeks = 11469123290834449032,
        SilkSalesEcSimplificationShippingRate = 218898003297036921,
        SmpWeeks = 10946132025017701428,
        SspSmpHistories = 3281694399064745017,
        SspWeeks = 1794196459703728254,
        /// <summary>
        /// Stock and cname both resolve to StockItems. Only STOCK, with the same letters in upper
        /// case, reaches the stock nominal transfer table.
        /// </summary>
        Stock = StockItems,
        StockAllocationLineDetails = 12268947234775440949,
        StockBatchRegisters = 11558662325424228247,
        StockBinLocationSetups = 6304824752115385423,
        StockBinLocations = 3316700141634825682,
        StockBinTransferHeaders = 4305115899388763417,
        StockBinTransferLines = 13852030574349523084,
        StockCodeVariable2s = 18121194524829940107,
        StockGLTransactionDetails = 6801285447417271992,
        StockItemClasses = 11542793000776098494,
        StockItemMovements = 13852616435265633836,
        StockItemTranslations = 16413823103042603918,
        StockReorderNotes = 1287623699114889461,
        StockStockAdjustmentLines = 8494593379738335029,
        StockStockAdjustments = 8492216980997551079,
        StockStockCounts = 15125676707341006325,
        StockSupplierPartCodes = 9859714040808225586,
        SysAdminAudit = 17117629828272547912,
        SysUserAudit = 11290758723842562572,
        SystemCompany = SystemCompanyControls,
        SystemSettings = 10575384956361821073,
        SystemVatTransaction = SystemVatTransactions,
        /// <summary>
        /// This extra name is bound to SystemIdTables and shares its code, while the obsolete
        /// _idtab keeps its own.
        /// </summary>
        System_IdNumbers = SystemIdTables,
        TransactionPeriodicData = 6224316795259528142,
        TransferFile = 51875852284058384,
        VRateHd = SystemVatRates,
        VTrnHd = SystemVatTransactions,
        VatReturnsManagementControl = 6277893414700668533,
        WEmpHd = PayrollEmployees,
        WTrnHd = PayrollTransactions,
        ZPOOL = SystemSpoolControls,
        ZVTRAN = SystemVatTransactions,
        /// <summary>
        /// The lower-case names from here to sname carry no ObsoleteAttribute. Those written as '=
        /// Member' compile and equal their descriptive member. They are not the underscored short
        /// members, whose codes differ.
        /// </summary>
        atype = CashbookTypes,
        /// <summary>
        /// cahist has a literal code, as do cprof and sahist below. These three lower-case names
        /// are separate values, not aliases of any descriptive member.
        /// </summary>
        cahist = 2885188606618903065,
        cdetl = StockPriceDetails,
        cdisc = StockDiscountMatrixes,
        clist = StockPriceLists,
        cname = StockItems,
        cprof = 13711284428631820301,
        cstwh = StockPerWarehouses,
        ctran = StockTransactions,
        ihead = SOPHeaders,
        itran = SOPTransactions,
        sahist = 6655554255880017801,
        /// <summary>
        /// sequence has its own literal code and is not bound to BacsSequences.
        /// </summary>
        sequence = 17809892110814876504,
        sname = SalesAccounts,
        // Other names the server helpers (025) use.
        CostingType = CostingTypes,
        ExchangeRate = SystemExchangeRates,
        NominalBank = NominalBanks,
        SLADLOpts = SalesDebtMgmtOptions,
        SalesDebtMgmtOption = SalesDebtMgmtOptions,
        SalesLookup = SalesLookups,
        SopHeader = SOPHeaders,
        StockWarehouse = StockWarehouses,
        SystemVatSubmissionsTable = SystemVatSubmissions,
        /// <summary>
        /// ZNotes is bound to SystemNotes and holds that member's code, not the code of the
        /// obsolete _znotes.
        /// </summary>
        ZNotes = SystemNotes,
        /// <summary>
        /// ZPool and ZPOOL differ only in case and are both bound to SystemSpoolControls. Unlike
        /// Stock and STOCK, folding case here still gives the same table.
        /// </summary>
        ZPool = SystemSpoolControls,
        /// <summary>
        /// wPayD differs from the obsolete _wpayd only by the underscore and the case of one
        /// letter. It holds the PayrollPaymentsDeductns code, so the two never compare equal.
        /// </summary>
        wPayD = PayrollPaymentsDeductns,
    }
}
