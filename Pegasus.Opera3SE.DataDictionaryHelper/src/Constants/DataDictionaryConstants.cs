/*
 * Fixed string vocabularies for a data dictionary, grouped into static classes whose constants are
 * the stored or displayed values. Each class's GetAllTypes or GetAll method builds a new array on
 * every call, in the order the list is offered, so a caller may change the array it gets without
 * affecting anyone else. DataTypes adds per-type length bounds and default value text, and
 * DateFormats and Foxpro hold format strings and limits. Modules converts between one-character
 * module codes, module names and verbose name prefixes by putting "M" in front of the code, and
 * relies on Flags and FlagCaption for the codes and captions it doesn't hold itself.
 */
using System;
using Pegasus.Opera3SE.Commands.Activation;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    /// <summary>
    /// Field names that GetAllTypes lists together; the values are all lower case, so whether a
    /// comparison against them matches depends on the casing of the text it is given.
    /// </summary>
    public static class AutoAddedFields
    {
        public const string
            Id = "id", DateCreated = "datecreated", DateModified = "datemodified", State="state";
        public static string[] GetAllTypes()
        {
            return new string[]{Id, DateCreated, DateModified, State};
        }
    }

    public static class BooleanStates
    {
        public const string
            Yes="Yes", No="No";
        /// <summary>
        /// Exact, case-sensitive match against Yes: "yes", "YES", "true", null and any text other
        /// than Yes all give false.
        /// </summary>
        public static bool ToBool(string booleanTextValue)
        {
            return booleanTextValue == Yes;
        }
        /// <summary>
        /// Inverse of ToBool for the two stored values, so FromValue(ToBool(s)) gives back s only
        /// when s is Yes or No.
        /// </summary>
        public static string FromValue(bool value)
        {
            return value ? Yes : No;
        }
        /// <summary>
        /// Lists No before Yes, which is not the declaration order.
        /// </summary>
        public static string[] GetAllTypes()
        {
            return new string[]{No, Yes};
        }
    }

    public static class CalculatedFieldTypes
    {
        public const string
            FirstNonEmpty = "First non empty", Summation="Summation";
        public static string[] GetAllTypes()
        {
            return new string[]{FirstNonEmpty, Summation};
        }
    }

    public static class ClientIndexTypes
    {
        public const string
            PrimaryKey="Primary key", Regular="Regular", Candidate="Candidate", Unique="Unique";
        public static string[] GetAllTypes()
        {
            // Regular comes first here although PrimaryKey is declared first; callers receive the
            // array order, not the declaration order.
            return new string[]{Regular, PrimaryKey, Candidate, Unique};
        }
    }

    public static class ComplexMethodLanguageTypes
    {
        public const string
            CSharp="c#", TSQL="T-SQL";
        public static string[] GetAllTypes()
        {
            return new string[]{CSharp, TSQL};
        }
    }

    public static class ComplexMethodTypes
    {
        public const string
            Setter="Setter", Getter="Getter";
        public static string[] GetAllTypes()
        {
            return new string[]{Getter, Setter};
        }
    }

    public static class ComplexParameterValueTypes
    {
        public const string
            Field="Field", Literal="Literal", InputValue="Input value";
        /// <summary>
        /// A Getter offers only Field and Literal. Any other methodType, including the default
        /// empty string, null or Setter, also offers InputValue.
        /// </summary>
        public static string[] GetAllTypes(string methodType="")
        {
            if (methodType == ComplexMethodTypes.Getter)
                return new string[]{Field, Literal};
            else
                return new string[]{Field, Literal, InputValue};
        }
    }

    public static class PermissionAccessTypes
    {
        public const string
            Visible = "Visible", Hidden = "Hidden", Default="Default";
        public static string[] GetAllTypes()
        {
            return new string[]{Visible, Hidden, Default};
        }
    }

    public static class DataQueryValueTypes
    {
        public const string
            Field="Field", CalculatedField="CalculatedField";
        /// <summary>
        /// Holds the same two values as DataQuerySequenceValueTypes, and its list method is named
        /// GetAll rather than GetAllTypes.
        /// </summary>
        public static string[] GetAll()
        {
            return new string[]{Field, CalculatedField};
        }
    }

    public static class DataQuerySequenceValueTypes
    {
        public const string
            Field="Field", CalculatedField="CalculatedField";
        public static string[] GetAll()
        {
            return new string[]{Field, CalculatedField};
        }
    }

    public static class DataTypes
    {
        public const string
            Text="Text", Memo="Memo", Date="Date", Logical="Logical", Numeric="Numeric", Integer="Integer", SmallInteger="Small integer", Time="Time", Unknown="Unknown";
        /// <summary>
        /// Unknown is in none of the lists. TextTypesOnly gives Memo and Text, NumericTypesOnly
        /// gives Integer, Numeric and Small integer, and AllTypes falls to the default branch,
        /// which lists every other value in alphabetical order.
        /// </summary>
        public static string[] GetAllTypes(GetAllTypesShortlistTypes generalType = GetAllTypesShortlistTypes.AllTypes)
        {
            switch (generalType)
            {
                case GetAllTypesShortlistTypes.TextTypesOnly:
                    return new string[]{Memo, Text};
                case GetAllTypesShortlistTypes.NumericTypesOnly:
                    return new string[]{Integer, Numeric, SmallInteger};
                default:
                    return new string[]{Date, Integer, Logical, Memo, Numeric, SmallInteger, Text, Time};
            }
        }
        /// <summary>
        /// Upper bound of a field length for each type, and 0 for Unknown, null or any unlisted
        /// text. Paired with GetMinimumLength, Text allows 1 to 256 and Numeric 1 to 32. Date,
        /// Time, Logical, Integer, Small integer and Memo have equal minimum and maximum, so their
        /// length is fixed.
        /// </summary>
        public static int GetMaximumLength(string dataType)
        {
            switch (dataType)
            {
                case Text:
                    return 256;
                case Memo:
                    return 10; //Actually Infinite - but we can set that when we get to any creation of tables for data transfer or sql servers...
                case Date:
                    return 8;
                case Logical:
                    return 1;
                case Numeric:
                    return 32;
                case Integer:
                    return 4;
                case SmallInteger:
                    return 2;
                case Time:
                    return 8;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Returns 0 for the same unrecognised inputs as GetMaximumLength, so the bounds alone
        /// don't show whether a type was known.
        /// </summary>
        public static int GetMinimumLength(string dataType)
        {
            switch (dataType)
            {
                case Text:
                    return 1;
                case Memo:
                    return 10;
                case Date:
                    return 8;
                case Logical:
                    return 1;
                case Numeric:
                    return 1;
                case Integer:
                    return 4;
                case SmallInteger:
                    return 2;
                case Time:
                    return 8;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Default value text per type. Logical gives lower-case "false" rather than
        /// BooleanStates.No, and both integer types give "0". Text, Memo, Date, Time and unknown
        /// types give an empty string. fieldDecimals only matters for Numeric.
        /// </summary>
        public static string GetDefaultValue(string dataType, int fieldDecimals)
        {
            switch (dataType)
            {
                case Logical:
                    return "false";
                case Numeric:
                    // One zero per decimal place: fieldDecimals 2 pads an empty string to "00" and
                    // returns "0.00", while 0 or a negative count returns "0".
                    if (fieldDecimals > 0)
                        return "0." + "".PadRight(fieldDecimals, '0');
                    else
                        return "0";
                case Integer:
                case SmallInteger:
                    return "0";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Chooses which shortlist GetAllTypes returns; AllTypes is that parameter's default.
        /// </summary>
        public enum GetAllTypesShortlistTypes
        {
            NumericTypesOnly,
            TextTypesOnly,
            AllTypes
        }
    }

    public static class DateFormats
    {
        /// <summary>
        /// In these .NET custom formats MM is the month (mm would be minutes) and HH is the 24-hour
        /// clock. Text in the yyyy-MM-dd form sorts in date order under a plain string comparison.
        /// </summary>
        public const string MetadataSortableDate = "yyyy-MM-dd";
        public const string MetadataShortDate = "dd/MM/yyyy";
        public const string MetadataLongDate = "dd/MM/yyyy HH:mm:ss";
        public static string[] GetAllMetadataFormats()
        {
            return new string[]{MetadataShortDate, MetadataLongDate, MetadataSortableDate};
        }
        /// <summary>
        /// The braces and caret are not format specifiers, so DateTime.ToString copies them
        /// unchanged around the formatted digits. FoxproDateTime does the same with a 24-hour time
        /// added.
        /// </summary>
        public const string FoxproDate="{^yyyy-MM-dd}";
        public const string FoxproDateTime="{^yyyy-MM-dd HH:mm:ss}";
        /// <summary>
        /// Unlike the Foxpro formats this has no braces and always includes the time, so a date
        /// with no time part formats with 00:00:00.
        /// </summary>
        public const string SqlServerDate="yyyy-MM-dd HH:mm:ss";
    }

    public static class DefaultValueFunctions
    {
        public const string
            NewJxId = "JxNewId", NewPwxId="GetPwxGuid", NewUniqueId="NewId", Now="Now";
        public static string[] GetAllTypes()
        {
            return new string[]{NewJxId, NewPwxId, NewUniqueId, Now};
        }
    }

    public static class ElementCommonValues
    {
        public const string
            Empty="<<Empty>>", LogicalTrue="<<True>>", LogicalFalse="<<False>>", AllItems="<<All>>", NoItems="<<None>>";
        
        /// <summary>
        /// AllItems and NoItems are added only when includeMultiItemValues is true. The first three
        /// entries are the same in both results.
        /// </summary>
        public static string[] GetAllTypes(bool includeMultiItemValues=false)
        {
            if (includeMultiItemValues)
                return new string[]{Empty, LogicalTrue, LogicalFalse, AllItems, NoItems};
            else
                return new string[]{Empty, LogicalTrue, LogicalFalse};
        }
    }

    public static class FieldJoinValueTypes
    {
        public const string
            Field="Field", Literal="Literal";
        public static string[] GetAllTypes()
        {
            return new string[]{Field, Literal};
        }
    }

    public static class Foxpro
    {
        /// <summary>
        /// A settable static property rather than a constant, so an assignment changes the value
        /// for every caller in the process. Its initial value is the same day that
        /// EmptyDateTextInOleDb spells out.
        /// </summary>
        public static DateTime EmptyDateValueInOleDb { get; set; } = new DateTime(1899, 12, 30);
        /// <summary>
        /// Carriage return followed by line feed, two characters.
        /// </summary>
        public const string NewLineCharacter = "\r\n";
        public const string EmptyDate="{//::}";
        public const string EmptyDateTextInOleDb="1899-12-30";
        public const int MaximumFieldUpdateStringLength = 1000;//Maximum length of a command line - if we create command lines for updates of more than this length we need to choose a different strategy
        public const int MaximumLiteralStringLength = 255;//If more than this, we need to use memo variables.
    }

    public static class Modules
    {
        public const string InvoicingSopModuleName="Invoicing/SOP";
        public const string SystemModuleName="System";
        public const string AlternativeSystemModuleCodeZ = "Z";
        public const string AlternativeSystemModuleCode1 = "1";
        public const string AlternativeEmailPayslipModuleCode = "`";

        /// <summary>
        /// Putting "M" in front turns the code into the two-character key the cases list, so "S"
        /// becomes "MS" and returns "Sales". An empty or null code becomes just "M", and like any
        /// unlisted or longer code it returns an empty string. Several codes share a prefix: "S",
        /// "[" and "3" all give "Sales", and "C", "4" and "~" all give "Stock".
        /// </summary>
        public static string GetVerboseNamePrefixFromModuleCode(string moduleCode)
        {
            switch ("M" + moduleCode)
            {
                case "MS":
                    return VerboseNamePrefixes.SalesModule;
                case "M[":
                    return VerboseNamePrefixes.CreditManagementModule;
                case "MP":
                    return VerboseNamePrefixes.PurchaseModule;
                case "MA":
                    return VerboseNamePrefixes.CashbookModule;
                case "MF":
                    return VerboseNamePrefixes.FixedAssetsModule;
                case "MJ":
                    return VerboseNamePrefixes.CostingModule;
                case "MW":
                    return VerboseNamePrefixes.PayrollModule;
                case "M*":
                    return VerboseNamePrefixes.EmailPayslipsModule;
                case "M^":
                    return VerboseNamePrefixes.PensionExportsModule;
                case "MH":
                    return VerboseNamePrefixes.PersonnelModule;
                case "MI":
                    return VerboseNamePrefixes.InvoicingSop;
                case "MO":
                    return VerboseNamePrefixes.SOPModule;
                case "MD":
                    return VerboseNamePrefixes.POPModule;
                case "MC":
                    return VerboseNamePrefixes.StockModule;
                case "MB":
                    return VerboseNamePrefixes.BOMModule;
                case "MX":
                    return VerboseNamePrefixes.SPMModule;
                case "MT":
                    return VerboseNamePrefixes.ServiceManagementModule;
                case "ME":
                    return VerboseNamePrefixes.ImportModule;
                case "MK":
                    return VerboseNamePrefixes.GatewayModule;
                case "M@":
                    return VerboseNamePrefixes.SchedulerModule;
                case "M\\":
                    return VerboseNamePrefixes.WebXchangeModule;
                case "MR":
                    return VerboseNamePrefixes.ReporterModule;
                case "M_":
                    return VerboseNamePrefixes.SEPAModule;
                case "MV":
                    return VerboseNamePrefixes.ECVatModule;
                case "MQ":
                    return VerboseNamePrefixes.AdvDocManagementModule;
                case "ML":
                    return VerboseNamePrefixes.DocManagementModule;
                case "MN":
                    return VerboseNamePrefixes.NominalModule;
                case "MY":
                    return VerboseNamePrefixes.SystemModule;
                case "M:":
                    return VerboseNamePrefixes.OpenPeriodsModule;
                case "M;":
                    return VerboseNamePrefixes.AdvUIModule;
                case "M<":
                    return VerboseNamePrefixes.AdvReportingModule;
                case "M=":
                    return VerboseNamePrefixes.VatOnlineModule;
                case "M~":
                    return VerboseNamePrefixes.StockRetroReportsModule;
                case "M£":
                    return VerboseNamePrefixes.SalesRectifiedAllocationsModule;
                case "MÇ":
                    return VerboseNamePrefixes.PurchasRectifiedAllocationsModule;
                case "M9":
                    return VerboseNamePrefixes.EditionModule;
                case "M4":
                    return VerboseNamePrefixes.LandedCostModule;
                case "M2":
                    return VerboseNamePrefixes.PurchaseDeallocationsModule;
                case "M3":
                    return VerboseNamePrefixes.SalesDeallocationsModule;
                // Both alternative system codes return SystemModuleName, which holds the same text
                // as VerboseNamePrefixes.SystemModule returned for "Y".
                case "M" + AlternativeSystemModuleCodeZ:
                case "M" + AlternativeSystemModuleCode1:
                    return SystemModuleName;
                case "M|":
                    return VerboseNamePrefixes.AdvMtdModule;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Several constants share a value, so a prefix alone can't tell which module produced it;
        /// for example, Payroll and Email Payslips both give "Payroll".
        /// </summary>
        public static class VerboseNamePrefixes
        {
            public const string SalesModule = "Sales";
            public const string CreditManagementModule = "Sales";
            public const string PurchaseModule = "Purchase";
            public const string CashbookModule = "Cashbook";
            public const string FixedAssetsModule = "FixedAssets";
            public const string CostingModule = "Costing";
            public const string PayrollModule = "Payroll";
            public const string EmailPayslipsModule = "Payroll";
            public const string PensionExportsModule = "PensionExports";
            public const string PersonnelModule = "Personnel";
            public const string InvoicingSop = "SOP";
            public const string SOPModule = "SOP";
            public const string POPModule = "POP";
            public const string StockModule = "Stock";
            public const string BOMModule = "BOM";
            public const string SPMModule = "SalesPipelineManagement";
            public const string ServiceManagementModule = "ServiceManagement";
            public const string ImportModule = "Import";
            public const string GatewayModule = "Gateway";
            public const string SchedulerModule = "Scheduler";
            public const string WebXchangeModule = "PegasusWebXchange";
            public const string ReporterModule = "Reporter";
            public const string SEPAModule = "SEPA";
            public const string ECVatModule = "ECVAT";
            public const string AdvDocManagementModule = "AdvanceDocumentManagement";
            public const string DocManagementModule = "DocumentManagement";
            public const string NominalModule = "Nominal";
            public const string SystemModule = "System";
            public const string OpenPeriodsModule = "OpenPeriods";
            public const string AdvUIModule = "AdvancedUI";
            public const string AdvReportingModule = "AdvancedReporting";
            public const string VatOnlineModule = "VatOnline";
            public const string LandedCostModule = "Stock";
            public const string SalesRectifiedAllocationsModule = "SalesRectifiedAllocations";
            public const string PurchasRectifiedAllocationsModule = "PurchaseRectifiedAllocations";
            public const string EditionModule = "Edition";
            public const string StockRetroReportsModule = "Stock";
            public const string PurchaseDeallocationsModule = "Purchase";
            public const string SalesDeallocationsModule = "Sales";
            public const string AdvMtdModule = "AdvancedMTD";
        }

        /// <summary>
        /// Only "I", the two alternative system codes and the email payslip code are resolved here.
        /// Every other code is passed, with "M" in front, to FlagCaption.GetModuleCaption. The
        /// email payslip code has no case in GetVerboseNamePrefixFromModuleCode, so it gets a name
        /// here but an empty prefix there.
        /// </summary>
        public static string GetNameFromModuleCode(string moduleCode)
        {
            switch ("M" + moduleCode)
            {
                case "MI":
                    return InvoicingSopModuleName;
                case "M" + AlternativeSystemModuleCodeZ:
                case "M" + AlternativeSystemModuleCode1:
                    return SystemModuleName;
                case "M" + AlternativeEmailPayslipModuleCode:
                    return "Email Payslips";//This NOT the Email Payslips moduleName (which would be Payroll)
                default:
                    return FlagCaption.GetModuleCaption("M" + moduleCode);
            }
        }

        /// <summary>
        /// Round trip through the module code: "Invoicing/SOP" gives code "I", which the code
        /// switch maps to "SOP". A name whose flag lookup yields no code reaches the switch as just
        /// "M" and returns an empty string.
        /// </summary>
        public static string GetVerboseNamePrefixFromModuleName(string moduleName)
        {
            return GetVerboseNamePrefixFromModuleCode(GetModuleCodeFromName(moduleName));
        }

        public static string GetModuleCodeFromName(string moduleName)
        {
            // Holds the full flag, such as "MI", until it is cut down to the code below.
            var flagValue = string.Empty;
            if (moduleName == InvoicingSopModuleName)
                flagValue = "MI";
            else
                flagValue = Flags.GetModuleFlag(moduleName);

            // Guards the Substring below, which needs at least two characters; a shorter flag
            // returns an empty string.
            if (flagValue.Length <= 1) return string.Empty;
            // Keeps only the character after the leading flag letter, so "MI" becomes "I";
            // anything past the second character is dropped.
            flagValue = flagValue.Substring(1, 1);
            return flagValue;
        }

        /// <summary>
        /// A new array on each call. The Invoicing/SOP and System entries come from the constants,
        /// so they match the text that GetModuleCodeFromName compares and GetNameFromModuleCode
        /// returns.
        /// </summary>
        public static string[] GetAllModuleNames()
        {
            return new string[]
            {
                "Adv. Doc. Management",
                "Advanced Reporting",
                "Advanced UI",
                "Bill of Materials",
                "Cashbook",
                "Job Costing",
                "Credit Management",
                "Document Management",
                "Edition",
                "Import Export",
                "Email Payslips",
                "Fixed Assets",
                "Gateway",
                "Import",
                InvoicingSopModuleName,
                "Landed Costs",
                "Nominal Ledger",
                "Open Period Accounting",
                "Payroll",
                "Pension Exports",
                "Personnel",
                "Purchase Ledger",
                "Purchase Deallocations",
                "Purchase Rectified Allocations",
                "Purchase Order Processing",
                "Reporter",
                "Sales Ledger",
                "Sales Deallocations",
                "Sales Pipeline Management",
                "Sales Rectified Allocations",
                "Scheduler",
                "SEPA",
                "Service Management",
                "Stock Control",
                "Stock Retro Report",
                SystemModuleName,
                "Vat Online",
                "Web Xchange",
                "Advanced MTD"
            };
        }
    }

    public static class PDSContextMatchingTypes
    {
        public const string
            Exact = "Exact", ConcatBegins="Concat-begins", SeparateAny="Separate-any", ConcatAny="Concat-any";
        public static string[] GetAll()
        {
            return new string[]{Exact, ConcatBegins, SeparateAny, ConcatAny};
        }
    }

    public static class PDSGroupTypes
    {
        public const string
            Common = "Common", Business="Business", Employed="Employed";
        public static string[] GetAll()
        {
            // Lists Business first, which is not the declaration order.
            return new string[]{Business, Common, Employed};
        }
    }

    public static class ReportingVisibilityTypes
    {
        public const string
            Hidden="Hidden", Visible="Visible";
        public static string[] GetAllTypes()
        {
            return new string[]{Hidden, Visible};
        }
    }

    public static class SortOrders
    {
        public const string
            Ascending="Ascending", Descending="Descending";
        public static string[] GetAllTypes()
        {
            return new string[]{Ascending, Descending};
        }
    }

    public static class SqlDefinitionRefreshTypes
    {
        public const string
            ZapAndAppend="ZAP & append", RefreshExistingOnly="Refresh existing only", RefreshExistingAddNew="Refresh existing & add new";
        public static string[] GetAllTypes()
        {
            return new string[]{ZapAndAppend, RefreshExistingOnly, RefreshExistingAddNew};
        }
    }

    public static class TableJoinChildHasParentConditionTypes
    {
        public const string
            AnyFieldHasValue="Any field has a value", AllFieldsHaveValues="All fields have a value", Always="Always";
        public static string[] GetAllTypes()
        {
            return new string[]{Always, AnyFieldHasValue, AllFieldsHaveValues};
        }
    }

    public static class TableJoinTypes
    {
        public const string
            OneToZeroOrOne="One to Zero/One", OneToMany="One to Many", ZeroOrOneToZeroOrOne="Zero/One to Zero/One", OneToOne="One to One";
        public static string[] GetAllTypes()
        {
            // OneToMany is listed first, ahead of OneToOne, which is not the declaration order.
            return new string[]{OneToMany, OneToOne, OneToZeroOrOne, ZeroOrOneToZeroOrOne};
        }
    }
}
