using Pegasus.Opera3SE.DataDictionaryHelper.Constants;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    /// <summary>
    /// The column types of the client support files' tables; they are the dictionary's data type
    /// names, which the FoxPro literals are formatted by.
    /// </summary>
    internal static class DAOFieldTypes
    {
        public const string Text = DataTypes.Text;
        public const string Memo = DataTypes.Memo;
        public const string Numeric = DataTypes.Numeric;
        public const string Integer = DataTypes.Integer;
        public const string Logical = DataTypes.Logical;
    }
}
