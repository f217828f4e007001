using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.ComponentModel.Composition;
using System.Reflection;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM;

using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using System.Text;
using System.ComponentModel.DataAnnotations.Schema;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.GetSeqcoForBackup", Description = "Get Seqco record for backup")]
    public class Opera_GetSeqcoForBackup : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var response = new NamedStringsMessage();

            // You need to cast the details parameter to the expected request message type
            string sysNo = (details as NamedStringsMessage).GetItem("SystemNumber");
            // The spaces in the system number become zeros only for the output key, as in " 1" to
            // "01". The lookup uses the raw value.
            string systemNumber = sysNo.Replace(' ', '0');
            string compCode = (details as NamedStringsMessage).GetItem("CompanyCode");


            using (var context = new SystemDatabase(coreObjects))
            {
                context.OpenDatabase();
                // If no record matches, record is null and GetValue then throws, because it needs
                // an instance for an instance property.
                var record = context.SystemCompanyControls.FirstOrDefault(co => co.SystemId == sysNo && co.CompanyId == compCode);

                // Use reflection and append all attributes of seqco
                var seqco_attr = new StringBuilder(string.Empty);
                
                // Only mapped column properties are written, one "Name|value" line each, trimmed,
                // with null written as empty.
                foreach (var pr in typeof(SystemCompanyControl).GetProperties())
                {
                    if (pr.Name.StartsWith("_")) continue;  //  this is an entity model shortcut to one or more specific properties.  Not needed, as those properties will be processed separately.The shortcut isn't even in the database!
                    foreach (CustomAttributeData ca in pr.CustomAttributes)
                    {
                        if (ca.AttributeType == typeof(ColumnAttribute))

                        {     
                            seqco_attr.AppendLine(pr.Name + $"|" + (pr.GetValue(record) ?? string.Empty).ToString().Trim());                        
                        
                        }
                    }
                }

                // Add to message
                response.AddItem($"C{systemNumber}{compCode}", (seqco_attr.ToString()));
                
            }
            
            return response;
        }         
    }
}
