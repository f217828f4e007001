/*
 * Pairs a module's full name with its short code for a user role's module list.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class UserRoleModuleModel 
    {
        public string ModuleName { get; set; }
        public string ModuleShortCode { get; set; }
    }
}
