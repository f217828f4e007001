/*
 * Defines two stateless join-field descriptors for one relation, numbered 1 and 2. Each returns
 * fixed strings and join types through explicit IDataDictionaryJoinField getters, so callers must
 * use that interface.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts1 : IDataDictionaryJoinField
	{
		/// <summary>
		/// The child side is Value, so the literal &lt;&lt;Empty&gt;&gt; is compared with the
		/// parent column pr_account. Only the Column-typed side names a column.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "<<Empty>>";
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
				return "pr_account";
			}
		}
	}

	public class pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Column on both sides: the child column pn_tprfl is joined to the parent column pr_code.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pn_tprfl";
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
				return "pr_code";
			}
		}
	}
}
