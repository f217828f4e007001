/*
 * Window code-behind that sets the window icon when it is constructed. Once loaded, it gives its
 * DataContext a CloseAction that closes this window, so the view model can close it. The
 * DataContext must implement IClosable, or the Loaded handler throws.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.CSharp;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for ConfigObjectTree.xaml
    /// </summary>
    public partial class ConfigObjectTree : Window
    {
        public ConfigObjectTree()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Attach the close action to the viewmodel
            (this.DataContext as IClosable).CloseAction = () => { this.Close(); };
        }

    }
}
