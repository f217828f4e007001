namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// The base class of the generated variant checkers.
    /// </summary>
    internal class CoreHealthCheckerTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write(@"using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Base for the four storage and database variants; callers set the properties below before
    /// CheckDatabase.
    /// </summary>
    internal abstract class CoreHealthChecker
    {
        public OperaDatabaseTypes OperaDatabaseType { get; set; }
        public bool IsPreMigrationHealthCheck { get; set; }
        public string[] IncludedModules { get; set; } = new string[0];
        public HealthCheckerRuleTypes[] IncludedRules { get; set; } = new HealthCheckerRuleTypes[0];

        /// <summary>
        /// Overrides should call this first so the result records the pre-migration flag.
        /// </summary>
        public virtual void CheckDatabase()
        {
            InitialiseFeedback();
        }

        protected virtual void InitialiseFeedback()
        {
            HealthCheckerFeedback.Result.IsPreMigrationHealthCheck = IsPreMigrationHealthCheck;
        }

        /// <summary>
        /// An empty rule list means every rule runs; otherwise only the listed rules run, so
        /// setting one rule turns off all the others.
        /// </summary>
        protected virtual bool DoCheckRule(HealthCheckerRuleTypes rpm)
        {
            return IncludedRules.Length == 0 || IncludedRules.Contains(rpm);
        }
    }
}
");
            return this.GenerationEnvironment.ToString();
        }
    }
}
