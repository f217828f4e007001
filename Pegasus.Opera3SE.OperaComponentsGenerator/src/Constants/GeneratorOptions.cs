/*
 * Holds one static flag that any code in the process can read or change.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
    public static class GeneratorOptions
    {
        /// <summary>
        /// Defaults to false until some caller sets it.
        /// </summary>
        public static bool GenerateObsoleteMembers { get; set; }
    }
}
