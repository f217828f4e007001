/*
 * Registers a server helper that writes company details from a named-strings request into the
 * company-control row for a system code and company code. It updates the row in place when one is
 * found and inserts a new one otherwise. The lookup accepts both the two-digit and single-digit
 * forms of the system code. The update path locks only the found record, while the insert path
 * locks the whole company-control table exclusively around the add and save and then releases it.
 * The response carries only Success, which is true whenever the method returns, because database
 * exceptions are not caught here.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;
using Models = Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.SaveCompanyDetailInfo", Description = "Save an Opera company detail information")]
    internal sealed class Opera_SaveCompanyDetailInfo : IServerHelper
    {
        /// <summary>
        /// Updates the matching SEQCO row, or inserts one if none exists. Missing fields are saved
        /// as empty strings, so omitted fields clear the stored values instead of leaving them
        /// unchanged.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage();
            NamedStringsMessage msg = details as NamedStringsMessage;
            string systemCode = msg.GetItem("SystemCode");
            string systemCode1 = string.Empty; // Opera 3 stores the System Code with 01, 02, in SEQCO but it uses 1, 2 in SYSTEM
            // "05" gives the short form "5". Any other code, such as "11" or "5", leaves
            // systemCode1 empty.
            if (systemCode.Length == 2 && systemCode[0] == '0')
            {
                systemCode1 = systemCode.Substring(1, 1);
            }
            // CompanyCode is not defaulted to an empty string, unlike the detail fields below. It
            // is used only for matching and, on insert, as CompanyId.
            string companyCode = msg.GetItem("CompanyCode");
            string companyName = msg.GetItem("CompanyName") ?? string.Empty;
            string address1 = msg.GetItem("Address1") ?? string.Empty;
            string address2 = msg.GetItem("Address2") ?? string.Empty;
            string address3 = msg.GetItem("Address3") ?? string.Empty;
            string address4 = msg.GetItem("Address4") ?? string.Empty;
            string postCode = msg.GetItem("PostCode") ?? string.Empty;
            string telephone = msg.GetItem("Telephone") ?? string.Empty;
            string faxNumber = msg.GetItem("Facsimile") ?? string.Empty;
            string contact = msg.GetItem("Contact") ?? string.Empty;
            string homeCurrency = msg.GetItem("HomeCurrency") ?? string.Empty;
            string vatRegNo = msg.GetItem("VATReg") ?? string.Empty;
            string tax = msg.GetItem("Tax") ?? string.Empty;
            string companyEmail = msg.GetItem("CompanyEMail") ?? string.Empty;
            string companyWebSite = msg.GetItem("CompanyWebSite") ?? string.Empty;
            string companyRegNo = msg.GetItem("RegNo") ?? string.Empty;
            string bic = msg.GetItem("BIC") ?? string.Empty;
            string iban = msg.GetItem("IBAN") ?? string.Empty;
            string eori1 = msg.GetItem("EORINumber") ?? string.Empty;
            string eori2 = msg.GetItem("SecondEORINumber") ?? string.Empty;
            string eori3 = msg.GetItem("ThirdEORINumber") ?? string.Empty;
            string iossOrOssNumber = msg.GetItem("IossOssNumber") ?? string.Empty;

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                systemContext.OpenDatabase();
                // Both sides of the system code comparison are trimmed. A request for "05" matches
                // a stored "05", "5" or " 5", while a request for "5" matches only stored values
                // that trim to "5". CompanyId is trimmed but companyCode is not.
                Models.SystemCompanyControl _SEQCO = systemContext.SystemCompanyControls
                             .Where(x => x.CompanyId.Trim() == companyCode && (x.SystemId.Trim() == systemCode.Trim() || x.SystemId.Trim() == systemCode1)).FirstOrDefault();

                if (_SEQCO != null)
                {
                    // Locks just this row before its fields are overwritten and saved.
                    _SEQCO.LockRecord();
                    _SEQCO.AddressLine1 = address1;
                    _SEQCO.AddressLine2 = address2;
                    _SEQCO.AddressLine3 = address3;
                    _SEQCO.AddressLine4 = address4;
                    _SEQCO.CompanyEmailAddress = companyEmail;
                    _SEQCO.CompanyName = companyName;
                    _SEQCO.Bic = bic;
                    _SEQCO.CompanyWebSite = companyWebSite;
                    _SEQCO.Contact = contact;
                    _SEQCO.FaxNumber = faxNumber;
                    _SEQCO.Iban = iban;
                    // The HomeCurrency request value is stored in the MultiCurrency column.
                    _SEQCO.MultiCurrency = homeCurrency;
                    _SEQCO.CompanyRegNumber = companyRegNo;
                    _SEQCO.TelephoneNumber = telephone;
                    _SEQCO.PostCode = postCode;
                    _SEQCO.TaxDescription = tax;
                    _SEQCO.SalesVatRegNumber = vatRegNo;
                    // The first EORI number goes into EconomOpRegId, alongside SecondEori and
                    // ThirdEori.
                    _SEQCO.EconomOpRegId = eori1;
                    _SEQCO.SecondEori = eori2;
                    _SEQCO.ThirdEori = eori3;
                    _SEQCO.IossOssNumber = iossOrOssNumber;
                    systemContext.SaveChanges();
                }
                else // There could be a new Company on the Server, but not added to the SEQCO. In that case new company will not be found
                {
                    systemContext.LockTables(TableLockingMode.Exclusive, SystemTables.SystemCompanyControl);

                    // This uses the same factory call and arguments as the create helper. Here
                    // ServerName and DatabaseName are never assigned, so they keep whatever values
                    // the factory gives them.
                    Models.SystemCompanyControl newSEQCO = systemContext.GetNewSystemCompanyControl(true, true);
                    newSEQCO.AddressLine1 = address1;
                    newSEQCO.AddressLine2 = address2;
                    newSEQCO.AddressLine3 = address3;
                    newSEQCO.AddressLine4 = address4;
                    newSEQCO.CompanyEmailAddress = companyEmail;
                    newSEQCO.CompanyName = companyName;
                    newSEQCO.Bic = bic;
                    newSEQCO.CompanyWebSite = companyWebSite;
                    newSEQCO.Contact = contact;
                    newSEQCO.FaxNumber = faxNumber;
                    newSEQCO.Iban = iban;
                    newSEQCO.MultiCurrency = homeCurrency;
                    newSEQCO.CompanyRegNumber = companyRegNo;
                    newSEQCO.TelephoneNumber = telephone;
                    newSEQCO.PostCode = postCode;
                    newSEQCO.TaxDescription = tax;
                    newSEQCO.SalesVatRegNumber = vatRegNo;
                    newSEQCO.CompanyId = companyCode;
                    // SystemId is stored exactly as received, for example "05", rather than in the
                    // space-padded form " 5" that the create helper writes. The trimmed lookup
                    // above matches either form when the request uses the two-digit code.
                    newSEQCO.SystemId = systemCode;
                    newSEQCO.EconomOpRegId = eori1;
                    newSEQCO.SecondEori = eori2;
                    newSEQCO.ThirdEori = eori3;
                    newSEQCO.IossOssNumber = iossOrOssNumber;
                    systemContext.SystemCompanyControls.Add(newSEQCO);
                    systemContext.SaveChanges();
                    systemContext.UnlockTables(SystemTables.SystemCompanyControl);
                }
            }

            // Reached on both the update path and the insert path.
            response.Success = true;
            return response;
        }
    }
}
