/*
 * Maps two database tables to plain Entity Framework Core entity classes through attributes, and
 * lists the module's table names in an enum. Each class names its table with Table and each
 * property names its column with Column. The key is declared on RecordId, so the mapping can be
 * read from the attributes alone. Both entity classes start with the same four columns: id,
 * datecreated, datemodified and state. Nullable reference types are disabled below, so string
 * properties carry no annotation and EF Core treats their columns as optional by convention.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#nullable disable
namespace ZalreZa.OData.SystemData.Models
{
    /// <summary>
    /// Each sequser row maps to one instance of this class, identified by RecordId. The class-level
    /// PrimaryKey attribute and the Key attribute on RecordId name the same single column, so
    /// renaming or replacing the key means changing both.
    /// </summary>
    [Table("sequser")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemUserControl
    {
        /// <summary>
        /// RecordId is a single int key, so EF Core's convention treats it as store-generated on
        /// insert unless configured otherwise. New entities are therefore normally added with
        /// RecordId left at 0.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// This property is a non-nullable DateTime. Reading a row whose datecreated is NULL makes
        /// materialization throw, and a new entity that never sets it sends DateTime.MinValue in
        /// the insert.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus is non-nullable too, so every row must hold a state value, and an unset
        /// RecordStatus is written as 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// UserId maps its own column named user, separate from the username column behind UserName
        /// further down. Nothing in this class ties the two values together.
        /// </summary>
        [Column("user")]
        [Display(Name = "UserId")]
        public virtual string UserId { get; set; }

        /// <summary>
        /// Numeric settings here and below use decimal? rather than an integer type, so an empty
        /// column reads as null. Callers converting to an integer must handle both null and any
        /// fractional part.
        /// </summary>
        [Column("count1")]
        [Display(Name = "Count1")]
        public virtual decimal? Count1 { get; set; }

        /// <summary>
        /// The bool? flags keep three states. For example, with a NULL column, Bellset == true is
        /// false while Bellset != false is true, so each check must decide which way null falls.
        /// </summary>
        [Column("bellset")]
        [Display(Name = "Bellset")]
        public virtual bool? Bellset { get; set; }

        [Column("confirmset")]
        [Display(Name = "Confirmset")]
        public virtual bool? Confirmset { get; set; }

        [Column("autoclear")]
        [Display(Name = "Autoclear")]
        public virtual bool? Autoclear { get; set; }

        [Column("cruise")]
        [Display(Name = "Cruise")]
        public virtual bool? Cruise { get; set; }

        [Column("cos")]
        [Display(Name = "Cos")]
        public virtual string Cos { get; set; }

        [Column("count2")]
        [Display(Name = "Count2")]
        public virtual decimal? Count2 { get; set; }

        [Column("access")]
        [Display(Name = "Access")]
        public virtual string Access { get; set; }

        [Column("menutype")]
        [Display(Name = "Menutype")]
        public virtual string Menutype { get; set; }

        [Column("manager")]
        [Display(Name = "Manager")]
        public virtual bool? Manager { get; set; }

        [Column("prefcomp")]
        [Display(Name = "Prefcomp")]
        public virtual string Prefcomp { get; set; }

        [Column("privacc")]
        [Display(Name = "Privacc")]
        public virtual bool? Privacc { get; set; }

        [Column("username")]
        [Display(Name = "UserName")]
        public virtual string UserName { get; set; }

        [Column("o16menus")]
        [Display(Name = "O16menus")]
        public virtual bool? O16menus { get; set; }

        [Column("sopstatus")]
        [Display(Name = "SopStatus")]
        public virtual string SopStatus { get; set; }

        /// <summary>
        /// Columns with the _Calculation_enumdisplay_sequser_ prefix are mapped like any other
        /// column. Each one follows the code property it is named for, here SopStatus, and holds a
        /// separate string. The class never derives one from the other, so the two can disagree if
        /// only one is set.
        /// </summary>
        [Column("_Calculation_enumdisplay_sequser_SopStatusDisplayText")]
        [Display(Name = "SopStatusDisplayText")]
        public virtual string SopStatusDisplayText { get; set; }

        [Column("hotkeys")]
        [Display(Name = "HotkeyWindow")]
        public virtual bool? HotkeyWindow { get; set; }

        [Column("persistence")]
        [Display(Name = "DesktopPersistence")]
        public virtual bool? DesktopPersistence { get; set; }

        [Column("hidebar")]
        [Display(Name = "HideFavouritesInNavigator")]
        public virtual bool? HideFavouritesInNavigator { get; set; }

        [Column("hidetree")]
        [Display(Name = "HideFoldersInNavigator")]
        public virtual bool? HideFoldersInNavigator { get; set; }

        [Column("autohide")]
        [Display(Name = "AutoHideNavigator")]
        public virtual bool? AutoHideNavigator { get; set; }

        [Column("defgrid")]
        [Display(Name = "DefaultGrid")]
        public virtual bool? DefaultGrid { get; set; }

        [Column("anyword")]
        [Display(Name = "MatchAnyWord")]
        public virtual bool? MatchAnyWord { get; set; }

        [Column("igncase")]
        [Display(Name = "IgnoreCase")]
        public virtual bool? IgnoreCase { get; set; }

        [Column("incdeleted")]
        [Display(Name = "IncludeDeleted")]
        public virtual bool? IncludeDeleted { get; set; }

        [Column("backdrop")]
        [Display(Name = "DesktopImage")]
        public virtual string DesktopImage { get; set; }

        /// <summary>
        /// DesktopImageStyle is a decimal? code paired with the DesktopImageStyleDisplayText string
        /// below it. The same code-plus-text pairing repeats for DesktopImageDefault, Toolbarsize,
        /// VersionChecking and RepeatInvEmailPrint.
        /// </summary>
        [Column("backdrops")]
        [Display(Name = "DesktopImageStyle")]
        public virtual decimal? DesktopImageStyle { get; set; }

        [Column("_Calculation_enumdisplay_sequser_DesktopImageStyleDisplayText")]
        [Display(Name = "DesktopImageStyleDisplayText")]
        public virtual string DesktopImageStyleDisplayText { get; set; }

        [Column("backdropv")]
        [Display(Name = "DesktopImageDefault")]
        public virtual decimal? DesktopImageDefault { get; set; }

        [Column("_Calculation_enumdisplay_sequser_DesktopImageDefaultDisplayText")]
        [Display(Name = "DesktopImageDefaultDisplayText")]
        public virtual string DesktopImageDefaultDisplayText { get; set; }

        [Column("dskscreens")]
        [Display(Name = "DesktopImages")]
        public virtual string DesktopImages { get; set; }

        [Column("advsearch")]
        [Display(Name = "UseAdvancedSearching")]
        public virtual bool? UseAdvancedSearching { get; set; }

        [Column("navstyle")]
        [Display(Name = "NavigatorStyle")]
        public virtual string NavigatorStyle { get; set; }

        [Column("navexpanded")]
        [Display(Name = "NavNumOfExpandedBars")]
        public virtual decimal? NavNumOfExpandedBars { get; set; }

        [Column("toolbarsize")]
        [Display(Name = "Toolbarsize")]
        public virtual decimal? Toolbarsize { get; set; }

        [Column("_Calculation_enumdisplay_sequser_ToolbarsizeDisplayText")]
        [Display(Name = "ToolbarsizeDisplayText")]
        public virtual string ToolbarsizeDisplayText { get; set; }

        [Column("vercheck")]
        [Display(Name = "VersionChecking")]
        public virtual decimal? VersionChecking { get; set; }

        [Column("_Calculation_enumdisplay_sequser_VersionCheckingDisplayText")]
        [Display(Name = "VersionCheckingDisplayText")]
        public virtual string VersionCheckingDisplayText { get; set; }

        /// <summary>
        /// Date columns that may be empty use DateTime?, unlike the two record dates above, so a
        /// NULL lastverch reads as null instead of failing materialization.
        /// </summary>
        [Column("lastverch")]
        [Display(Name = "LastVersionCheck")]
        public virtual DateTime? LastVersionCheck { get; set; }

        [Column("spmaccess")]
        [Display(Name = "SpmAccessRights")]
        public virtual decimal? SpmAccessRights { get; set; }

        [Column("pdmuser")]
        [Display(Name = "PdmAccessRights")]
        public virtual bool? PdmAccessRights { get; set; }

        [Column("outnlperd")]
        [Display(Name = "PostOutsideCurrentNominalLedgerPrd")]
        public virtual bool? PostOutsideCurrentNominalLedgerPrd { get; set; }

        [Column("pwexpdate")]
        [Display(Name = "PasswordExpiryDate")]
        public virtual DateTime? PasswordExpiryDate { get; set; }

        [Column("baseurl")]
        [Display(Name = "UrlForWebForm")]
        public virtual string UrlForWebForm { get; set; }

        [Column("cruisepdm")]
        [Display(Name = "PdmWhilePostingContinuously")]
        public virtual bool? PdmWhilePostingContinuously { get; set; }

        [Column("nsprefs")]
        [Display(Name = "NotificationPreferences")]
        public virtual string NotificationPreferences { get; set; }

        [Column("operapdf")]
        [Display(Name = "UseTheOperaPdfDriver")]
        public virtual bool? UseTheOperaPdfDriver { get; set; }

        [Column("highdefprn")]
        [Display(Name = "HighDefinitionPrinting")]
        public virtual bool? HighDefinitionPrinting { get; set; }

        [Column("cmcompany")]
        [Display(Name = "AccessToCmCompanyPage")]
        public virtual bool? AccessToCmCompanyPage { get; set; }

        [Column("allcmacts")]
        [Display(Name = "SeeOtherUsersCmActions")]
        public virtual bool? SeeOtherUsersCmActions { get; set; }

        [Column("soprptch")]
        [Display(Name = "RepeatInvEmailPrint")]
        public virtual decimal? RepeatInvEmailPrint { get; set; }

        [Column("_Calculation_enumdisplay_sequser_RepeatInvEmailPrintDisplayText")]
        [Display(Name = "RepeatInvEmailPrintDisplayText")]
        public virtual string RepeatInvEmailPrintDisplayText { get; set; }

        /// <summary>
        /// EmailAddress and EmailName are independent strings, and no attribute here checks the
        /// address format or requires either value.
        /// </summary>
        [Column("email_addr")]
        [Display(Name = "EmailAddress")]
        public virtual string EmailAddress { get; set; }

        [Column("email_name")]
        [Display(Name = "EmailName")]
        public virtual string EmailName { get; set; }

        /// <summary>
        /// SystemId is a plain string. No navigation property links this class to the sequsrgrp
        /// class below, so any join on user or system values has to be written in the query.
        /// </summary>
        [Column("sysid")]
        [Display(Name = "SystemId")]
        public virtual string SystemId { get; set; }

        [Column("windomuser")]
        [Display(Name = "WindowsDomainUser")]
        public virtual string WindowsDomainUser { get; set; }

        [Column("warnbslf")]
        [Display(Name = "WarnOfBespokeLicenceExpiry")]
        public virtual bool? WarnOfBespokeLicenceExpiry { get; set; }

        [Column("lastbslfw")]
        [Display(Name = "LastWarnedOfBespokeLicence")]
        public virtual DateTime? LastWarnedOfBespokeLicence { get; set; }

        [Column("lockwuser")]
        [Display(Name = "WindowsUserLock")]
        public virtual string WindowsUserLock { get; set; }

        [Column("lockmaddr")]
        [Display(Name = "AddressLock")]
        public virtual string AddressLock { get; set; }

        [Column("menutheme")]
        [Display(Name = "MenuTheme")]
        public virtual string MenuTheme { get; set; }

        [Column("sopprice")]
        [Display(Name = "SopPriceAmend")]
        public virtual bool? SopPriceAmend { get; set; }
    }

    /// <summary>
    /// Each sequsrgrp row maps to one instance of this class, pairing a user code with a group code
    /// and a group system. It repeats the same id, datecreated, datemodified and state columns, and
    /// the same key declaration, as SystemUserControl.
    /// </summary>
    [Table("sequsrgrp")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemNotificationUser
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// As in SystemUserControl, both record dates are non-nullable, so NULL values in the table
        /// fail materialization and unset values are written as DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// GroupCode, UserCode and GroupSystem are plain strings with no foreign key or navigation.
        /// EF Core therefore enforces no link to SystemUserControl.UserId, and these attributes do
        /// not stop the same user and group pair from appearing in several rows.
        /// </summary>
        [Column("ug_grpid")]
        [Display(Name = "GroupCode")]
        public virtual string GroupCode { get; set; }

        [Column("ug_user")]
        [Display(Name = "UserCode")]
        public virtual string UserCode { get; set; }

        [Column("ug_sysid")]
        [Display(Name = "GroupSystem")]
        public virtual string GroupSystem { get; set; }
    }

    //This is entity framework without context generation for tables for System module
    public class SystemTablesList
    {
        /// <summary>
        /// Table names, one member per table, in lower case and alphabetical order. Members have no
        /// explicit values, so each takes its position counted from 0. Of the 48 members, addaort
        /// is 0, sequser is 46 and sequsrgrp is 47.
        /// </summary>
        public enum AllTablePhysicalNames
        {
            /// <summary>
            /// Because the values come from position, inserting a member anywhere but the end
            /// shifts every later number. That changes the meaning of any stored or compared
            /// integer value, though the member name strings stay the same.
            /// </summary>
            addaort,
            addefld,
            addegrp,
            adderpt,
            addrplay,
            addservice,
            addslook,
            bacsbank,
            bacsformat,
            bacsstyle,
            frwcntry,
            frwmisc,
            frwniage,
            frwnitb,
            frwnml,
            frwnrol,
            frwpaye,
            frwpayec,
            frwpayes,
            frwspage,
            frwssmp,
            frwsspt,
            histfields,
            lastver,
            nextid,
            search,
            seqaort,
            seqco,
            seqefld,
            seqegrp,
            seqerpt,
            seqerr,
            seqfaves,
            seqforms,
            seqgrp,
            seqlock,
            seqmsgdist,
            seqnavgrps,
            seqnotif,
            seqpeopl,
            seqpwxns,
            seqrepm,
            seqrplay,
            seqservice,
            seqsys,
            sequrmap,
            /// <summary>
            /// sequser and sequsrgrp match the Table attribute strings of SystemUserControl and
            /// SystemNotificationUser, so SystemTablesList.AllTablePhysicalNames.sequser.ToString()
            /// yields exactly "sequser". Renaming a member changes that string.
            /// </summary>
            sequser,
            sequsrgrp,
        }
    }
}
