/*
 * Main application window. The constructor registers it as Application.Current.MainWindow, names
 * it "MainWindow", sets the title and sizes it to the monitor it is on. Mouse presses on the
 * config tree are blocked while TreeViewStateManager reports the tree disabled. Selecting a tree
 * node passes that node to the MainViewModel's navigation command.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Microsoft.CSharp;
using Pegasus.Opera3SE.SAM.Common;
using Xceed.Wpf.Toolkit;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
            Application.Current.MainWindow = this;
            Application.Current.MainWindow.Name = "MainWindow";
            this.Title = "Server Administration & Monitoring";

            SetScreen();
        }

        private void SetScreen()
        {
            try
            {
                // EnsureHandle creates the native handle before the window is shown, so
                // Screen.FromHandle can locate the monitor from it.
                var wih = new System.Windows.Interop.WindowInteropHelper(Window.GetWindow(this));

                wih.EnsureHandle();

                // this will run on any monitor
                var screen = System.Windows.Forms.Screen.FromHandle(wih.Handle);
                double h = screen.Bounds.Height;
                double w = screen.Bounds.Width;

                // For example, a 1920 by 1080 monitor gives a window 1536 wide and 918 tall.
                this.Height = h * 0.85;
                this.Width = w * 0.8;
            }
            catch
            {
                // default height and width
                this.Height = 850;
                // These fixed sizes are used if the handle or screen lookup throws.
                this.Width = 1200;
            }
        }

        private void ConfigObjectTree_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            if (!TreeViewStateManager.IsTreeEnabled()) {
                // Marking the preview event handled stops the press before the tree can change its
                // selection.
                e.Handled = true;                
            }
        }

        /// <summary>
        /// Picking a node opens its page (MainViewModel.NavigateToPageCommand).
        /// </summary>
        private void ConfigObjectTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ((ViewModels.MainViewModel)DataContext).NavigateToPageCommand.Execute(e.NewValue);
        }
    }
}
