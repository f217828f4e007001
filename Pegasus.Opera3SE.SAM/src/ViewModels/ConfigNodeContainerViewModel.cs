/*
 * Holds one selected view model as an untyped object and raises a SelectedViewModel change
 * notification on every assignment, even when the value is the same.
 */
namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class ConfigNodeContainerViewModel : ViewModelBase
    {
        object _selectedViewModel;
        public object SelectedViewModel
        {
            get => _selectedViewModel;
            set
            {
                _selectedViewModel = value;
                RaisePropertyChanged("SelectedViewModel");
            }
        }

        public ConfigNodeContainerViewModel()
        {

        }
    }
}
