/*
 * Builds the top-level assistant model from the database and user role class lookups and the
 * permission lists. It can also register further user roles on an existing model.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    using System.Collections.Generic;

    internal class DataDictionaryAssistantModelMapper
    {
        /// <summary>
        /// The class name is fixed as "DataDictionaryAssistant". The dictionaries and lists are
        /// stored as the caller's own instances.
        /// </summary>
        public DataDictionaryAssistantModel BuildModel(Dictionary<string, string> databases, Dictionary<string, string> userRoles,
            List<UserRoleTablePermissionModel> permissions, List<UserRoleDataQueryPermissionModel> dataQueryPermissions)
        {
            return new DataDictionaryAssistantModel()
            {
                DatabaseClasses = databases,
                UserRoleClasses = userRoles,
                ClassName = "DataDictionaryAssistant",
                UserRoleTablePermissions = permissions,
                UserRoleDataQueryPermissions = dataQueryPermissions
            };
        }

        /// <summary>
        /// Adds to the given model's UserRoleClasses and returns that same model. Dictionary.Add
        /// throws ArgumentException when the role name is already present. If the dictionary came
        /// from the first overload, the caller's userRoles dictionary is the one changed.
        /// </summary>
        public DataDictionaryAssistantModel BuildModel(DataDictionaryAssistantUserRoleModel userRole, DataDictionaryAssistantModel model)
        {
            model.UserRoleClasses.Add(userRole.Name, userRole.ClassName);
            return model;
        }
    }
}
