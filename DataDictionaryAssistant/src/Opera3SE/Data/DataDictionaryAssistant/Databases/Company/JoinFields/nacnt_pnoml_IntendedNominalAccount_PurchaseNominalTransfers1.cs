/*
 * Supplies the fixed column pairing for one field of a table join: the child side is px_nacnt and
 * the parent side is na_acnt, both marked ValueField. Every member is an explicit interface
 * implementation, so the values are reachable only through IDataDictionaryJoinField.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Defines the Join Criteria for the Field Join (1st) between the [nacnt] Table [IntendedNominalAccount] and the [pnoml] Table [PurchaseNominalTransfers].
    /// </summary>
    public class nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers1 : IDataDictionaryJoinField
    {
        #region Properties
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType 
        {
            get
            {
                return FieldJoinValueTypes.ValueField;
            }
        }

        /// <summary>
        /// Pairs with ParentValue below, so changing either string changes which columns are
        /// matched.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue
        {
            get
            {
                return @"px_nacnt";
            }
        }

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType 
        {
            get
            {
                return FieldJoinValueTypes.ValueField;
            }
        }

        string IDataDictionaryJoinField.ParentValue
        {
            get
            {
                return @"na_acnt";
            }
        }
        #endregion Properties
    }
}
