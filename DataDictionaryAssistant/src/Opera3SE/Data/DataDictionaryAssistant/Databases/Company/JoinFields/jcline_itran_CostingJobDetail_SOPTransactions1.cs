/*
 * A single constant pairing matches child field it_jlineid to parent field id, returned as
 * literals through explicitly implemented interface getters.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'it_jlineid'
	/// </summary>
	public class jcline_itran_CostingJobDetail_SOPTransactions1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				// This pairing differs from the it_plineid pairing only in this child literal, and
				// both use id as the parent.
				return "it_jlineid";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "id";
			}
		}
	}
}
