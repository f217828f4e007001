/*
 * Abstracts how messages reach the user: four display methods return nothing and two prompts
 * return a bool.
 */
namespace Pegasus.Opera3SE.SAM.Interface
{
    public interface IDisplayMessageBoxService
    {
        void DisplayMessage(string message);
        void DisplayErrorMessage(string message);
        void DisplayWinMessage(string message);
        void DisplayErrorWinMessage(string message);
        bool DisplayMessagePromptYesNo(string message);
        bool DisplayMessagePromptOKCancel(string message);
    }
}
