/*
 * Picked up by AssemblyInstaller through RunInstaller(true), this installer registers the service
 * to run as LocalSystem with a delayed automatic start.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;

namespace Pegasus.Opera3SE.WindowsService
{
    [RunInstaller(true)]
    public class ServiceInstaller : System.Configuration.Install.Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        public ServiceInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ServiceName must match the name set in OperaService for the service to start under this
        /// registration.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            this.serviceInstaller1.DelayedAutoStart = true;
            this.serviceInstaller1.Description = "Pegasus Opera Service";
            this.serviceInstaller1.ServiceName = "Pegasus Opera Service";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(
                new System.Configuration.Install.Installer[]
                {this.serviceProcessInstaller1,
                    this.serviceInstaller1});
        }
    }
}
