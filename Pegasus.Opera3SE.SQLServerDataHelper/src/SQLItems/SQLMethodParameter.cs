/*
 * Name and lowercase base type name of one function parameter.
 */
namespace Pegasus.Opera3SE.SQLServerDataHelper.SQLItems
{
    public class SQLMethodParameter
    {
        public string Name { get; set; }
        public string DataType { get; set; }
    }
}
