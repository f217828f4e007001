/*
 * Gives the three assignment-prompt choices the decimal codes 1, 2 and 3.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockParameterPromptAssignmentCodes
    {
        public static readonly decimal DontPrompt = 1m;

        public static readonly decimal PromptForAssignment = 2m;

        public static readonly decimal DontPromptButAssignDirect = 3m;
    }
}
