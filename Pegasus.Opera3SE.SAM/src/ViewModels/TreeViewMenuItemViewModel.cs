using System;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// One entry of a context menu (tree nodes, service log rows): its text, its image and the
    /// command it runs with the given parameter.
    /// </summary>
    public class TreeViewMenuItemViewModel
    {
        public TreeViewMenuItemViewModel(string header, string imagePath, Action<object> execute, object commandParameter)
        {
            Header = header;
            ImagePath = imagePath;
            Command = new DelegateCommand(execute);
            CommandParameter = commandParameter;
        }

        public string Header { get; }

        public string ImagePath { get; }

        public DelegateCommand Command { get; }

        public object CommandParameter { get; }
    }
}
