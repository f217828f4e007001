/*
 * Describes one data dictionary join that matches child field do_project to parent field
 * nr_project, with both sides of kind Value; sa_project joins to the same parent field in
 * nproj_hsanal.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    public class nproj_doline_NominalProject_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ChildValue => "do_project";

        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Value;

        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }
}
