/*
 * Maps parent column AcWhCode to child column AssemblyCode for the cware_cstruc join. Both sides
 * are FieldJoinValueTypes.Field, so ParentValue and ChildValue are those names as written.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class cware_cstruc_StockWarehouse_BOMAssemblyComponents1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "AcWhCode";
		public string ChildTableField => "AssemblyCode";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// ChildValue is AssemblyCode, a different name from the parent's AcWhCode.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
