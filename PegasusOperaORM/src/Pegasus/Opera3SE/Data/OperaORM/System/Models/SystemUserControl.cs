/*
 * Maps one row of the sequser table onto an Entity Framework model built on CoreModelClass. The
 * row is a per-user settings record holding identity, access flags, desktop and navigator
 * preferences, and audit columns. Instances are made bare, or through the constructor taking a
 * SystemDatabase, which can also fill defaults and assign a fresh record id. Coded columns such as
 * SopStatus, DesktopImageStyle, Toolbarsize, VersionChecking and RepeatInvEmailPrint are read and
 * written through paired enum and display-text properties that translate stored codes into named
 * values. A nested request object, started by CopyRecord, copies a chosen subset of columns from
 * this record into another instance or into a newly created one. Most mapped properties have an
 * underscore-named twin that is unmapped and marked obsolete as an error, so code using the raw
 * column name will not compile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models {
    /// <summary>
    /// The Table attribute and GetDatabaseTableName both name sequser. Changing one without the
    /// other makes the EF mapping and code that asks the model for its table disagree.
    /// DebuggerDisplay shows SystemId, UserId and UserName in the debugger instead of the type
    /// name.
    /// </summary>
    [Table("sequser")]
    [DebuggerDisplay("SystemUserControl [SystemId={SystemId}, UserId={UserId}, UserName={UserName}]")]
    public class SystemUserControl : CoreModelClass {

        /// <summary>
        /// Overrides the base-class hook by delegating to the static method, so callers holding an
        /// instance and callers holding only the type get the same string.
        /// </summary>
        public override String GetTableName() {
            return GetDatabaseTableName();
        }

        /// <summary>
        /// Static so the table name can be read without creating an instance or a context.
        /// </summary>
        public static String GetDatabaseTableName() {
            return "sequser";
        }

        /// <summary>
        /// Leaves every property at its CLR default and ParentContext unset: strings null, flags
        /// false, decimals and RecordStatus zero, nullable dates null. AsSystemUserControl uses
        /// this constructor when the copy source has no context.
        /// </summary>
        public SystemUserControl() { }

        /// <summary>
        /// The context is stored before SetDefaultValues and SetNewRecordId run, so the two
        /// optional steps see it already set. Passing false for both flags gives an instance with
        /// only the context set and every column at its CLR default.
        /// </summary>
        public SystemUserControl(SystemDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId) {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Fills a subset of columns. Strings become empty rather than null, several flags become
        /// true, and the coded decimals get values inside their Range limits that decode to named
        /// enum members. Columns not listed here keep their CLR defaults: Count1, Count2, Manager,
        /// DesktopImageStyle, DesktopImageDefault and RepeatInvEmailPrint stay zero or false, and
        /// LastVersionCheck stays null. Because the defaults do not depend on existing values,
        /// calling this on a loaded record overwrites those settings.
        /// </summary>
        public void SetDefaultValues() {
            UserId = "";
            Cos = "";
            Access = "";
            Menutype = "";
            Prefcomp = "";
            UserName = "";
            SopStatus = "";
            IgnoreCase = true;
            DesktopImage = "";
            DesktopImages = "";
            NavigatorStyle = "R";
            // Example of the coded defaults decoded by the enum properties below:
            // NavNumOfExpandedBars 8 lies inside its -9..99 range, Toolbarsize 1 reads back as
            // Small, and VersionChecking 3 reads back as Weekly.
            NavNumOfExpandedBars = 8M;
            Toolbarsize = 1M;
            VersionChecking = 3M;
            SpmAccessRights = 1M;
            PdmAccessRights = true;
            // The expiry column is nullable, but a new record gets a fixed far-future value here
            // rather than null.
            PasswordExpiryDate = new DateTime(2099, 12, 31);
            UrlForWebForm = "";
            PdmWhilePostingContinuously = true;
            NotificationPreferences = "";
            HighDefinitionPrinting = true;
            EmailAddress = "";
            EmailName = "";
            // The leading space is part of the value that is stored. Trimming it changes what is
            // written to sysid.
            SystemId = " 0";
            WindowsDomainUser = "";
            WarnOfBespokeLicenceExpiry = true;
            WindowsUserLock = "";
            AddressLock = "";
            MenuTheme = "Colourful";
            SopPriceAmend = true;
            // Both stamps come from the base class Now(), read one call apart.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // RecordStatus 1 is the code RecordStatusType decodes as Active, so a defaulted record
            // starts active.
            RecordStatus = 1;
        }

        /// <summary>
        /// RecordId and NewId come from the base class. Calling this again replaces any id already
        /// held, so calling it on a loaded record changes which row it identifies.
        /// </summary>
        public void SetNewRecordId() {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder bound to this record as the copy source. Nothing is copied until Into
        /// or AsSystemUserControl is called on the builder.
        /// </summary>
        public SystemUserControlCopyRecordRequest CopyRecord() {
            return new SystemUserControlCopyRecordRequest(this);
		}

		/// <summary>
		/// Names the columns the copy builder can include or exclude, one member per copied
		/// property. It has no members for RecordId, RecordCreationDate or RecordLastModifiedDate,
		/// so Into never copies those, while RecordStatus is copied like any setting. Adding a
		/// column here has no effect until Into gets a matching guarded assignment.
		/// </summary>
		public enum Fields {
			Access,

			AccessToCmCompanyPage,

			AddressLock,

			Autoclear,

			AutoHideNavigator,

			Bellset,

			Confirmset,

			Cos,

			Count1,

			Count2,

			Cruise,

			DefaultGrid,

			DesktopImage,

			DesktopImageDefault,

			DesktopImages,

			DesktopImageStyle,

			DesktopPersistence,

			EmailAddress,

			EmailName,

			HideFavouritesInNavigator,

			HideFoldersInNavigator,

			HighDefinitionPrinting,

			HotkeyWindow,

			IgnoreCase,

			IncludeDeleted,

			LastVersionCheck,

			LastWarnedOfBespokeLicence,

			Manager,

			MatchAnyWord,

			MenuTheme,

			Menutype,

			NavigatorStyle,

			NavNumOfExpandedBars,

			NotificationPreferences,

			O16menus,

			PasswordExpiryDate,

			PdmAccessRights,

			PdmWhilePostingContinuously,

			PostOutsideCurrentNominalLedgerPrd,

			Prefcomp,

			Privacc,

			RecordStatus,
			RepeatInvEmailPrint,

			SeeOtherUsersCmActions,

			SopPriceAmend,

			SopStatus,

			SpmAccessRights,

			SystemId,

			Toolbarsize,

			UrlForWebForm,

			UseAdvancedSearching,

			UserId,

			UserName,

			UseTheOperaPdfDriver,

			VersionChecking,

			WarnOfBespokeLicenceExpiry,

			WindowsDomainUser,

			WindowsUserLock
		}

		/// <summary>
		/// Fluent copy request holding the source record and two field lists. WithFields and
		/// ExceptFields return the same object, so calls chain. For example,
		/// record.CopyRecord().ExceptFields(Fields.UserId).Into(other) copies every listed column
		/// except UserId.
		/// </summary>
		public class SystemUserControlCopyRecordRequest {

			/// <summary>
			/// Source of every copied value. It is set once by the constructor and read by Into and
			/// AsSystemUserControl.
			/// </summary>
			private SystemUserControl ParentEntity { get; set; }

			private SystemUserControl TemplateSalesAccount { get; set; }

			/// <summary>
			/// Both lists start empty and are never null afterwards. Into treats an empty inclusion
			/// list as "copy every field" and an empty exclusion list as "exclude nothing".
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SystemUserControlCopyRecordRequest ( SystemUserControl entity ) {
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier inclusion list rather than extending it, so after two
			/// WithFields calls only the second call's fields count. The mandatory first parameter
			/// means a list built here always has at least one entry. Example:
			/// WithFields(Fields.Access, Fields.Cos) stores [Cos, Access], and order does not
			/// matter because Into only tests membership. Duplicate entries are kept and change
			/// nothing.
			/// </summary>
			public SystemUserControlCopyRecordRequest WithFields(Fields field, params Fields[] fields) {
				// A new list is built from the params array, so later changes to the caller's
				// array do not reach this request.
				IncludedFields = new List<Fields>(fields);
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Same replace-not-extend behaviour as WithFields, applied to the exclusion list.
			/// Repeated calls keep only the last call's fields.
			/// </summary>
			public SystemUserControlCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
				ExcludedFields = new List<Fields>(fields);
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Walks the Fields members in enum order with one guarded assignment per column,
			/// copying from ParentEntity into template. A column is copied when it is not excluded
			/// and either no inclusion list was set or the column is in it, so exclusion wins over
			/// inclusion. Example: WithFields(Access, Cos).ExceptFields(Cos) copies only Access.
			/// Columns that are skipped keep whatever template already held. Template is written in
			/// place and nothing is returned.
			/// </summary>
			public void Into ( SystemUserControl template ) {

				// Every block repeats this test with its own Fields member. Nothing iterates the
				// enum, so a new column needs both a Fields member and a block like this one.
				if ( (!ExcludedFields.Contains(Fields.Access)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Access)) )
					template.Access = ParentEntity.Access;

				if ( (!ExcludedFields.Contains(Fields.AccessToCmCompanyPage)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccessToCmCompanyPage)) )
					template.AccessToCmCompanyPage = ParentEntity.AccessToCmCompanyPage;

				if ( (!ExcludedFields.Contains(Fields.AddressLock)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLock)) )
					template.AddressLock = ParentEntity.AddressLock;

				if ( (!ExcludedFields.Contains(Fields.Autoclear)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Autoclear)) )
					template.Autoclear = ParentEntity.Autoclear;

				if ( (!ExcludedFields.Contains(Fields.AutoHideNavigator)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutoHideNavigator)) )
					template.AutoHideNavigator = ParentEntity.AutoHideNavigator;

				if ( (!ExcludedFields.Contains(Fields.Bellset)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Bellset)) )
					template.Bellset = ParentEntity.Bellset;

				if ( (!ExcludedFields.Contains(Fields.Confirmset)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Confirmset)) )
					template.Confirmset = ParentEntity.Confirmset;

				if ( (!ExcludedFields.Contains(Fields.Cos)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Cos)) )
					template.Cos = ParentEntity.Cos;

				if ( (!ExcludedFields.Contains(Fields.Count1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Count1)) )
					template.Count1 = ParentEntity.Count1;

				if ( (!ExcludedFields.Contains(Fields.Count2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Count2)) )
					template.Count2 = ParentEntity.Count2;

				if ( (!ExcludedFields.Contains(Fields.Cruise)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Cruise)) )
					template.Cruise = ParentEntity.Cruise;

				if ( (!ExcludedFields.Contains(Fields.DefaultGrid)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultGrid)) )
					template.DefaultGrid = ParentEntity.DefaultGrid;

				if ( (!ExcludedFields.Contains(Fields.DesktopImage)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DesktopImage)) )
					template.DesktopImage = ParentEntity.DesktopImage;

				if ( (!ExcludedFields.Contains(Fields.DesktopImageDefault)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DesktopImageDefault)) )
					template.DesktopImageDefault = ParentEntity.DesktopImageDefault;

				if ( (!ExcludedFields.Contains(Fields.DesktopImages)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DesktopImages)) )
					template.DesktopImages = ParentEntity.DesktopImages;

				if ( (!ExcludedFields.Contains(Fields.DesktopImageStyle)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DesktopImageStyle)) )
					template.DesktopImageStyle = ParentEntity.DesktopImageStyle;

				if ( (!ExcludedFields.Contains(Fields.DesktopPersistence)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DesktopPersistence)) )
					template.DesktopPersistence = ParentEntity.DesktopPersistence;

				if ( (!ExcludedFields.Contains(Fields.EmailAddress)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailAddress)) )
					template.EmailAddress = ParentEntity.EmailAddress;

				if ( (!ExcludedFields.Contains(Fields.EmailName)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailName)) )
					template.EmailName = ParentEntity.EmailName;

				if ( (!ExcludedFields.Contains(Fields.HideFavouritesInNavigator)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HideFavouritesInNavigator)) )
					template.HideFavouritesInNavigator = ParentEntity.HideFavouritesInNavigator;

				if ( (!ExcludedFields.Contains(Fields.HideFoldersInNavigator)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HideFoldersInNavigator)) )
					template.HideFoldersInNavigator = ParentEntity.HideFoldersInNavigator;

				if ( (!ExcludedFields.Contains(Fields.HighDefinitionPrinting)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HighDefinitionPrinting)) )
					template.HighDefinitionPrinting = ParentEntity.HighDefinitionPrinting;

				if ( (!ExcludedFields.Contains(Fields.HotkeyWindow)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HotkeyWindow)) )
					template.HotkeyWindow = ParentEntity.HotkeyWindow;

				if ( (!ExcludedFields.Contains(Fields.IgnoreCase)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IgnoreCase)) )
					template.IgnoreCase = ParentEntity.IgnoreCase;

				if ( (!ExcludedFields.Contains(Fields.IncludeDeleted)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeDeleted)) )
					template.IncludeDeleted = ParentEntity.IncludeDeleted;

				if ( (!ExcludedFields.Contains(Fields.LastVersionCheck)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastVersionCheck)) )
					template.LastVersionCheck = ParentEntity.LastVersionCheck;

				if ( (!ExcludedFields.Contains(Fields.LastWarnedOfBespokeLicence)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastWarnedOfBespokeLicence)) )
					template.LastWarnedOfBespokeLicence = ParentEntity.LastWarnedOfBespokeLicence;

				if ( (!ExcludedFields.Contains(Fields.Manager)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Manager)) )
					template.Manager = ParentEntity.Manager;

				if ( (!ExcludedFields.Contains(Fields.MatchAnyWord)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatchAnyWord)) )
					template.MatchAnyWord = ParentEntity.MatchAnyWord;

				if ( (!ExcludedFields.Contains(Fields.MenuTheme)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MenuTheme)) )
					template.MenuTheme = ParentEntity.MenuTheme;

				if ( (!ExcludedFields.Contains(Fields.Menutype)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Menutype)) )
					template.Menutype = ParentEntity.Menutype;

				if ( (!ExcludedFields.Contains(Fields.NavigatorStyle)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NavigatorStyle)) )
					template.NavigatorStyle = ParentEntity.NavigatorStyle;

				if ( (!ExcludedFields.Contains(Fields.NavNumOfExpandedBars)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NavNumOfExpandedBars)) )
					template.NavNumOfExpandedBars = ParentEntity.NavNumOfExpandedBars;

				if ( (!ExcludedFields.Contains(Fields.NotificationPreferences)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotificationPreferences)) )
					template.NotificationPreferences = ParentEntity.NotificationPreferences;

				if ( (!ExcludedFields.Contains(Fields.O16menus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.O16menus)) )
					template.O16menus = ParentEntity.O16menus;

				if ( (!ExcludedFields.Contains(Fields.PasswordExpiryDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PasswordExpiryDate)) )
					template.PasswordExpiryDate = ParentEntity.PasswordExpiryDate;

				if ( (!ExcludedFields.Contains(Fields.PdmAccessRights)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PdmAccessRights)) )
					template.PdmAccessRights = ParentEntity.PdmAccessRights;

				if ( (!ExcludedFields.Contains(Fields.PdmWhilePostingContinuously)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PdmWhilePostingContinuously)) )
					template.PdmWhilePostingContinuously = ParentEntity.PdmWhilePostingContinuously;

				if ( (!ExcludedFields.Contains(Fields.PostOutsideCurrentNominalLedgerPrd)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostOutsideCurrentNominalLedgerPrd)) )
					template.PostOutsideCurrentNominalLedgerPrd = ParentEntity.PostOutsideCurrentNominalLedgerPrd;

				if ( (!ExcludedFields.Contains(Fields.Prefcomp)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Prefcomp)) )
					template.Prefcomp = ParentEntity.Prefcomp;

				if ( (!ExcludedFields.Contains(Fields.Privacc)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Privacc)) )
					template.Privacc = ParentEntity.Privacc;

				// RecordStatus is copied with the settings. A source in status 2 (Deleted)
				// therefore produces a copy in status 2 unless RecordStatus is excluded.
				if ( (!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)) )
					template.RecordStatus = ParentEntity.RecordStatus;

				if ( (!ExcludedFields.Contains(Fields.RepeatInvEmailPrint)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RepeatInvEmailPrint)) )
					template.RepeatInvEmailPrint = ParentEntity.RepeatInvEmailPrint;

				if ( (!ExcludedFields.Contains(Fields.SeeOtherUsersCmActions)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SeeOtherUsersCmActions)) )
					template.SeeOtherUsersCmActions = ParentEntity.SeeOtherUsersCmActions;

				if ( (!ExcludedFields.Contains(Fields.SopPriceAmend)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SopPriceAmend)) )
					template.SopPriceAmend = ParentEntity.SopPriceAmend;

				if ( (!ExcludedFields.Contains(Fields.SopStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SopStatus)) )
					template.SopStatus = ParentEntity.SopStatus;

				if ( (!ExcludedFields.Contains(Fields.SpmAccessRights)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpmAccessRights)) )
					template.SpmAccessRights = ParentEntity.SpmAccessRights;

				// Identity-like columns such as SystemId, and UserId and UserName further down,
				// are copied by default like any other. Exclude them to keep the target's own
				// values.
				if ( (!ExcludedFields.Contains(Fields.SystemId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId)) )
					template.SystemId = ParentEntity.SystemId;

				if ( (!ExcludedFields.Contains(Fields.Toolbarsize)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Toolbarsize)) )
					template.Toolbarsize = ParentEntity.Toolbarsize;

				if ( (!ExcludedFields.Contains(Fields.UrlForWebForm)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UrlForWebForm)) )
					template.UrlForWebForm = ParentEntity.UrlForWebForm;

				if ( (!ExcludedFields.Contains(Fields.UseAdvancedSearching)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseAdvancedSearching)) )
					template.UseAdvancedSearching = ParentEntity.UseAdvancedSearching;

				if ( (!ExcludedFields.Contains(Fields.UserId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserId)) )
					template.UserId = ParentEntity.UserId;

				if ( (!ExcludedFields.Contains(Fields.UserName)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserName)) )
					template.UserName = ParentEntity.UserName;

				if ( (!ExcludedFields.Contains(Fields.UseTheOperaPdfDriver)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseTheOperaPdfDriver)) )
					template.UseTheOperaPdfDriver = ParentEntity.UseTheOperaPdfDriver;

				if ( (!ExcludedFields.Contains(Fields.VersionChecking)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VersionChecking)) )
					template.VersionChecking = ParentEntity.VersionChecking;

				if ( (!ExcludedFields.Contains(Fields.WarnOfBespokeLicenceExpiry)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarnOfBespokeLicenceExpiry)) )
					template.WarnOfBespokeLicenceExpiry = ParentEntity.WarnOfBespokeLicenceExpiry;

				if ( (!ExcludedFields.Contains(Fields.WindowsDomainUser)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WindowsDomainUser)) )
					template.WindowsDomainUser = ParentEntity.WindowsDomainUser;

				if ( (!ExcludedFields.Contains(Fields.WindowsUserLock)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WindowsUserLock)) )
					template.WindowsUserLock = ParentEntity.WindowsUserLock;

			}

			/// <summary>
			/// Creates a new target, fills it through Into, and returns it. The source record is
			/// never modified.
			/// </summary>
			public SystemUserControl AsSystemUserControl() {
				// With a context on the source, the new instance comes from the SystemDatabase
				// factory, called with false and true. Without one, it is a bare instance with no
				// context, no defaults and no record id set here, so uncopied columns stay at
				// their CLR defaults.
				var entity = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemUserControl(false, true) : ( new SystemUserControl() );
				// Into runs after creation, so values the factory may have set are overwritten
				// only for the fields the request copies. Every other column keeps the factory's
				// value.
				Into(entity);
				return entity;
			}
		}

		/// <summary>
		/// The property name differs from the column name user. The Display name is the label used
		/// by DataAnnotations-aware UI and validation messages.
		/// </summary>
		[Column("user")]
        [Display(Name = "User ID")]
        public virtual String UserId { get; set; }

        /// <summary>
        /// This pattern holds for each underscore property. NotMapped keeps it out of the EF model
        /// and schema. Obsolete with the error flag set makes any reference a compile error whose
        /// message names the mapped property to use instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserId' instead.", true)]
        public virtual String _user { get; set; }

        /// <summary>
        /// The DataAnnotations Range is inclusive, -9999 to 99999, and is checked only when
        /// validation runs. Assigning an out-of-range value to the property itself does not throw.
        /// </summary>
        [Column("count1")]
        [Display(Name = "COUNT1")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Count1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Count1' instead.", true)]
        public virtual decimal _count1 { get; set; }

        [Column("bellset")]
        [Display(Name = "BELLSET")]
        public virtual Boolean Bellset { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Bellset' instead.", true)]
        public virtual Boolean _bellset { get; set; }

        [Column("confirmset")]
        [Display(Name = "CONFIRMSET")]
        public virtual Boolean Confirmset { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Confirmset' instead.", true)]
        public virtual Boolean _confirmset { get; set; }

        [Column("autoclear")]
        [Display(Name = "AUTOCLEAR")]
        public virtual Boolean Autoclear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Autoclear' instead.", true)]
        public virtual Boolean _autoclear { get; set; }

        [Column("cruise")]
        [Display(Name = "CRUISE")]
        public virtual Boolean Cruise { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Cruise' instead.", true)]
        public virtual Boolean _cruise { get; set; }

        [Column("cos")]
        [Display(Name = "COS")]
        public virtual String Cos { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Cos' instead.", true)]
        public virtual String _cos { get; set; }

        [Column("count2")]
        [Display(Name = "COUNT2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Count2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Count2' instead.", true)]
        public virtual decimal _count2 { get; set; }

        [Column("access")]
        [Display(Name = "ACCESS")]
        public virtual String Access { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Access' instead.", true)]
        public virtual String _access { get; set; }

        [Column("menutype")]
        [Display(Name = "MENUTYPE")]
        public virtual String Menutype { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Menutype' instead.", true)]
        public virtual String _menutype { get; set; }

        [Column("manager")]
        [Display(Name = "MANAGER")]
        public virtual Boolean Manager { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Manager' instead.", true)]
        public virtual Boolean _manager { get; set; }

        [Column("prefcomp")]
        [Display(Name = "PREFCOMP")]
        public virtual String Prefcomp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Prefcomp' instead.", true)]
        public virtual String _prefcomp { get; set; }

        [Column("privacc")]
        [Display(Name = "PRIVACC")]
        public virtual Boolean Privacc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Privacc' instead.", true)]
        public virtual Boolean _privacc { get; set; }

        [Column("username")]
        [Display(Name = "User Name")]
        public virtual String UserName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserName' instead.", true)]
        public virtual String _username { get; set; }

        [Column("o16menus")]
        [Display(Name = "O16MENUS")]
        public virtual Boolean O16menus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'O16menus' instead.", true)]
        public virtual Boolean _o16menus { get; set; }

        [Column("sopstatus")]
        [Display(Name = "SOP Status")]
        public virtual String SopStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SopStatus' instead.", true)]
        public virtual String _sopstatus { get; set; }

        [Column("hotkeys")]
        [Display(Name = "Hotkey window")]
        public virtual Boolean HotkeyWindow { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HotkeyWindow' instead.", true)]
        public virtual Boolean _hotkeys { get; set; }

        [Column("persistence")]
        [Display(Name = "Desktop persistence")]
        public virtual Boolean DesktopPersistence { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DesktopPersistence' instead.", true)]
        public virtual Boolean _persistence { get; set; }

        [Column("hidebar")]
        [Display(Name = "Hide favourites in Navigator")]
        public virtual Boolean HideFavouritesInNavigator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HideFavouritesInNavigator' instead.", true)]
        public virtual Boolean _hidebar { get; set; }

        [Column("hidetree")]
        [Display(Name = "Hide folders in Navigator")]
        public virtual Boolean HideFoldersInNavigator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HideFoldersInNavigator' instead.", true)]
        public virtual Boolean _hidetree { get; set; }

        [Column("autohide")]
        [Display(Name = "Auto hide Navigator")]
        public virtual Boolean AutoHideNavigator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AutoHideNavigator' instead.", true)]
        public virtual Boolean _autohide { get; set; }

        [Column("defgrid")]
        [Display(Name = "Default Grid")]
        public virtual Boolean DefaultGrid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultGrid' instead.", true)]
        public virtual Boolean _defgrid { get; set; }

        [Column("anyword")]
        [Display(Name = "Match Any Word")]
        public virtual Boolean MatchAnyWord { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MatchAnyWord' instead.", true)]
        public virtual Boolean _anyword { get; set; }

        [Column("igncase")]
        [Display(Name = "Ignore Case")]
        public virtual Boolean IgnoreCase { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IgnoreCase' instead.", true)]
        public virtual Boolean _igncase { get; set; }

        [Column("incdeleted")]
        [Display(Name = "Include Deleted")]
        public virtual Boolean IncludeDeleted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IncludeDeleted' instead.", true)]
        public virtual Boolean _incdeleted { get; set; }

        [Column("backdrop")]
        [Display(Name = "Desktop Image")]
        public virtual String DesktopImage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DesktopImage' instead.", true)]
        public virtual String _backdrop { get; set; }

        /// <summary>
        /// The Range allows 0 to 9, but DesktopImageStyleEnum names only 0, 1 and 2. A stored 5
        /// passes validation and reads back as Unknown, with an empty display text.
        /// </summary>
        [Column("backdrops")]
        [Display(Name = "Desktop Image Style")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DesktopImageStyle { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DesktopImageStyle' instead.", true)]
        public virtual decimal _backdrops { get; set; }

        [Column("backdropv")]
        [Display(Name = "Desktop Image Default")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DesktopImageDefault { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DesktopImageDefault' instead.", true)]
        public virtual decimal _backdropv { get; set; }

        [Column("dskscreens")]
        [Display(Name = "Desktop Images")]
        public virtual String DesktopImages { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DesktopImages' instead.", true)]
        public virtual String _dskscreens { get; set; }

        [Column("advsearch")]
        [Display(Name = "Use Advanced Searching")]
        public virtual Boolean UseAdvancedSearching { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseAdvancedSearching' instead.", true)]
        public virtual Boolean _advsearch { get; set; }

        [Column("navstyle")]
        [Display(Name = "Navigator Style")]
        public virtual String NavigatorStyle { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NavigatorStyle' instead.", true)]
        public virtual String _navstyle { get; set; }

        /// <summary>
        /// The inclusive range is -9 to 99. SetDefaultValues puts 8 here.
        /// </summary>
        [Column("navexpanded")]
        [Display(Name = "Nav Num. of Expanded Bars")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NavNumOfExpandedBars { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NavNumOfExpandedBars' instead.", true)]
        public virtual decimal _navexpanded { get; set; }

        [Column("toolbarsize")]
        [Display(Name = "toolbarsize")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Toolbarsize { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Toolbarsize' instead.", true)]
        public virtual decimal _toolbarsize { get; set; }

        [Column("vercheck")]
        [Display(Name = "Version Checking")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VersionChecking { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VersionChecking' instead.", true)]
        public virtual decimal _vercheck { get; set; }

        /// <summary>
        /// Nullable and not set by SetDefaultValues, so a new record holds null until something
        /// writes it. The copy builder copies null through unchanged.
        /// </summary>
        [Column("lastverch")]
        [Display(Name = "Last Version check")]
        public virtual DateTime? LastVersionCheck { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastVersionCheck' instead.", true)]
        public virtual DateTime? _lastverch { get; set; }

        [Column("spmaccess")]
        [Display(Name = "SPM Access Rights")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpmAccessRights { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpmAccessRights' instead.", true)]
        public virtual decimal _spmaccess { get; set; }

        [Column("pdmuser")]
        [Display(Name = "PDM Access Rights")]
        public virtual Boolean PdmAccessRights { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PdmAccessRights' instead.", true)]
        public virtual Boolean _pdmuser { get; set; }

        [Column("outnlperd")]
        [Display(Name = "Post Outside Current NL Prd")]
        public virtual Boolean PostOutsideCurrentNominalLedgerPrd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostOutsideCurrentNominalLedgerPrd' instead.", true)]
        public virtual Boolean _outnlperd { get; set; }

        /// <summary>
        /// Nullable in the model, but both SetDefaultValues and the copy builder can set it. A bare
        /// instance leaves it null.
        /// </summary>
        [Column("pwexpdate")]
        [Display(Name = "Password Expiry Date")]
        public virtual DateTime? PasswordExpiryDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PasswordExpiryDate' instead.", true)]
        public virtual DateTime? _pwexpdate { get; set; }

        [Column("baseurl")]
        [Display(Name = "URL For Web Form")]
        public virtual String UrlForWebForm { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UrlForWebForm' instead.", true)]
        public virtual String _baseurl { get; set; }

        [Column("cruisepdm")]
        [Display(Name = "PDM While Posting Continuously")]
        public virtual Boolean PdmWhilePostingContinuously { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PdmWhilePostingContinuously' instead.", true)]
        public virtual Boolean _cruisepdm { get; set; }

        [Column("nsprefs")]
        [Display(Name = "Notification Preferences")]
        public virtual String NotificationPreferences { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotificationPreferences' instead.", true)]
        public virtual String _nsprefs { get; set; }

        [Column("operapdf")]
        [Display(Name = "Use the Opera PDF driver")]
        public virtual Boolean UseTheOperaPdfDriver { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseTheOperaPdfDriver' instead.", true)]
        public virtual Boolean _operapdf { get; set; }

        [Column("highdefprn")]
        [Display(Name = "High definition printing")]
        public virtual Boolean HighDefinitionPrinting { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HighDefinitionPrinting' instead.", true)]
        public virtual Boolean _highdefprn { get; set; }

        [Column("cmcompany")]
        [Display(Name = "Access to CM Company Page")]
        public virtual Boolean AccessToCmCompanyPage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AccessToCmCompanyPage' instead.", true)]
        public virtual Boolean _cmcompany { get; set; }

        [Column("allcmacts")]
        [Display(Name = "See Other Users CM Actions")]
        public virtual Boolean SeeOtherUsersCmActions { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SeeOtherUsersCmActions' instead.", true)]
        public virtual Boolean _allcmacts { get; set; }

        [Column("soprptch")]
        [Display(Name = "Repeat Inv Email/Print")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RepeatInvEmailPrint { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RepeatInvEmailPrint' instead.", true)]
        public virtual decimal _soprptch { get; set; }

        [Column("email_addr")]
        [Display(Name = "E-mail Address")]
        public virtual String EmailAddress { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailAddress' instead.", true)]
        public virtual String _email_addr { get; set; }

        [Column("email_name")]
        [Display(Name = "E-mail Name")]
        public virtual String EmailName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailName' instead.", true)]
        public virtual String _email_name { get; set; }

        [Column("sysid")]
        [Display(Name = "System ID")]
        public virtual String SystemId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SystemId' instead.", true)]
        public virtual String _sysid { get; set; }

        [Column("windomuser")]
        [Display(Name = "Windows Domain User")]
        public virtual String WindowsDomainUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WindowsDomainUser' instead.", true)]
        public virtual String _windomuser { get; set; }

        [Column("warnbslf")]
        [Display(Name = "Warn of Bespoke Licence Expiry")]
        public virtual Boolean WarnOfBespokeLicenceExpiry { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WarnOfBespokeLicenceExpiry' instead.", true)]
        public virtual Boolean _warnbslf { get; set; }

        [Column("lastbslfw")]
        [Display(Name = "Last Warned of Bespoke Licence")]
        public virtual DateTime? LastWarnedOfBespokeLicence { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastWarnedOfBespokeLicence' instead.", true)]
        public virtual DateTime? _lastbslfw { get; set; }

        [Column("lockwuser")]
        [Display(Name = "Windows User Lock")]
        public virtual String WindowsUserLock { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WindowsUserLock' instead.", true)]
        public virtual String _lockwuser { get; set; }

        [Column("lockmaddr")]
        [Display(Name = "Address Lock")]
        public virtual String AddressLock { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLock' instead.", true)]
        public virtual String _lockmaddr { get; set; }

        [Column("menutheme")]
        [Display(Name = "Menu Theme")]
        public virtual String MenuTheme { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MenuTheme' instead.", true)]
        public virtual String _menutheme { get; set; }

        [Column("sopprice")]
        [Display(Name = "SOP Price Amend")]
        public virtual Boolean SopPriceAmend { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SopPriceAmend' instead.", true)]
        public virtual Boolean _sopprice { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks this as a required date with its own message. A bare
        /// instance holds DateTime's default value until SetDefaultValues or the caller sets it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// A short holding status codes 1, 2 and 3, which RecordStatusType decodes. A bare instance
        /// holds 0, which decodes as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// An unmapped view of RecordStatus as an enum. The getter compares against local
        /// constants: 1 is Active, 2 is Deleted, 3 is Transaction, and any other value, such as 0
        /// on a bare instance, is UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType {
        get {
            short Active = 1;
            short Deleted = 2;
            short Transaction = 3;
            if (RecordStatus == Active)
                return RecordStatusTypes.Active;
            else if (RecordStatus == Deleted)
                return RecordStatusTypes.Deleted;
            else if (RecordStatus == Transaction)
                return RecordStatusTypes.Transaction;
            else
                return RecordStatusTypes.UnknownType;
        }
        // Only Active and Deleted write a code, 1 and 2. Assigning Transaction or UnknownType
        // matches no case and leaves RecordStatus as it was, so the getter can return a value that
        // this setter never writes.
        set {
            switch (value) {
                    case RecordStatusTypes.Active:
                    RecordStatus = 1;
                    break;
                    case RecordStatusTypes.Deleted:
                    RecordStatus = 2;
                    break;
                }
            }
        }

        /// <summary>
        /// Decodes the single-letter SopStatus code. The comparisons are exact string equality, so
        /// "u", " U", the empty default from SetDefaultValues, and null all read as Unknown.
        /// NotMapped keeps this property out of the table.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "SOP Status")]
		public SystemUserControlSopStatusEnums SopStatusEnum {
			get {
				if (SopStatus == "U") return SystemUserControlSopStatusEnums.Document;
				else if (SopStatus == "Q") return SystemUserControlSopStatusEnums.Quote;
				else if (SopStatus == "P") return SystemUserControlSopStatusEnums.Proforma;
				else if (SopStatus == "O") return SystemUserControlSopStatusEnums.Order;
				else if (SopStatus == "D") return SystemUserControlSopStatusEnums.DeliveryNote;
				else if (SopStatus == "I") return SystemUserControlSopStatusEnums.Invoice;
				else if (SopStatus == "C") return SystemUserControlSopStatusEnums.CreditNote;
				else return SystemUserControlSopStatusEnums.Unknown;
			}
			// The setter is the inverse of the getter. For example, assigning Quote stores "Q",
			// and reading it back gives Quote. Assigning Unknown hits the default case and leaves
			// SopStatus unchanged, so this property cannot clear the code.
			set {
				switch(value) {
				case SystemUserControlSopStatusEnums.Document: SopStatus = "U"; break;
				case SystemUserControlSopStatusEnums.Quote: SopStatus = "Q"; break;
				case SystemUserControlSopStatusEnums.Proforma: SopStatus = "P"; break;
				case SystemUserControlSopStatusEnums.Order: SopStatus = "O"; break;
				case SystemUserControlSopStatusEnums.DeliveryNote: SopStatus = "D"; break;
				case SystemUserControlSopStatusEnums.Invoice: SopStatus = "I"; break;
				case SystemUserControlSopStatusEnums.CreditNote: SopStatus = "C"; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Read-only text for the same code table as SopStatusEnum, with no setter. Any
        /// unrecognised code, including empty or null, gives an empty string rather than throwing.
        /// </summary>
        [Computed]
        [Display(Name = "SOP Status")]
        public virtual String SopStatusDisplayText {
			get {
				if (SopStatus == "U") return "Document";
				else if (SopStatus == "Q") return "Quote";
				else if (SopStatus == "P") return "proforma";
				else if (SopStatus == "O") return "Order";
				else if (SopStatus == "D") return "Delivery Note";
				else if (SopStatus == "I") return "Invoice";
				else if (SopStatus == "C") return "Credit Note";
				else return "";
			}
		}

        /// <summary>
        /// Decodes DesktopImageStyle: 0 is Centred, 1 is Tiled, 2 is the stretched member. Decimal
        /// equality ignores scale, so a stored 1.0M still matches 1M. SetDefaultValues leaves this
        /// column at 0, so a defaulted record reads Centred.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "Desktop Image Style")]
		public SystemUserControlDesktopImageStyleEnums DesktopImageStyleEnum {
			get {
				if (DesktopImageStyle == 0M) return SystemUserControlDesktopImageStyleEnums.Centred;
				else if (DesktopImageStyle == 1M) return SystemUserControlDesktopImageStyleEnums.Tiled;
				else if (DesktopImageStyle == 2M) return SystemUserControlDesktopImageStyleEnums.Streched;
				else return SystemUserControlDesktopImageStyleEnums.Unknown;
			}
			// The cases are listed in a different order from the getter, but each maps to the same
			// code. Unknown leaves the stored value as it was.
			set {
				switch(value) {
				case SystemUserControlDesktopImageStyleEnums.Streched: DesktopImageStyle = 2M; break;
				case SystemUserControlDesktopImageStyleEnums.Centred: DesktopImageStyle = 0M; break;
				case SystemUserControlDesktopImageStyleEnums.Tiled: DesktopImageStyle = 1M; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Text form of the same 0/1/2 table. Any other value, which the 0–9 Range still allows,
        /// gives an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Desktop Image Style")]
        public virtual String DesktopImageStyleDisplayText {
			get {
				if (DesktopImageStyle == 0M) return "Centred";
				else if (DesktopImageStyle == 1M) return "Tiled";
				else if (DesktopImageStyle == 2M) return "Streched";
				else return "";
			}
		}

        /// <summary>
        /// Decodes DesktopImageDefault: 0 is Default, 1 is Enabled, 2 is Disabled. Both a bare
        /// instance and SetDefaultValues leave it at 0, so new records read Default. Assigning
        /// Unknown changes nothing.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "Desktop Image Default")]
		public SystemUserControlDesktopImageDefaultEnums DesktopImageDefaultEnum {
			get {
				if (DesktopImageDefault == 0M) return SystemUserControlDesktopImageDefaultEnums.Default;
				else if (DesktopImageDefault == 1M) return SystemUserControlDesktopImageDefaultEnums.Enabled;
				else if (DesktopImageDefault == 2M) return SystemUserControlDesktopImageDefaultEnums.Disabled;
				else return SystemUserControlDesktopImageDefaultEnums.Unknown;
			}
			set {
				switch(value) {
				case SystemUserControlDesktopImageDefaultEnums.Default: DesktopImageDefault = 0M; break;
				case SystemUserControlDesktopImageDefaultEnums.Enabled: DesktopImageDefault = 1M; break;
				case SystemUserControlDesktopImageDefaultEnums.Disabled: DesktopImageDefault = 2M; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Read-only text matching DesktopImageDefaultEnum. Codes 3 to 9, allowed by the Range,
        /// give an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Desktop Image Default")]
        public virtual String DesktopImageDefaultDisplayText {
			get {
				if (DesktopImageDefault == 0M) return "Default";
				else if (DesktopImageDefault == 1M) return "Enabled";
				else if (DesktopImageDefault == 2M) return "Disabled";
				else return "";
			}
		}

        /// <summary>
        /// Decodes Toolbarsize: 1 is Small, 2 is Large. A bare instance holds 0, which reads
        /// Unknown, while SetDefaultValues stores 1, which reads Small. Assigning Unknown leaves
        /// the stored size unchanged.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "toolbarsize")]
		public SystemUserControlToolbarsizeEnums ToolbarsizeEnum {
			get {
				if (Toolbarsize == 1M) return SystemUserControlToolbarsizeEnums.Small;
				else if (Toolbarsize == 2M) return SystemUserControlToolbarsizeEnums.Large;
				else return SystemUserControlToolbarsizeEnums.Unknown;
			}
			set {
				switch(value) {
				case SystemUserControlToolbarsizeEnums.Small: Toolbarsize = 1M; break;
				case SystemUserControlToolbarsizeEnums.Large: Toolbarsize = 2M; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Text form of the same 1/2 table. Zero, and any other code allowed by the 0–9 Range, give
        /// an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "toolbarsize")]
        public virtual String ToolbarsizeDisplayText {
			get {
				if (Toolbarsize == 1M) return "Small";
				else if (Toolbarsize == 2M) return "Large";
				else return "";
			}
		}

        /// <summary>
        /// Decodes VersionChecking codes 1 to 5, from Never through Monthly. SetDefaultValues
        /// stores 3, which reads Weekly. Zero on a bare instance, and 6 to 9, which the Range
        /// allows, read Unknown. The setter writes the same codes back, and Unknown leaves the
        /// value as it was.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "Version Checking")]
		public SystemUserControlVersionCheckingEnums VersionCheckingEnum {
			get {
				if (VersionChecking == 1M) return SystemUserControlVersionCheckingEnums.Never;
				else if (VersionChecking == 2M) return SystemUserControlVersionCheckingEnums.EveryLogin;
				else if (VersionChecking == 3M) return SystemUserControlVersionCheckingEnums.Weekly;
				else if (VersionChecking == 4M) return SystemUserControlVersionCheckingEnums.Fortnightly;
				else if (VersionChecking == 5M) return SystemUserControlVersionCheckingEnums.Monthly;
				else return SystemUserControlVersionCheckingEnums.Unknown;
			}
			set {
				switch(value) {
				case SystemUserControlVersionCheckingEnums.Never: VersionChecking = 1M; break;
				case SystemUserControlVersionCheckingEnums.EveryLogin: VersionChecking = 2M; break;
				case SystemUserControlVersionCheckingEnums.Weekly: VersionChecking = 3M; break;
				case SystemUserControlVersionCheckingEnums.Fortnightly: VersionChecking = 4M; break;
				case SystemUserControlVersionCheckingEnums.Monthly: VersionChecking = 5M; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Read-only text for codes 1 to 5. Unmatched codes give an empty string, the same as for
        /// an unset column.
        /// </summary>
        [Computed]
        [Display(Name = "Version Checking")]
        public virtual String VersionCheckingDisplayText {
			get {
				if (VersionChecking == 1M) return "Never";
				else if (VersionChecking == 2M) return "Every Login";
				else if (VersionChecking == 3M) return "Weekly";
				else if (VersionChecking == 4M) return "Fortnightly";
				else if (VersionChecking == 5M) return "Monthly";
				else return "";
			}
		}

        /// <summary>
        /// Decodes RepeatInvEmailPrint codes 0 to 3. Unlike the other coded columns, 0 is a named
        /// value, NotSet, so a bare or defaulted record reads NotSet rather than Unknown. Codes 4
        /// to 9 pass the Range check but read Unknown. Assigning Unknown leaves the stored code
        /// unchanged.
        /// </summary>
        [Computed]
        [NotMapped]
		[Display(Name = "Repeat Inv Email/Print")]
		public SystemUserControlRepeatInvEmailPrintEnums RepeatInvEmailPrintEnum {
			get {
				if (RepeatInvEmailPrint == 0M) return SystemUserControlRepeatInvEmailPrintEnums.NotSet;
				else if (RepeatInvEmailPrint == 1M) return SystemUserControlRepeatInvEmailPrintEnums.EmailOnly;
				else if (RepeatInvEmailPrint == 2M) return SystemUserControlRepeatInvEmailPrintEnums.PrintNonEmailOnly;
				else if (RepeatInvEmailPrint == 3M) return SystemUserControlRepeatInvEmailPrintEnums.Both;
				else return SystemUserControlRepeatInvEmailPrintEnums.Unknown;
			}
			set {
				switch(value) {
				case SystemUserControlRepeatInvEmailPrintEnums.NotSet: RepeatInvEmailPrint = 0M; break;
				case SystemUserControlRepeatInvEmailPrintEnums.EmailOnly: RepeatInvEmailPrint = 1M; break;
				case SystemUserControlRepeatInvEmailPrintEnums.PrintNonEmailOnly: RepeatInvEmailPrint = 2M; break;
				case SystemUserControlRepeatInvEmailPrintEnums.Both: RepeatInvEmailPrint = 3M; break;
				default: break;
				}
			}

		}

        /// <summary>
        /// Code 0 gives the text "not set", while unrecognised codes give an empty string. Callers
        /// can therefore tell an unset column from an out-of-table code by the text alone.
        /// </summary>
        [Computed]
        [Display(Name = "Repeat Inv Email/Print")]
        public virtual String RepeatInvEmailPrintDisplayText {
			get {
				if (RepeatInvEmailPrint == 0M) return "not set";
				else if (RepeatInvEmailPrint == 1M) return "Email Only";
				else if (RepeatInvEmailPrint == 2M) return "Print (non-Email) Only";
				else if (RepeatInvEmailPrint == 3M) return "Both";
				else return "";
			}
		}

    }
}
