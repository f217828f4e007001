/*
 * Internal type with no state or behaviour, having only an empty constructor.
 */
namespace Pegasus.Opera3SE.SAM.ViewModels
{
    internal class EmptyViewModel
    {
        public EmptyViewModel()
        {

        }
    }
}
