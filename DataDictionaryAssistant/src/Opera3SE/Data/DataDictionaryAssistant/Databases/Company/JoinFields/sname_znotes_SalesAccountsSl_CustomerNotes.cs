/*
 * Defines two stateless join-field descriptors for one relation through explicit
 * IDataDictionaryJoinField getters returning constants. The first matches account columns and the
 * second fixes a module column to a literal.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class sname_znotes_SalesAccountsSl_CustomerNotes1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Column on both sides: the child column zn_account is joined to the parent column
		/// sn_account.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "zn_account";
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
				return "sn_account";
			}
		}
	}

	public class sname_znotes_SalesAccountsSl_CustomerNotes2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "zn_module";
			}
		}

		/// <summary>
		/// The parent side is Value, so the child column zn_module is set against the literal "S",
		/// not a parent column.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "S";
			}
		}
	}
}
