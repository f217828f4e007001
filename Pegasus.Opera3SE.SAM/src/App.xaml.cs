using System.Windows;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Service;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.Interface;
using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM
{
    /// <summary>
    /// The start of SAM: registers the services the view models resolve (the data repository
    /// that talks to the Opera 3 SE service, the controller with its messenger, the message box
    /// service) and shows the login window; a successful login opens the main window
    /// (LoginViewModel).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            DependencyFactory.RegisterInstance<IDataRepository>(new DataRepository());
            DependencyFactory.RegisterInstance<IController>(new Controller());
            DependencyFactory.RegisterInstance<IDisplayMessageBoxService>(new DisplayMessageBoxService());

            new LoginContainer().Show();
        }
    }
}
