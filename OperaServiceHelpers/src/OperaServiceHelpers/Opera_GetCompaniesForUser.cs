using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace OperaServiceHelpers
{
	// This helper returns the codes and names of the companies the requesting user has access to
	[Export(typeof(IServerHelper))]
	//Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
	[ServerHelper(Name = "Opera.GetCompaniesForUser", Description = "Get companies that an Opera user has access to")]
	public class Opera_GetCompaniesForUser : IServerHelper
	{
		/// <summary>
		/// Returns an empty message when the user has no control record or no company list.
		/// Otherwise each accessible company becomes one item, keyed by CompanyId, with CompanyName
		/// as its value.
		/// </summary>
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var result = new NamedStringsMessage();
			
			using (var system = new SystemDatabase(coreObjects))
			{
				string companyList = system.SystemUserControls.FirstOrDefault(u => u.UserName == header.UserName)?.Cos;
				if (companyList != null)
				{
					var record = system.SystemCompanyControls.Where(c => companyList.Contains(c.CompanyId));
					foreach (var comp in record)
					{
						result.AddItem(comp.CompanyId, comp.CompanyName);
					}
				}
			}

			return result;
		}
	}
}
