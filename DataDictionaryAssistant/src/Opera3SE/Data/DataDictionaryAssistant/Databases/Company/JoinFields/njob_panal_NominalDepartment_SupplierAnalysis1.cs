/*
 * Describes one join condition between two tables as a stateless object whose getters return
 * constants. The members are explicit IDataDictionaryJoinField implementations, so they can be
 * read only through that interface.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class njob_panal_NominalDepartment_SupplierAnalysis1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both join types are Column, so the child column pa_job is paired with the parent column
		/// no_job.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pa_job";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "no_job";
			}
		}
	}
}
