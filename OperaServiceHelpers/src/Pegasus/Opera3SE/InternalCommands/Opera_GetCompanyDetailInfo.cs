/*
 * Registers a server helper that reads one company-control row, chosen by SystemCode and
 * CompanyCode, and returns its fields as a single pipe-separated string in MessageText. The system
 * code is matched in both its two-digit and single-digit forms, and the read takes no table lock.
 * When no row matches, an error is logged and the response still has Success true with empty text,
 * so callers can tell "not found" only by the empty string.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Models = Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.GetCompanyDetailInfo", Description = "Get an Opera company detail information")]
    internal sealed class Opera_GetCompanyDetailInfo : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            #region GetCompanyDetailInfo
            SimpleMessage response = new SimpleMessage();
            NamedStringsMessage msg = details as NamedStringsMessage;
            string systemCode = msg.GetItem("SystemCode");
            string companyCode = msg.GetItem("CompanyCode");
            string systemCode1 = string.Empty; // Opera 3 stores the System Code with 01, 02, in SEQCO but it uses 1, 2 in SYSTEM
            // Only codes "01" to "09" get a short form: "03" yields "3". A code like "12" leaves
            // systemCode1 empty, so only the exact comparison below can match.
            if (systemCode.Length == 2 && systemCode[0] == '0')
            {
                systemCode1 = systemCode.Substring(1, 1);
            }

            StringBuilder s = new StringBuilder(string.Empty);

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                systemContext.OpenDatabase();
                // SystemId is compared untrimmed against systemCode and trimmed against
                // systemCode1, so "03" matches a stored "03" or " 3". CompanyId is trimmed but
                // companyCode is not. If several rows qualify, FirstOrDefault returns the first
                // one.
                Models.SystemCompanyControl _SEQCO = systemContext.SystemCompanyControls
                                 .Where(x => x.CompanyId.Trim() == companyCode && (x.SystemId == systemCode || x.SystemId.Trim() == systemCode1)).FirstOrDefault();

                if (_SEQCO != null)
                {
                    // The output has 23 fields separated by 22 pipes in a fixed order, so
                    // inserting or moving a field shifts the position of every later one.
                    s.Append(_SEQCO.CompanyId);
                    s.Append('|');
                    s.Append(_SEQCO.CompanyName);
                    s.Append('|');
                    // The four address lines travel as one field joined by newline characters, so
                    // splitting the result on '|' still gives one position for the whole address.
                    s.Append(_SEQCO.AddressLine1 + "\n" + _SEQCO.AddressLine2 + "\n" + _SEQCO.AddressLine3 + "\n" + _SEQCO.AddressLine4);
                    s.Append('|');
                    s.Append(_SEQCO.PostCode);
                    s.Append('|');
                    s.Append(_SEQCO.TelephoneNumber);
                    s.Append('|');
                    s.Append(_SEQCO.FaxNumber);
                    s.Append('|');
                    s.Append(_SEQCO.Contact);
                    s.Append('|');
                    s.Append(_SEQCO.MultiCurrency);
                    s.Append('|');
                    s.Append(_SEQCO.SalesVatRegNumber);
                    s.Append('|');
                    s.Append(_SEQCO.TaxDescription);
                    s.Append('|');
                    s.Append(_SEQCO.CompanyEmailAddress);
                    s.Append('|');
                    s.Append(_SEQCO.CompanyWebSite);
                    s.Append('|');
                    s.Append(_SEQCO.CompanyRegNumber);
                    s.Append('|');
                    s.Append(_SEQCO.Bic);
                    s.Append('|');
                    s.Append(_SEQCO.Iban);
                    s.Append('|');
                    // Normalises the stored id to two digits: " 3" becomes "3" and then "03", so
                    // the output form is the same however the id was stored.
                    string formattedSystemId = _SEQCO.SystemId.Trim().PadLeft(2, '0');
                    s.Append(formattedSystemId);
                    s.Append('|');
                    s.Append(_SEQCO.ServerName);
                    s.Append('|');
                    s.Append(_SEQCO.DataPath);
                    s.Append('|');
                    s.Append(_SEQCO.RecordStatus);
                    s.Append('|');
                    s.Append(_SEQCO.EconomOpRegId);
                    s.Append('|');
                    s.Append(_SEQCO.SecondEori);
                    s.Append('|');
                    s.Append(_SEQCO.ThirdEori);
                    s.Append('|');
                    s.Append(_SEQCO.IossOssNumber);
                }
                else
                {
                    coreObjects.Logging.WriteError($"Company not found in seqco (Opera.GetCompanyDetailInfo params were systemCode='{systemCode}', companyCode='{companyCode}').");
                }
            }

            //--------Return--------------
            response.MessageText = s.ToString();
            response.Success = true;
            return response;
            #endregion
        }
    }
}
