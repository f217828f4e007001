/*
 * Holds the user-facing text and a few display settings for the administration tool in one class
 * whose members are all static: view headings, progress messages shown while work runs, success
 * and failure results, Yes/No prompts and validation rule messages. Members come in three
 * read-only forms: const fields, static readonly fields and get-only properties that return a
 * literal. Many strings carry composite-format placeholders such as {0} and {1}. Filling them with
 * string.Format needs at least as many arguments as the highest index plus one, in the order the
 * text expects. Nothing here holds changing state, and the members can be read in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.SAM.Common
{
    /// <summary>
    /// The class is not declared static, but every member is, so members are reached through the
    /// type name, as in Constants.SAMTitle; C# does not allow reaching a static member through an
    /// instance, so creating one gives no extra access.
    /// </summary>
    public class Constants
    {
        //Opera setting
        public const string Opera3SQLSE = "Opera 3 SQL SE";

        /// <summary>
        /// Static readonly rather than const: the value is set once when the type is first
        /// initialised and read at run time. Unlike a const it cannot be used as a switch case
        /// label or attribute argument, but other assemblies pick up a changed value without being
        /// rebuilt. These three texts describe the configured state before, during the not-yet
        /// stage and after configuring.
        /// </summary>
        public readonly static string Opera3SQLSEAlreadyConfigured = "Opera 3 SQL SE is already configured";
        public readonly static string Opera3SQLSENotYetConfigured = "Opera 3 SQL SE is not yet configured";
        public readonly static string Opera3SQLSENowConfigured = "Opera 3 SQL SE is now configured";

        /// <summary>
        /// Get-only properties like this one cannot be assigned and return the same literal on
        /// every read; the getter runs on each access but does nothing beyond returning the text.
        /// </summary>
        public static string ConfigureInitialViewHeadingText
        {
            get
            {
                return "Initial configuration";
            }
        }

        /// <summary>
        /// The four StepN texts name the stages of initial configuration in order: configure,
        /// create the main system, create the demo company, restart the service. Only step 1 has a
        /// placeholder, so Format(Step1InitialConfiguring, "X") gives "Step 1 - Configuring X." and
        /// the other three take no arguments.
        /// </summary>
        public static string Step1InitialConfiguring
        {
            get
            {
                return "Step 1 - Configuring {0}.";
            }
        }

        public static string Step2InitialConfiguring
        {
            get
            {
                return "Step 2 - Creating Main System";
            }
        }

        public static string Step3InitialConfiguring
        {
            get
            {
                return "Step 3 - Creating Demo Company";
            }
        }

        public static string Step4InitialConfiguring
        {
            get
            {
                return "Step 4 - Restarting Service";
            }
        }

        /// <summary>
        /// The failure texts pair with the StepN texts above and take their own arguments. Step 1
        /// takes one value in {0}. Steps 2 and 3 end in ": {0}" to carry a reason, so
        /// Format(Step2InitialConfiguringFailed, "timeout") gives "Step 2 - Creating Main System -
        /// Failed : timeout". Step 4 has no placeholder.
        /// </summary>
        public static string Step1InitialConfiguringFailed
        {
            get
            {
                return "Step 1 - Configuring {0}";
            }
        }

        public static string Step2InitialConfiguringFailed
        {
            get
            {
                return "Step 2 - Creating Main System - Failed : {0}";
            }
        }

        public static string Step3InitialConfiguringFailed
        {
            get
            {
                return "Step 3 - Creating Demo Company - Failed : {0}";
            }
        }

        public static string Step4InitialConfiguringFailed
        {
            get
            {
                return "Step 4 - Restarting Service - Failed";
            }
        }

        public static string ConfigureDefaultFoldersViewHeadingText
        {
            get
            {
                return "Server - Company default folders";
            }
        }

        /// <summary>
        /// Two placeholders in a fixed order: {0} is printed as the Data folder and {1} as the
        /// Common network share. Format(text, "D:\Data", "\\srv\common") puts the first path after
        /// "Data folder is" and the second after "Common folder is", so swapping the arguments
        /// swaps them in the message.
        /// </summary>
        public static string CommonFolderSuccessSubmitMessage
        {
            get
            {
                return "The default folders have been updated. The Data folder is {0}. The network share for the Common folder is {1}.";
            }
        }

        public static string DefaultFoldersFailedSubmitMessage
        {
            get
            {
                return "Failed to update Default folders.";
            }
        }

        /// <summary>
        /// This is the empty-value message; the two Common folder rules below cover the prefix and
        /// the minimum length of a value that has been entered.
        /// </summary>
        public static string CommonFolderRequiredValidationRule
        {
            get
            {
                return "The Common shared folder must be entered.";
            }
        }

        public static string DefaultFoldersSubmitMessage
        {
            get
            {
                return "Saving Default folders.";
            }
        }

        /// <summary>
        /// The C# literal "\\\\" holds two backslash characters, so the displayed rule ends with
        /// \\, the prefix of a UNC share path.
        /// </summary>
        public static string CommonFolderValidationRule
        {
            get
            {
                return "The Common shared folder must start with \\\\";
            }
        }

        /// <summary>
        /// The minimum of 3 is written into the text, not passed as a placeholder, so a different
        /// limit means editing this string as well as whatever enforces it.
        /// </summary>
        public static string CommonFolderMinLengthValidationRule
        {
            get
            {
                return "Common shared folder must be 3 characters or more";
            }
        }

        public static string ActivationViewHeadingText
        {
            get
            {
                return "Licence - Activation";
            }
        }

        /// <summary>
        /// Static readonly like the configuration texts above, so it is read at run time rather
        /// than copied in at build time.
        /// </summary>
        public readonly static string ActivationSuccessSubmitMessage = "Opera 3 SQL SE is now activated";

        public readonly static string ActivationFailedSubmitMessage = "Opera 3 SQL SE failed activation";

        public static string CreateSystemViewHeadingText
        {
            get
            {
                return "System - Maintenance";
            }
        }

        /// <summary>
        /// {0} takes the system being reported; UpdateSystemSuccessSubmitMessage has the same
        /// one-argument shape, so both can be filled the same way.
        /// </summary>
        public static string CreateSystemSuccessSubmitMessage
        {
            get
            {
                return "System {0} created successfully";
            }
        }

        /// <summary>
        /// No placeholder: the text does not state the maximum, so the message stays correct if the
        /// limit changes.
        /// </summary>
        public static string CreateSystemFailedMaxNumberRule
        {
            get
            {
                return "Maximum number of systems already reached.";
            }
        }

        public static string UpdateSystemSuccessSubmitMessage
        {
            get
            {
                return "System {0} updated successfully";
            }
        }

        public static string CreateNewCompanyViewHeadingText
        {
            get
            {
                return "Company - Create";
            }
        }

        public static string SystemCodeRequiredValidationRule
        {
            get
            {
                return "System must be selected";
            }
        }

        public static string CompanyCodeRequiredValidationRule
        {
            get
            {
                return "Company code must be selected.";
            }
        }

        public static string SQLServerRequiredValidationRule
        {
            get
            {
                return "SQL Server must be selected.";
            }
        }

        /// <summary>
        /// Failure text for the existence check; CheckingSQLServerSubmitMessage below is the
        /// progress text for that same check.
        /// </summary>
        public static string SQLServerDoesNotExistsValidationRule
        {
            get
            {
                return "SQL Server does not exists";
            }
        }

        public static string CheckingSQLServerSubmitMessage
        {
            get
            {
                return "Checking SQL Server exists";
            }
        }

        /// <summary>
        /// {0} takes the company being created; CreateCompanySuccessSubmitMessage takes the same
        /// single argument.
        /// </summary>
        public static string CreatingCompanySubmitMessage
        {
            get
            {
                return "Creating company {0}";
            }
        }

        public static string CreateCompanySuccessSubmitMessage
        {
            get
            {
                return "Company {0} created successfully";
            }
        }

        public static string QueueViewHeadingText
        {
            get
            {
                return "Queue";
            }
        }

        public static string ServiceStatusViewHeadingText
        {
            get
            {
                return "Server - Service status";
            }
        }

        /// <summary>
        /// The text contains an en dash (–), not an ASCII hyphen, so the source file must be saved
        /// in an encoding that keeps that character.
        /// </summary>
        public static string ServiceStatusMessage
        {
            get
            {
                return "If any of the above services are not running, then please check the Event Viewer in Windows Control Panel – Administrative Tools.";
            }
        }

        public static string UserConnectionViewHeadingText
        {
            get
            {
                return "Server - User connections";
            }
        }

        public static string EventLogViewHeadingText
        {
            get
            {
                return "Server - Service logs";
            }
        }

        public static string ExistingCompanyViewHeadingText
        {
            get
            {
                return "Company - Maintenance";
            }
        }

        /// <summary>
        /// The update success and failure texts each take one argument in {0}, so one value fills
        /// either message.
        /// </summary>
        public static string UpdateCompanySuccessSubmitMessage
        {
            get
            {
                return "The company {0} has been updated successfully.";
            }
        }

        public static string UpdateCompanyFailedSubmitMessage
        {
            get
            {
                return "The company {0} has not been updated successfully.";
            }
        }

        /// <summary>
        /// {0} takes the company being deleted; the completion message below takes two arguments.
        /// </summary>
        public static string DeletingCompanies
        {
            get
            {
                return "Deleting company {0}.";
            }
        }

        /// <summary>
        /// Two placeholders: {0} follows "Company" and {1} follows "in the". Format(text, "A", "B")
        /// gives "Company A in the B is now marked as deleted."
        /// </summary>
        public static string DeletingCompanyCompleted
        {
            get
            {
                return "Company {0} in the {1} is now marked as deleted.";
            }
        }

        /// <summary>
        /// No placeholder, so this failure text cannot name the company involved.
        /// </summary>
        public static string CouldNotDeleteCompany
        {
            get
            {
                return "Unable to delete company.";
            }
        }

        public static string EMailSettingsViewHeadingText
        {
            get
            {
                return "Email settings";
            }
        }

        public static string MailServerSettingsViewHeadingText
        {
            get
            {
                return "Email - Mail server settings";
            }
        }

        /// <summary>
        /// Despite the Submit in its name, the text reports that a test email has been sent and
        /// asks the user to check their inbox.
        /// </summary>
        public static string MailServerSubmitMessage
        {
            get
            {
                return "A test email has been sent to your email server. Please check your inbox.";
            }
        }

        public static string DefaultEmailSettingsViewHeadingText
        {
            get
            {
                return "Email - Default email settings";
            }
        }

        public static string SavingDefaultEmailSetting
        {
            get
            {
                return "Saving settings.";
            }
        }

        public static string SavingDefaultEmailSettingCompleted
        {
            get
            {
                return "Default email settings saved.";
            }
        }

        /// <summary>
        /// The failure counterpart of SavingDefaultEmailSettingCompleted; neither one takes
        /// arguments.
        /// </summary>
        public static string DefaultEmailSettingNotSaved
        {
            get
            {
                return "Default email settings not saved.";
            }
        }

        /// <summary>
        /// The embedded \n forces a line break before the tool name wherever the text is displayed
        /// in more than one line.
        /// </summary>
        public static string DefaultEmailSettingsEntry
        {
            get
            {
                return "You must enter your administrator's email details for notification purposes before you can continue to use \nServer Administration & Monitoring.";
            }
        }

        public static string DatabaseInfoViewHeadingText
        {
            get
            {
                return "Database - Information";
            }
        }

        public static string PrintersViewHeadingText
        {
            get
            {
                return "Server - Printers";
            }
        }

        public static string ServerInfoViewHeadingText
        {
            get
            {
                return "Server - Information";
            }
        }

        public static string LicenceDetailsViewHeadingText
        {
            get
            {
                return "Licence - Licence details";
            }
        }

        public static string GeneralSettingsViewHeadingText
        {
            get
            {
                return "General settings";
            }
        }

        //Tidy system
        public static string TidySystemsViewHeadingText
        {
            // The Tidy headings follow the same "Area - Action" pattern as the other headings,
            // with a hyphen between the two parts.
            get
            {
                return "System - Tidy";
            }
        }

        public static string TidyCompanyViewHeadingText
        {
            get
            {
                return "Company - Tidy";
            }
        }

        // external resources
        public static string DeployViewHeadingText
        {
            // The External headings group updates, bespoke, data connector and users views under
            // one "External - " prefix.
            get
            {
                return "External - Updates";
            }
        }

        public static string BespokeViewHeadingText
        {
            get
            {
                return "External - Bespoke";
            }
        }

        public static string DataConnectorViewHeadingText
        {
            get
            {
                return "External - Data connector";
            }
        }

        public static string SessionTokenViewHeadingText
        {
            get
            {
                return "External - Users";
            }
        }

        /// <summary>
        /// Two placeholders, with the second in parentheses: Format(SessionTokenCreated, "a", "b")
        /// gives "Token created for a (b)."; the updated text has the same shape.
        /// </summary>
        public static string SessionTokenUpdated
        {
            get
            {
                return "Token updated for {0} ({1}).";
            }
        }

        public static string SessionTokenCreated
        {
            get
            {
                return "Token created for {0} ({1}).";
            }
        }

        /// <summary>
        /// The deleted and not-deleted texts each take one token value in {0}.
        /// </summary>
        public static string SessionTokenDeleted
        {
            get
            {
                return "Token {0} deleted.";
            }
        }

        public static string SessionTokenNotDeleted
        {
            get
            {
                return "Token {0} not deleted.";
            }
        }

        public static string UploadDemoBackupViewHeadingText
        {
            get
            {
                return "Database - Refresh demodata";
            }
        }

        public static string CreateDemoBackupViewHeadingText
        {
            get
            {
                return "Database - Create demo backup";
            }
        }

        public static string ScheduleMaintViewHeadingText
        {
            get
            {
                return "Server - Task schedule";
            }
        }

        /// <summary>
        /// {0} takes the deleted task; DeleteAllTasksCompleted below takes no argument.
        /// </summary>
        public static string DeleteTaskCompleted
        {
            get
            {
                return "The task {0} has been deleted.";
            }
        }

        public static string DeleteAllTasksCompleted
        {
            get
            {
                return "All non reoccurring tasks have been deleted.";
            }
        }

        public static string ScheduleHistoryViewHeadingText
        {
            get
            {
                return "Server - Task schedule logs";
            }
        }

        public static string ReportingRolesViewHeadingText
        {
            get
            {
                return "Reporting - Roles";
            }
        }

        public static string UserViewHeadingText
        {
            get
            {
                return "Reporting - Users";
            }
        }

        // login
        public static string LoginHeadingText
        {
            // Login texts mix const fields and get-only properties; only the const ones can be
            // used where C# requires a compile-time constant.
            get
            {
                return "Login";
            }
        }

        /// <summary>
        /// A const string, unlike the property below, so it can be used as an attribute argument or
        /// switch case label.
        /// </summary>
        public const string DefaultUserLoginFailed = "Could not login to service.";

        public static string LoginInvalidUsernameOrPassword
        {
            get
            {
                return "Invalid username or password.";
            }
        }

        public const string LoginUsernameIsRequired = "Username is required.";

        public const string LoginPasswordIsRequired = "Password is required.";

        public const string ResetPasswordSuccess = "Password has been reset.";

        public const string ResetPasswordFailed = "Unable to reset password.";

        /// <summary>
        /// {0} sits inside single quotes, and the \n followed by a space starts the second line
        /// with one leading space.
        /// </summary>
        public const string ResetPasswordPrompt = "The password you entered is invalid.\n Would you like to reset password for '{0}'?";

        public static string ChangePasswordHeadingText
        {
            get
            {
                return "Change password";
            }
        }

        /// <summary>
        /// The string only describes the rule, with \n\n giving blank lines before and after the
        /// heading; changing the listed limits of eight to fifteen characters here changes no
        /// check.
        /// </summary>
        public static string PasswordValidationRule
        {
            get
            {
                return "The password is not valid.\n\nIt must include the following:\n\n- eight to fifteen characters\n- at least one number\n- at least one uppercase letter\n- at least one lowercase letter\n- at least one special character.";
            }
        }

        public static string ChangePasswordSaveSuccess
        {
            get
            {
                return "Password has been saved.";
            }
        }

        public static string ChangePasswordSaving
        {
            get
            {
                return "Saving new password.";
            }
        }

        /// <summary>
        /// The three texts that follow cover different failures of a password change: confirmation
        /// mismatch, a reused old password and a wrong old password.
        /// </summary>
        public static string PasswordsMustBeIdentical
        {
            get
            {
                return "The New password and Confirm password fields must be identical.";
            }
        }

        public static string NewOldPasswordsIdentical
        {
            get
            {
                return "The New password cannot be same as Old password.";
            }
        }

        public static string OldPasswordIncorrect
        {
            get
            {
                return "The old password is incorrect.";
            }
        }

        // Validation
        public const string AddressFirstLineRequiredValidationRule = "First line of address must not be empty.";

        /// <summary>
        /// The "must not be empty" rules take no argument; the MaxLength rules that follow take the
        /// limit in {0}.
        /// </summary>
        public const string SQLServerNameRequiredValidationRule = "The SQL Server name must not be empty.";

        public const string CompanyNameRequiredValidationRule = "The company name must not be empty.";

        /// <summary>
        /// {0} takes the limit, so Format(CompanyNameMaxLengthValidationRule, 40) gives "The
        /// company name must not be more than 40 characters."; every MaxLength rule in this block
        /// fills the same way.
        /// </summary>
        public const string CompanyNameMaxLengthValidationRule = "The company name must not be more than {0} characters.";

        /// <summary>
        /// The text lists three kinds of first character that are not allowed: special characters,
        /// digits and lower-case letters.
        /// </summary>
        public const string CompanyNameSpecialCharactersValidationRule = "The company name must not start with special characters, digits or lower case characters.";

        public const string AddressRequiredValidationRule = "The address must not be empty.";

        public const string AddressMaxLengthValidationRule = "The address must not be more than {0} characters.";

        /// <summary>
        /// The limit of 4 lines is written into the text rather than passed as {0}, unlike the
        /// character limits around it.
        /// </summary>
        public const string AddressMaxLinesValidationRule = "The address can be up to 4 lines.";

        public const string PostCodeLengthValidationRule = "The postcode must not be more than {0} characters.";

        public const string PostCodeInvalidValidationRule = "The postcode is not valid.";

        public const string PostCodeRequiredValidationRule = "The postcode must not be empty.";

        /// <summary>
        /// Telephone and facsimile rules count their limit in "numbers" rather than characters, and
        /// their special-character texts list the same allowed symbols.
        /// </summary>
        public const string TelephoneMaxLengthValidationRule = "The telephone number must not be more than {0} numbers.";

        public const string TelephoneSpecialCharactersValidationRule = "The telephone number can only contain numbers, spaces, (, ), and +.";

        public const string FacsimileMaxLengthValidationRule = "The facsimile must not be more than {0} numbers.";

        public const string FacsimileSpecialCharactersValidationRule = "The facsimile can only contain numbers, spaces, (, ), and +.";

        public const string ContactMaxLengthValidationRule = "The contact must not be more than {0} characters.";

        public const string VATMaxLengthValidationRule = "The VAT number must not be more than {0} characters.";

        public const string CompanyRegistrationMaxLengthValidationRule = "The company registration number must not be more than {0} characters.";

        public const string CompanyEmailMaxLengthValidationRule = "The company email must not be more than {0} characters.";

        public const string CompanyEmailSpecialCharactersValidationRule = "The company email address is not valid.";

        public const string CompanyWebsiteMaxLengthValidationRule = "The company website must not be more than {0} chars long.";

        public const string CompanyWebsiteSpecialCharactersValidationRule = "The company website must be a valid website address.";

        public const string CompanyBICMaxLengthValidationRule = "The company BIC must not be more than {0} characters.";

        public const string CompanyBICSpecialCharactersValidationRule = "The format of the company BIC is not valid.";

        public const string CompanyIBANMaxLengthValidationRule = "The company IBAN must not be more than {0} characters.";

        public const string CompanyIBANSpecialCharactersValidationRule = "The format of the company IBAN is not valid.";

        public const string CompanyEORIMaxLengthValidationRule = "The company EORI must not be more than {0} characters.";

        public const string CompanyIossOssMaxLengthValidationRule = "The company IOSS/OSS must not be more than {0} characters.";

        public const string HomeCurrencyRequiredValidationRule = "The home currency must not be empty.";

        public const string HomeCurrencyMaxLengthValidationRule = "The home currency must not be more than {0} characters.";

        public const string TaxRequiredValidationRule = "The tax description must not be empty.";

        public const string TaxMaxLengthValidationRule = "The tax must not be more than {0} characters.";

        public const string LicenceRequiredValidationRule = "Licence must not be empty.";

        /// <summary>
        /// The length 5 is fixed in the text; the Required and Numeric rules beside it check other
        /// parts of the same licence value.
        /// </summary>
        public const string LicenceLengthValidationRule = "Licence must be 5 chars long.";

        public const string LicenceNumericValidationRule = "Licence must be numeric.";

        public const string DataFolderAndCommonFolderMustNotBeSame = "The Data folder and Common shared folder cannot be the same.";

        public const string DataFolderNotExists = "The selected Data folder {0} does not exists. Please select an existing folder";

        public const string DataFolderMissingSubFoldersRule = "The Data folder you have selected does not contain the required sub-folders.";

        public const string DataFolderInProgramFilesNotAllowed = "Data folder cannot be in Program Files. Please select any other folder";

        public const string DataFolderSameAsOpera = "Data folder and Opera installed folder cannot be same. Please select any other folder";

        /// <summary>
        /// The \n followed by a space breaks the text after "shown on" and starts the next line
        /// with a space.
        /// </summary>
        public const string SerialNumberRequiredValidationRule = "Please enter the serial number exactly as shown on\n your licence card, as provided by Pegasus Software.";

        public const string CommonFolderMissingSubFoldersRule = "The Common folder you have selected does not contain the required sub-folders.";

        public const string ActivationKeyRequiredValidationRule = "Please enter the activation key exactly as shown on your licence card, as provided by Pegasus Software.";

        public const string DateRangeValidationRule = "The Date From must be less than Date To.";

        /// <summary>
        /// Generic rules take the subject in {0}, so Format(ValueMustBePopulatedRule, "Data
        /// folder") gives "The Data folder must be entered."
        /// </summary>
        public const string ValueMustBePopulatedRule = "The {0} must be entered.";

        public const string FolderMustExistsRule = "The {0} does not exist.";

        public const string FolderMustNotExistRule = "{0} already exists. Select another folder.";

        public const string FileMustExistRule = "{0} does not exist";

        public const string FileMustNotExistRule = "{0} already exists. Select another filename.";

        /// <summary>
        /// Two placeholders: Format(FileExtensionIsValidRule, "a.txt", ".bak, .zip") puts the file
        /// name first and the allowed list at the end of the text.
        /// </summary>
        public const string FileExtensionIsValidRule = "{0} file does not appear to be a valid type. This file must be one of the following types: {1}";

        public const string ResultReceivedFromService = "Service did not obtain a value for {0}. Check your service configuration.";

        public const string DatabaseMustExistRule = "{0} does not exist";

        public const string DatabaseMustNotExistRule = "{0} already exists. Select another database name.";

        public const string CompaniesMustBeSelectedRule = "At least one company must be selected";

        public const string SomeCompaniesFoundRule = "No companies could be found";

        public const string SystemDatabaseMustBeFoundRule = "System database cannot be located by the service. Check your service configuration.";

        public const string SystemIdMustBeValid = "A valid Opera system must be selected";

        public const string DatabaseHealthCheckModuleMustBeSelectedRule = "At least one module must be selected";

        public const string MailServerFromEmailSpecialCharactersValidationRule = "The from email address is not valid.";

        public const string MailServerToEmailSpecialCharactersValidationRule = "The to email address is not valid.";

        /// <summary>
        /// The numeric rule takes one name; the min-max rule below takes a name and two bounds.
        /// </summary>
        public const string GeneralSettingsValidationRule = "{0} must be numeric";

        /// <summary>
        /// Format(GeneralSettingsMinMaxValidationRule, "Timeout", 1, 60) gives "Timeout must be
        /// between 1 and 60"; the arguments must be in name, lower bound, upper bound order.
        /// </summary>
        public const string GeneralSettingsMinMaxValidationRule = "{0} must be between {1} and {2}";

        public const string LicencePartsRequiredRule = "The entered licence is invalid format.";

        public const string LicencePartsLengthRule = "The entered licence is invalid format.";

        public const string LicencePartsExistingRule = "New licence must not be same as the existing licence.";

        public const string ServiceLogSaveFileExtensionRule = "The file extenstion '{ext}' is invalid.";

        public const string ServiceLogSaveFileSpecialCharRule = "Filename must not contain special characters.";

        /// <summary>
        /// The limit of 50 characters is fixed in the text, so a new limit means editing this
        /// string.
        /// </summary>
        public const string ServiceLogSaveFileLengthRule = "Filename must not exceed 50 characters.";

        public const string TidySystemRequiredRule = "At least one system must be selected for Tidy system.";

        /// <summary>
        /// TidyCompanyScheduleRule holds the same text, so editing one does not change the other.
        /// </summary>
        public const string TidySystemScheduleRule = "The scheduling details cannot be in the past.";

        public const string TidySystemRetentionSettingRequiredRule = "Retention days must be set to perform clear inactive messages.";

        public const string TidyCompanySystemRequiredRule = "A system must be selected for Tidy company.";

        public const string TidyCompanyRequiredRule = "At least one company must be selected for Tidy company.";

        public const string TidyCompanyScheduleRule = "The scheduling details cannot be in the past.";

        // error prompts
        public const string FormInvalidMessage = "Form is invalid";

        /// <summary>
        /// {0} takes the release shown in the activation message.
        /// </summary>
        public const string InvalidActivationMessage = "To activate for Release {0} of Opera 3 SQL Server Edition, enter a new activation.";

        public const string CheckingConfiguration = "Checking existing configuration";

        public const string LoadingServers = "Loading SQL Servers";

        public const string CheckingDefaultFolders = "Checking default folders";

        public const string CheckingActivation = "Checking existing activation";

        /// <summary>
        /// SaveBespokeLicencePrompt and SaveDataConnectorLicencePrompt hold the same wording as
        /// separate constants, so each must be edited on its own.
        /// </summary>
        public const string SaveActivationPrompt = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

        public const string SavingActivation = "Saving activation.";

        public const string CheckingSystems = "Checking systems";

        /// <summary>
        /// {0} is wrapped in single quotes, so Format(CreateSystemPrompt, "S1") gives "Are you sure
        /// you want to create 'S1'?"
        /// </summary>
        public const string CreateSystemPrompt = "Are you sure you want to create '{0}'?";

        public const string DemoCompanyCreationFailed = "Failed to create demo company.";

        /// <summary>
        /// No placeholder: the text points the user to the Company default folders view to enter
        /// the UNC path first.
        /// </summary>
        public const string CreateCompanyUNCDoesNotExists = "Before a new company can be created, a UNC path to the Common shared folder must be entered on the Company default folders view.";

        public const string CheckingUserConnections = "Checking user connections";

        public const string CheckingLogs = "Checking service logs";

        public const string SavingLogs = "Saving logs.";

        /// <summary>
        /// {0} takes the created log file, printed right before the closing full stop.
        /// </summary>
        public const string SavingLogCompleted = "Log file created {0}.";

        public const string CheckingCompanies = "Checking companies.";

        public const string SavingCompany = "Saving company.";

        public const string UndeletingCompany = "Undeleting company.";

        public const string CheckingMailServer = "Checking mail server";

        public const string TestingMailSettings = "Sending test email.";

        public const string SavingMailSettings = "Saving settings.";

        public const string SavingMailSettingsCompleted = "Mail settings saved.";

        public const string MailSettingsNotSaved = "Mail settings not saved.";

        public const string CheckingDatabaseInfo = "Checking database information";

        public const string CheckingPrinters = "Checking printers";

        public const string SavingPrinters = "Saving printers.";

        public const string SavingPrintersCompleted = "Printers saved.";

        public const string SavingPrintersNotCompleted = "Printers not saved.";

        public const string CheckingServerInfo = "Checking server information";

        public const string CheckingLicenceDetails = "Checking licence details";

        public const string CheckingGeneralSettings = "Checking general settings.";

        public const string SavingGeneralSettings = "Saving settings.";

        public const string SavingGeneralSettingsCompleted = "General settings saved.";

        //Tidy
        public const string CheckingTidySystems = "Checking systems";

        /// <summary>
        /// There are four Tidy system prompts: run now or scheduled, each with or without a list.
        /// Only the two SoftDeleted variants take {0}, which is placed in parentheses after "marked
        /// for deletion".
        /// </summary>
        public const string TidySystemNotScheduledSoftDeletedPrompt = "System records marked for deletion will now be removed from the database. This may take some time, depending on the number of records that will be removed. Please make sure you have taken a backup. The following companies have been marked for deletion ({0}). Continue?";

        public const string TidySystemNotScheduledPrompt = "System records marked for deletion will now be removed from the database. This may take some time, depending on the number of records that will be removed. Please make sure you have taken a backup. Continue?";

        public const string TidySystemScheduledSoftDeletedPrompt = "System records marked for deletion will be removed from the database at the scheduled time. Please make sure you have taken a backup. The following companies have been marked for deletion ({0}). Continue?";

        /// <summary>
        /// Scheduled variant without a list: no placeholder, so passing arguments to Format adds
        /// nothing to the text.
        /// </summary>
        public const string TidySystemScheduledPrompt = "System records marked for deletion will be removed from the database at the scheduled time. Please make sure you have taken a backup. Continue?";

        public const string TidyingSystems = "Tidying systems";

        public const string CheckingTidyCompanies = "Checking companies";

        /// <summary>
        /// The company prompts have no placeholder even in their SoftDeleted variants, unlike the
        /// system prompts above.
        /// </summary>
        public const string TidyCompanyNotScheduledSoftDeletedPrompt = "Company records marked for deletion will now be removed from the database. This may take some time, depending on the number of records that will be removed. Please make sure you have taken a backup. Continue?";

        public const string TidyCompanyScheduledSoftDeletedPrompt = "Company records marked for deletion will be removed from the database at the scheduled time. Please make sure you have taken a backup. Continue?";

        public const string TidyingCompanies = "Tidying companies";

        //Deploy
        public const string CheckingDeploy = "Checking adhoc updates.";

        public const string ApplyingUpdate = "Applying the update.";

        public const string UpdateInvalidFile = "Invalid file.";

        public const string DeploySuccessful = "Updates ran successfully";

        public const string DeployFailed = "Updates failed.";

        public const string CheckingBespoke = "Checking bespoke.";

        public const string BespokeProjectDeleted = "Project deleted.";

        public const string BespokeProjectUpdated = "Project updated.";

        public const string BuildBespokePrompt = "You are about to build bespoke. Do you want to continue?";

        public const string MakeLiveBespokePrompt = "You are about to make bespoke Live. Do you want to continue?";

        public const string BuildingBespokeProject = "Building bespoke project.";

        public const string MakingBespokeProjectLive = "Making project live.";

        public const string MakingBespokeProjectLiveCompleted = "Make project live is completed.";

        public const string SequenceChangeProjectNotSelected = "Please select a project to move.";

        public const string SequenceChangeProjectAtTop = "Sequence at highest possible position.";

        public const string SequenceChangeProjectAtBottom = "Sequence at lowest possible position.";

        /// <summary>
        /// The three Browse texts report separate upload checks: the version in summary.txt, the
        /// authorised developer check and the file itself.
        /// </summary>
        public const string BrowseBespokeProjectInvalidFileVersion = "Invalid version in summary.txt file.";

        public const string BrowseBespokeProjectInvalidCheck = "Authorised developer validation failed.";

        public const string BrowseBespokeProjectInvalidFile = "Invalid file.";

        public const string UploadingBespokeProject = "Uploading bespoke project.";

        /// <summary>
        /// Asked before a newer uploaded version replaces the existing one; it takes no arguments.
        /// </summary>
        public const string UploadBespokeNewVersionFoundPrompt = "Found newer version are you sure you want to override?";

        public const string UploadingBespokeProjectCompleted = "Bespoke uploaded.";

        public const string UploadingBespokeProjectFilesNotSelected = "No files selected for upload.";

        public const string SaveBespokeLicencePrompt = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

        public const string SavingBespokeLicence = "New licence saved.";

        public const string BespokeLicence = "New licence saved.";

        public const string CheckingDataConnector = "Checking dataconnector.";

        public const string SaveDataConnectorLicencePrompt = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

        public const string SavingDataConnectorLicence = "New licence saved.";

        public const string DataConnectorLicence = "New licence saved.";

        public const string CheckingSessionToken = "Checking users";

        public const string UpdateSessionTokenSystemNotSelected = "Opera system must be selected.";

        public const string UpdateSessionTokenUserNotSelected = "Opera user must be selected.";

        public const string CheckingUploadDemoBackup = "Checking demo backup";

        public const string CheckingCreateDemoBackup = "Checking demo backups";

        // manage scheduler
        public const string CheckingScheduleMaint = "Checking task schedule";

        /// <summary>
        /// Separate prompts for a reoccurring task, a single task and all non-reoccurring tasks,
        /// matching the completion texts of the task schedule view.
        /// </summary>
        public const string DeleteReoccuringTaskPrompt = "Are you sure you want to delete this reoccurring task?";

        public const string DeleteTaskPrompt = "Are you sure you want to delete this task?";

        public const string DeleteAllTasksPrompt = "Are you sure you want to delete all non reoccurring scheduled tasks?";

        public const string CheckingScheduleHistory = "Checking task schedule logs";

        // reporting
        public const string CheckingReportingRoles = "Checking reporting roles";

        public const string CheckingUserPermission = "Checking reporting users";

        public const string CheckingCredentials = "Checking credentials";

        /// <summary>
        /// Holds a © symbol and a \n that splits the notice over two lines; AboutSAMCopyright holds
        /// the same text.
        /// </summary>
        public const string AboutCopyright = "© Pegasus Software (a trading name of Example Holdings Ltd). All rights reserved.\nPortions © Microsoft Corporation";

        public const string AboutSAMCopyright = "© Pegasus Software (a trading name of Example Holdings Ltd). All rights reserved.\nPortions © Microsoft Corporation";

        public const string AboutOpera3SQLSEFull = "Pegasus Opera 3 SQL Server Edition";

        /// <summary>
        /// Both communication texts are stored entirely in lower case, including the type name in
        /// the second one.
        /// </summary>
        public const string CommunicationException = "the server did not provide a meaningful reply";

        public const string CommunicationFaultedException = "the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state";

        /// <summary>
        /// The line breaks mix \r\n and \n, so each break renders the same only where both
        /// sequences are treated as a new line.
        /// </summary>
        public const string ServiceNotRunning = "Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.";
        
        public const string OnlySingleInstanceAllowed = "Only single instance allowed.";

        public const string SAMTitle = "Server Administration & Monitoring";

        /// <summary>
        /// A plain string that matches the ViewModels namespace text; renaming that namespace does
        /// not update this value.
        /// </summary>
        public const string SAMViewModelNameSpace = "Pegasus.Opera3SE.SAM.ViewModels";

        //DateFormat
        public const string SAMDateTimeFormatWithSeconds = "dd MMM yyyy HH:mm:ss";

        /// <summary>
        /// Custom .NET date-time pattern like the one above: dd is a two-digit day, MMM the
        /// abbreviated month name from the current culture, yyyy a four-digit year and HH a 24-hour
        /// hour; this one leaves out :ss.
        /// </summary>
        public const string SAMDateTimeFormatNoSeconds = "dd MMM yyyy HH:mm";

        /// <summary>
        /// Date only: the same day, month and year parts without any time.
        /// </summary>
        public const string SAMDateTimeFormatOnlyDate = "dd MMM yyyy";

        /// <summary>
        /// Integer consts, unlike the strings above; like every const they are copied into
        /// referencing code at build time.
        /// </summary>
        public const int ServiceNotAvailable = 59;

        public const int SAMAlreadyRunning = 4;
    }
}
