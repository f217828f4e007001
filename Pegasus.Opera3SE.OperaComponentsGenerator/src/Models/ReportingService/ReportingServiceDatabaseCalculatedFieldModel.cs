using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService
{
    /// <summary>
    /// This class is used when a calculated field maps to one or more tables.
    /// The model contains additional tables to select from in the SQL.
    /// </summary>
    public class ReportingServiceDatabaseCalculatedFieldModel
    {
        /// <summary>
        /// Describes one calculated field and the SQL that produces it.
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// SQL that computes the field, possibly using the aliases in AdditionalTableAliases.
        /// </summary>
        public string SqlExpression { get; set; }
        /// <summary>
        /// This contains additional tables to select from, in the format:
        /// , (SELECT ETUSER AS USERCODE,ETDEPN AS DEPT ,ETJBTT AS JBTIT,PJCONO AS PROJC,PRTYPE AS TYPE FROM STPROJECT,EMPLOYEE WHERE PJPROJ = ETPROJ AND ETGRBASIC<>0 AND ETGROSS<>0) A
        /// </summary>
        public string AdditionalTableAliases { get; set; }
    }
}
