/*
 * Returns up to the requested number of companies from the system database, newest
 * RecordLastModifiedDate first, as system id, company id and name entries in a
 * ModifiedTopnCompaniesMessage. The ordering is applied before Take, so the limit keeps the most
 * recently modified rows.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.ModifiedTopnCompanies", Description = "Get the list of top modified opera companies")]
    sealed class Opera_ModifiedTopnCompanies : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var response = new ModifiedTopnCompaniesMessage();

            // Convert.ToInt32 turns a missing (null) item into 0, so a request without NoOfRecords
            // gets an empty response.
            int noOfRecords = System.Convert.ToInt32((details as NamedStringsMessage).GetItem("NoOfRecords"));

            using (var context = new SystemDatabase(coreObjects))
            {
                context.OpenDatabase();
                var records = from x in context.SystemCompanyControls
                              orderby x.RecordLastModifiedDate descending
                              select new
                              {
                                  SystemId = x.SystemId,
                                  CompanyId = x.CompanyId,
                                  CompanyName = x.CompanyName
                              };

                foreach (var record in records.Take(noOfRecords))
                {
                    // Example: " 5" trims to "5" and pads to "05"; "12" is left unchanged.
                    var systemid = record.SystemId.Trim().PadLeft(2, '0'); // Opera Desktop System Ids are always 2 characters, Opera SE DB records/communication need 3 character convention.
                    response.AddItem(systemid, record.CompanyId, record.CompanyName);
                }
                return response;
            }
        }
    }
}
