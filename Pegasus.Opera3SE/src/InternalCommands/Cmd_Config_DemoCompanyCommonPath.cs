/*
 * Fills in the common folder of one data repository entry from the configured common folder. The
 * configured value must be non-empty and start with a backslash. The entry with Keys "C00Z" is
 * changed only when its own Common does not already start with a backslash, and then it is saved.
 * Success is true when the value is saved or was already set; every other path logs and returns
 * false.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
  [Export(typeof(IServerCommand))]
  [ServerCommandAttribute(Name = "Config.SaveDemoCompanyCommonPath",
    Description = "Saves demo companys common path if not already set",
    AllowCallerRoles = "*",
    AllowUserTypes = "Core",
    AllowRunModes = "Sync",
    AllowDetailTypes = "EmptyMessage",
    AllowOverride = false,
    AllowWhenNotActivated = true)]

  sealed class Cmd_Config_DemoCompanyCommonPath : IServerCommand
  {

    public MessageBase Execute(CommonRequestHeader header,
                               MessageBase details,
                               ICoreObjects coreObjects)
    { 
      SimpleMessage response = new SimpleMessage();
	    response.Success = false;

      string common = ConfigurationManager.GetSetting("Opera.Folders", "Common");

      if(!string.IsNullOrEmpty(common))
      {
        // Only paths beginning with a backslash pass, which includes network paths starting with
        // two backslashes.
        if(common.StartsWith("\\"))
        {
          using(ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
          {
            DataRepository democDataRepo = ctx.DataRepositories.Where(x => x.Keys == "C00Z").FirstOrDefault();

            if(democDataRepo != null)
            {
              // An existing value starting with a backslash is kept and still counts as success.
              if(!democDataRepo.Common.StartsWith(@"\"))
              {
                // For example, a configured "\\srv\common" becomes "\\srv\common\Sys_0\Co_Z".
                democDataRepo.Common = common + @"\Sys_0\Co_Z";
                ctx.SaveChanges();
                response.Success = true;
              }
              else
              {
                coreObjects.Logging.WriteTrace("Common folder is already set to " + common);
                response.Success = true;
              }
            }
            else
            {
              coreObjects.Logging.WriteError("There is no entry in DataRepositories for demo company");
            }
          }
        }
        else
        {
          coreObjects.Logging.WriteTrace("Common folder is invalid " + common);
        }
      }
      else
      {
        coreObjects.Logging.WriteError("Common folder must not be empty");
      }

      return response;
    }


    public bool IsAvailable()
    {
      return true;
    }

  }
}
