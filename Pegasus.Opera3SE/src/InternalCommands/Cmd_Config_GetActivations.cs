/*
 * Reads the saved activation through ConfigurationManager's four dictionaries (descriptive texts,
 * counts, on/off flags and dates) and answers in one of two shapes, chosen by the optional
 * OutputFormat item. The product counts as activated only when the licence number is not empty,
 * and without one neither shape carries any details. The Value and Count helpers turn missing keys
 * into an empty string or zero, and AddLine builds the text reply, so every key is written even
 * when its value is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Commands.Activation;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Gives the details of the saved activation (Config.SaveActivations): the owner, licence
    /// number, version, counts, activation date and the active modules and features.
    /// With "OutputFormat" = "FullStructured" (the migrator) the reply is an
    /// ActivationDetailsMessage; otherwise (SAM) a SimpleMessage of "Key:::Value" lines, where
    /// ActiveModules lists "caption|code" entries separated by commas.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetActivations",
                  Description = "Get activation details",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetActivations : IServerCommand
    {
        private const string KeyValueSeparator = ":::";

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // An EmptyMessage, or a NamedStringsMessage without OutputFormat, leaves this null,
            // which selects the text reply below.
            string outputFormat = (details as NamedStringsMessage)?.GetItem("OutputFormat");

            Dictionary<string, string> descriptives = ConfigurationManager.GetActivationDescriptives();
            Dictionary<string, int> countables = ConfigurationManager.GetActivationCountables();
            Dictionary<string, bool> flags = ConfigurationManager.GetActivationFlags();
            Dictionary<string, DateTime> dates = ConfigurationManager.GetActivationDates();

            // Every later call to Value runs only when this is true, which keeps Value from being
            // handed a null dictionary; Count checks for null itself.
            bool activated = descriptives != null && !string.IsNullOrEmpty(Value(descriptives, Descriptives.LicenceNumber));

            // Codes of the active modules and features, e.g. "MS" (Sales Ledger)
            List<string> activeCodes = flags == null ? new List<string>() : flags.Where(f => f.Value).Select(f => f.Key).ToList();

            // Stays null when no dates were saved or ActivationDate is absent; the structured
            // reply then carries null and the text reply an empty value.
            DateTime? activationDate = null;
            if (dates != null && dates.ContainsKey("ActivationDate"))
            {
                activationDate = dates["ActivationDate"];
            }

            if (outputFormat == "FullStructured")
            {
                var structured = new ActivationDetailsMessage { Success = activated };
                // Only the structured shape explains the failure; the text reply for the same case
                // has an empty message.
                if (!activated)
                {
                    structured.MessageText = "The product has not been activated.";
                    return structured;
                }

                structured.CompanyName = Value(descriptives, Descriptives.Owner);
                structured.AddressLine1 = Value(descriptives, Descriptives.OwnerAddr1);
                structured.AddressLine2 = Value(descriptives, Descriptives.OwnerAddr2);
                structured.AddressLine3 = Value(descriptives, Descriptives.OwnerAddr3);
                structured.AddressLine4 = Value(descriptives, Descriptives.OwnerAddr4);
                structured.AddressLine5 = Value(descriptives, Descriptives.OwnerAddr5);
                structured.PostCode = Value(descriptives, Descriptives.OwnerPostcode);
                structured.LicenceNumber = Value(descriptives, Descriptives.LicenceNumber);
                structured.VersionNumber = Value(descriptives, Descriptives.Version);
                // A count missing from the saved activation comes back as 0, not as an error.
                structured.NoOfUsers = Count(countables, Countables.MaxUsers);
                structured.NoOfCompanies = Count(countables, Countables.MaxCompanies);
                structured.NoOfEmployees = Count(countables, Countables.MaxEmployees);
                structured.ActivationDate = activationDate;
                // Each active code is sent with its caption, in whatever order the flags
                // dictionary yields them.
                foreach (string code in activeCodes)
                {
                    structured.ActiveModulesAndFeatures.Add(new ActivationDetailsMessage.ActiveElementModel { LongCode = code, DisplayName = FlagCaption.GetModuleCaption(code) });
                }
                return structured;
            }

            // MessageText is set to empty here, so an unactivated reply carries Success false and
            // an empty text.
            var reply = new SimpleMessage { Success = activated, MessageText = string.Empty };
            if (!activated)
            {
                return reply;
            }

            // Each field becomes one "Key:::Value" line ending in CR LF, in this fixed order; for
            // example, a postcode that is not saved gives "PostCode:::" followed by the line
            // break.
            var text = new StringBuilder();
            AddLine(text, "CompanyName", Value(descriptives, Descriptives.Owner));
            AddLine(text, "AddressLine1", Value(descriptives, Descriptives.OwnerAddr1));
            AddLine(text, "AddressLine2", Value(descriptives, Descriptives.OwnerAddr2));
            AddLine(text, "AddressLine3", Value(descriptives, Descriptives.OwnerAddr3));
            AddLine(text, "AddressLine4", Value(descriptives, Descriptives.OwnerAddr4));
            AddLine(text, "AddressLine5", Value(descriptives, Descriptives.OwnerAddr5));
            AddLine(text, "PostCode", Value(descriptives, Descriptives.OwnerPostcode));
            AddLine(text, "LicenceNumber", Value(descriptives, Descriptives.LicenceNumber));
            AddLine(text, "VersionNumber", Value(descriptives, Descriptives.Version));
            AddLine(text, "NoOfUsers", Count(countables, Countables.MaxUsers).ToString());
            AddLine(text, "NoOfCompanies", Count(countables, Countables.MaxCompanies).ToString());
            AddLine(text, "NoOfEmployees", Count(countables, Countables.MaxEmployees).ToString());
            // Written day first with the invariant culture, e.g. 5 March gives 05/03 followed by
            // the four-digit year, so the text does not change with the server's regional
            // settings.
            AddLine(text, "ActivationDate", activationDate.HasValue ? activationDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : string.Empty);
            // With active codes "MS" and "FX" the value is the caption of MS, "|MS,", then the
            // caption of FX and "|FX"; with no active codes the value is empty.
            AddLine(text, "ActiveModules", string.Join(",", activeCodes.Select(code => FlagCaption.GetModuleCaption(code) + "|" + code)));
            reply.MessageText = text.ToString();

            return reply;
        }

        /// <summary>
        /// Shared by every text line; a null value is written as empty, so the separator is always
        /// present.
        /// </summary>
        private static void AddLine(StringBuilder text, string key, string value)
        {
            text.Append(key).Append(KeyValueSeparator).Append(value ?? string.Empty).Append("\r\n");
        }

        /// <summary>
        /// Needs a non-null dictionary; a missing key gives an empty string.
        /// </summary>
        private static string Value(Dictionary<string, string> descriptives, string purpose)
        {
            string value;
            return descriptives.TryGetValue(purpose, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Unlike Value, this copes with a null dictionary as well as a missing key, and gives 0 in
        /// both cases.
        /// </summary>
        private static int Count(Dictionary<string, int> countables, string purpose)
        {
            int value;
            return countables != null && countables.TryGetValue(purpose, out value) ? value : 0;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }
}
