/*
 * Lists the prompt assignment choices, DontPrompt, PromptForAssignment and
 * DontPromptButAssignDirect, each a ulong constant, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockParameterPromptAssignmentEnums : ulong
    {
        DontPrompt = 686751594211424608ul,
        PromptForAssignment = 12090290257012383914ul,
        DontPromptButAssignDirect = 14157560579641132971ul,
        Unknown = 16785132881343879304ul
    }
}
