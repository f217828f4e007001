/*
 * Maps a module name to a model holding the name and the short code that
 * Modules.GetModuleCodeFromName gives for it, both as Text literals.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    class UserRoleModuleModelMapper
    {
        public UserRoleModuleModel BuildModel(string moduleName)
        {
            return new UserRoleModuleModel
            {
                ModuleName = moduleName.ToDotNetLiteralValue("Text"),
                ModuleShortCode = Pegasus.Opera3SE.DataDictionaryHelper.Constants.Modules.GetModuleCodeFromName(moduleName)
                                                    .ToDotNetLiteralValue("Text")
            };
        }
    }
}
