/*
 * Gives the join between a CRM company and its contacts as one field pair, consumed through
 * IDataDictionaryJoinField.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class dmcomp_dmcont_CRMCompany_CRMContacts1 : IDataDictionaryJoinField
	{
		/// <summary>
		/// Contacts belong to a CRM company through the same AcCode value.
		/// </summary>
		public string ParentTableField => "AcCode";
		public string ChildTableField => "AcCode";
		/// <summary>
		/// Each side is typed as Field, and ParentValue and ChildValue simply return the same
		/// AcCode field name.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
