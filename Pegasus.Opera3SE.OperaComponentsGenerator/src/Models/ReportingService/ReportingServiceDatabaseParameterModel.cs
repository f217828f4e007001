/*
 * Describes a generated method parameter and derives its names: ToParameterName gives "__" plus
 * the camel-cased Name, ToParameterDefinition puts the data type before that, and ToPropertyName
 * gives "_" plus Name unchanged, so "Company" becomes "_Company".
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    class ReportingServiceDatabaseParameterModel
    {
        /// <summary>
        /// Internal, so only code in this assembly creates parameters.
        /// </summary>
        internal ReportingServiceDatabaseParameterModel(string dataType, string name)
        {
            DataType = dataType;
            Name = name;
        }
        public string DataType { get; set; }
        public string Name { get; set; }
        public string ToParameterName()
        {
            return "__" + Name.ToCamelCase();
        }
        public string ToParameterDefinition()
        {
            return $"{DataType} {ToParameterName()}";
        }
        public string ToPropertyName()
        {
            return "_" + Name;
        }
    }
}
