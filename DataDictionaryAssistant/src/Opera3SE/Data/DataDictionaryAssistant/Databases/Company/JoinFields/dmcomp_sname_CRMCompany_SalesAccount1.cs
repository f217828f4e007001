/*
 * Defines the one field pair joining a CRM company to a sales account.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class dmcomp_sname_CRMCompany_SalesAccount1 : IDataDictionaryJoinField
	{
		/// <summary>
		/// The CRM company and the sales account share the AcCode value.
		/// </summary>
		public string ParentTableField => "AcCode";
		public string ChildTableField => "AcCode";
		/// <summary>
		/// These explicit members are seen only through the interface; each side is typed Field and
		/// reads its value from the matching public property, so editing that property changes
		/// both.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
