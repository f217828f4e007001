using System;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Context
{
	/// <summary>
	/// Members with a leading underscore are raw table names. Each is marked Obsolete with error
	/// set to true, so using one fails compilation and the message names the replacement.
	/// </summary>
	public enum SystemTables : UInt64
	{
		/// <summary>
		/// The replacement member has its own number, so code moved to it sees a different value.
		/// </summary>
		[Obsolete( "Use member 'LatestAttachmentOrderRatesAndBands' instead.", true )]
		_addaort = 17433589400478996295, // _addaort

		[Obsolete( "Use member 'SystemReportEmailFieldsAdd' instead.", true )]
		_addefld = 4766593874758656263, // _addefld

		[Obsolete( "Use member 'SystemReportEmailGroupsAdd' instead.", true )]
		_addegrp = 1032576621826891028, // _addegrp

		[Obsolete( "Use member 'SystemReportEmailDetailsAdd' instead.", true )]
		_adderpt = 2873304025294543466, // _adderpt

		[Obsolete( "Use member 'ReportLayoutUpdates' instead.", true )]
		_addrplay = 5268972112716973011, // _addrplay

		[Obsolete( "Use member 'PWXServiceUpdates' instead.", true )]
		_addservice = 7240774991490530528, // _addservice

		[Obsolete( "Use member 'Addslooks' instead.", true )]
		_addslook = 6487991320506594081, // _addslook

		[Obsolete( "Use member 'SystemBacsBanks' instead.", true )]
		_bacsbank = 5408048694359928701, // _bacsbank

		[Obsolete( "Use member 'SystemBacsFormats' instead.", true )]
		_bacsformat = 13925656025381318988, // _bacsformat

		[Obsolete( "Use member 'SystemBacsStyles' instead.", true )]
		_bacsstyle = 12743134130545668101, // _bacsstyle

		[Obsolete( "Use member 'Countries' instead.", true )]
		_frwcntry = 4505739954136618099, // _frwcntry

		[Obsolete( "Use member 'MiscellaneousStatutorySettings' instead.", true )]
		_frwmisc = 4357329375035174980, // _frwmisc

		[Obsolete("Use member 'PayrollNationalInsuranceAgeBands' instead.", true)]
		_frwniage = 5953376178394516581, // _frwniage

		[Obsolete("Use member 'PayrollNationalInsuranceRatesAndBands' instead.", true)]
		_frwnitb = 3026295502994325146, // _frwnitb

		[Obsolete("Use member 'PayrollNationalMinimumAndLivingWageBands' instead.", true)]
		_frwnml = 15817078966998970966, // _frwnml
 
		[Obsolete("Use member 'PayrollAutoEnrolmentSettings' instead.", true)]
		_frwnrol = 9955224125857059276, // _frwnrol

		[Obsolete("Use member 'PayrollPAYERates' instead.", true)]
		_frwpaye = 17728436428820168988, // _frwpaye

		[Obsolete("Use member 'PayrollWelshPAYERates' instead.", true)]
		_frwpayec = 18093596670132382184, // _frwpayec

		[Obsolete("Use member 'PayrollScottishPAYERates' instead.", true)]
		_frwpayes = 12943726043487510589, // _frwpayes

		[Obsolete("Use member 'PayrollStatePensionAgeBands' instead.", true)]
		_frwspage = 1114616187239423014, // _frwspage

		[Obsolete( "Use member 'PayrollStatutoryPaymentSettings' instead.", true)]
		_frwssmp = 14961179708219135214, // _frwssmp

		[Obsolete( "Use member 'PayrollSSPRatesAndBands' instead.", true)]
		_frwsspt = 10436339150786041984, // _frwsspt

		[Obsolete("Use member 'CRMHistoryFields' instead.", true)]
		_histfields = 10826934247245788964, // _histfields

		[Obsolete("Use member 'SystemLastVersnPerUsers' instead.", true)]
		_lastver = 12812317240315651393, // _lastver

		[Obsolete("Use member 'SystemNextIds' instead.", true)]
		_nextid = 14302747307690384657, // _nextid

		[Obsolete("Use member 'Searchs' instead.", true)]
		_search = 5450256735350794502, // _search

		[Obsolete("Use member 'SystemPayrollAoRates' instead.", true)]
		_seqaort = 10849819443982922246, // _seqaort

		[Obsolete("Use member 'SystemCompanyControls' instead.", true)]
		_seqco = 17699672205775984711, // _seqco

		[Obsolete("Use member 'SystemReportEmailFields' instead.", true)]
		_seqefld = 502780344080882951, // _seqefld

		[Obsolete("Use member 'SystemReportEmailGroups' instead.", true)]
		_seqegrp = 3584795851428027463, // _seqegrp

		[Obsolete("Use member 'SystemReportEmailDetails' instead.", true)]
		_seqerpt = 18278114888035097312, // _seqerpt

		[Obsolete("Use member 'Seqerrs' instead.", true)]
		_seqerr = 9337168269015406459, // _seqerr

		[Obsolete("Use member 'SystemUserFavourites' instead.", true)]
		_seqfaves = 9755938810776175557, // _seqfaves

		[Obsolete("Use member 'SystemPersistenceInfos' instead.", true)]
		_seqforms = 7998439691136545704, // _seqforms

		[Obsolete("Use member 'SystemNotificationGroups' instead.", true)]
		_seqgrp = 2853476929108058057, // _seqgrp

		[Obsolete("Use member 'SystemUserLocks' instead.", true)]
		_seqlock = 15148757272165701565, // _seqlock

		[Obsolete("Use member 'SystemNotificationDetails' instead.", true)]
		_seqmsgdist = 3886044976714256860, // _seqmsgdist

		[Obsolete("Use member 'SystemNavGroups' instead.", true)]
		_seqnavgrps = 17460796605219310381, // _seqnavgrps

		[Obsolete("Use member 'SystemNotifications' instead.", true)]
		_seqnotif = 5431819993462602685, // _seqnotif

		[Obsolete("Use member 'SystemPeopleTables' instead.", true)]
		_seqpeopl = 2339463647021677521, // _seqpeopl

		[Obsolete("Use member 'SystemPwxPssNotifications' instead.", true)]
		_seqpwxns = 2278650903867532126, // _seqpwxns

		[Obsolete("Use member 'SystemReportManagers' instead.", true)]
		_seqrepm = 6144123720581049461, // _seqrepm

		[Obsolete("Use member 'SystemReportPrinterTables' instead.", true)]
		_seqrplay = 9174673172785639428, // _seqrplay

		[Obsolete("Use member 'SystemCompanyServices' instead.", true)]
		_seqservice = 16695459158258646324, // _seqservice

		[Obsolete("Use member 'SystemPreferences' instead.", true)]
		_seqsys = 946355506178197366, // _seqsys

		[Obsolete("Use member 'SystemUserRoleMaps' instead.", true)]
		_sequrmap = 4709929912622159362, // _sequrmap

		[Obsolete("Use member 'SystemUserControls' instead.", true)]
		_sequser = 2133132089610365083, // _sequser

		[Obsolete("Use member 'SystemNotificationUsers' instead.", true)]
		_sequsrgrp = 9614415711523964899, // _sequsrgrp

		/// <summary>
		/// The members below are the named replacements for the underscore members above, each with
		/// its own number.
		/// </summary>
		LatestAttachmentOrderRatesAndBands = 7551786152038867895, // Latest Attachment Order Rates And Bands

		SystemReportEmailFieldsAdd = 17979129802668487888, // System Report Email Fields Add

		SystemReportEmailGroupsAdd = 13763397590504713105, // System Report Email Groups Add

		SystemReportEmailDetailsAdd = 2467643834360944876, // System Report Email Details Add

		ReportLayoutUpdates = 3831021536936556484, // Report Layout Updates

		PWXServiceUpdates = 17719377069063447908, // PWX Service Updates

		/// <summary>
		/// Addslooks replaces _addslook. Its comment reads System Report Printer Lookups Add.
		/// </summary>
		Addslooks = 16258006781795753128, // System Report Printer Lookups Add

		SystemBacsBanks = 10978471448316604431, // System Bacs Banks

		SystemBacsFormats = 7735072299222601664, // System Bacs Formats

		SystemBacsStyles = 16200765584542811261, // System Bacs Styles

		Countries = 14396752469224394105, // Countries

		MiscellaneousStatutorySettings = 10696763066480698104, // Miscellaneous Statutory Settings

		PayrollNationalInsuranceAgeBands = 18083340042387845404, // Payroll National Insurance Age Bands

		PayrollNationalInsuranceRatesAndBands = 11692130152101983300, // Payroll National Insurance Rates And Bands

		PayrollNationalMinimumAndLivingWageBands = 7118572813387889708, // Payroll National Minimum And Living Wage Bands

		PayrollAutoEnrolmentSettings = 7358813614366372784, // Payroll Auto Enrolment Settings

		PayrollPAYERates = 6784335220149322956, // Payroll PAYE Rates

		PayrollWelshPAYERates = 17946625528595788629, // Payroll Welsh PAYE Rates

		PayrollScottishPAYERates = 1692115682234538616, // Payroll Scottish PAYE Rates

		PayrollStatePensionAgeBands = 6080232467575676445, // Payroll State Pension Age Bands

		PayrollStatutoryPaymentSettings = 4635655224679724684, // Payroll Statutory Payment Settings

		PayrollSSPRatesAndBands = 6649783700533693283, // Payroll SSP Rates And Bands

		CRMHistoryFields = 17941168189786669016, // CRM History Fields

		SystemLastVersnPerUsers = 10152882509431634262, // System Last Versn Per Users

		SystemNextIds = 8223728148953356295, // System Next Ids

		Searchs = 10928764951138897249, // Searchs

		SystemPayrollAoRates = 6679559265051947889, // System Payroll Ao Rates

		SystemCompanyControls = 7187655975473010814, // System Company Controls

		SystemReportEmailFields = 6817190337998332981, // System Report Email Fields

		SystemReportEmailGroups = 3270981830206594915, // System Report Email Groups

		SystemReportEmailDetails = 316016847969287297, // System Report Email Details

		Seqerrs = 628358745907050745, // Seq Errs

		SystemUserFavourites = 15294567392367532241, // System User Favourites

		SystemPersistenceInfos = 10153149840876926244, // System Persistence Infos

		SystemNotificationGroups = 6488038557368376637, // System Notification Groups

		SystemUserLocks = 16000202203426227552, // System User Locks

		SystemNotificationDetails = 8959326106732113949, // System Notification Details

		SystemNavGroups = 7255627471028290982, // System Nav Groups

		SystemNotifications = 11869297103232702175, // System Notifications

		SystemPeopleTables = 35662448149279343, // System People Tables

		SystemPwxPssNotifications = 2943652120666308914, // System Pwx Pss Notifications

		SystemReportManagers = 14416518594449198040, // System Report Managers

		SystemReportPrinterTables = 1605565987983770520, // System Report Printer Tables

		SystemCompanyServices = 8638335195034575222, // System Company Services

		SystemPreferences = 9812814363661356630, // System Preferences

		SystemUserRoleMaps = 3739963858127603752, // System User Role Maps

		SystemUserControls = 12157511997302703997, // System User Controls

		SystemNotificationUsers = 12366273974929794711, // System Notification Users
		// Names the OperaDips processes use (part 023).
		SysNotificationDetail = SystemNotificationDetails,
		SysCredentials = 2824623686973269184,
		// Names the server helpers use (part 025).
		SEQURMAP = SystemUserRoleMaps,
		SystemCompanyControl = SystemCompanyControls,
		SystemNotification = SystemNotifications,
		SystemReportPrinterTable = SystemReportPrinterTables,
		SystemUserControl = SystemUserControls,
		SystemUserRoleMap = SystemUserRoleMaps,
	}
}
