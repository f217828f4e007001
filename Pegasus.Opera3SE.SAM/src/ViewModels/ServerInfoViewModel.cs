/*
 * Shows a key/value server information report fetched from the data repository, plus a command
 * that opens a fuller report file. The form-load command hides the form, runs PageLoad through the
 * base progress-bar helper, and shows the form again. PageLoad puts the radio state and
 * ServerInfoReportFilter into the summary setting before calling DisplayReport, because the filter
 * is passed to the repository. DisplayReport takes the file path from one entry of the returned
 * report, and the full-report command hands that path to Process.Start. Communication failures
 * during load show a message and shut the application down.
 */
using System;
using System.Linq;
using SharedComponent.SAM.InversionOfControl;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Interface;
using System.Diagnostics;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class ServerInfoViewModel : ViewModelBase
    {
        #region Variables/Properties

        private bool _isFormVisible;
        public bool IsFormVisible
        {
            get { return _isFormVisible; }
            set { _isFormVisible = value; RaisePropertyChanged("IsFormVisible"); }
        }

        ThreadObservableCollection<ServerInfoReportModel> _serverInfoReport = new ThreadObservableCollection<ServerInfoReportModel>();
        public ThreadObservableCollection<ServerInfoReportModel> ServerInfoReport
        {
            get { return _serverInfoReport; }
            set { _serverInfoReport = value; RaisePropertyChanged("ServerInfoReport"); }
        }

        /// <summary>
        /// This filter text is passed unchanged to GetServerInfoReport to choose which report the
        /// repository returns.
        /// </summary>
        private string _serverInfoReportFilter;
        public string ServerInfoReportFilter
        {
            get { return _serverInfoReportFilter; }
            set { _serverInfoReportFilter = value; RaisePropertyChanged("ServerInfoReportFilter"); }
        }

        private bool _isSummaryChecked;
        public bool IsSummaryChecked 
        {
            get { return _isSummaryChecked; }
            set { _isSummaryChecked = value; RaisePropertyChanged("IsSummaryChecked"); }
        }

        private bool _isFullChecked;
        public bool IsFullChecked
        {
            get { return _isFullChecked; }
            set { _isFullChecked = value; RaisePropertyChanged("IsFullChecked"); }
        }

        /// <summary>
        /// The path is read from the report entry keyed "ServerInfo Report Path", and
        /// DisplayFullReport opens the file at that path.
        /// </summary>
        private string _ServerInfoReportPath;
        public string ServerInfoReportPath
        {
            get { return _ServerInfoReportPath; }
            set { _ServerInfoReportPath = value; RaisePropertyChanged("ServerInfoReportPath"); }
        }

        #endregion

        #region ICommands

        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (this._formLoadCompleteCommand == null)
                    this._formLoadCompleteCommand = new DelegateCommand((parameter) => FormLoadComplete(parameter));

                return this._formLoadCompleteCommand;
            }
        }

        private DelegateCommand _fullServerReportCommand;
        public DelegateCommand FullServerReportCommand
        {
            get
            {
                if (this._fullServerReportCommand == null)
                    this._fullServerReportCommand = new DelegateCommand((parameter) => FullServerReport(parameter));

                return this._fullServerReportCommand;
            }
        }
        #endregion

        #region DelegateCommands

        private void FullServerReport(object parameter)
        {
            DisplayFullReport();
        }

        #endregion
        #region Functions

        /// <summary>
        /// IsFormVisible is false while the progress-bar call runs and is set back to true once
        /// DisplayProgressBar returns.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;
            base.DisplayProgressBar("Checking server information", true, false, (sender, e) =>
            {
                PageLoad();
            });
            IsFormVisible = true;
        }

        private void PageLoad()
        {
            try
            {
                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                // The two flags are set together so the summary option shows as chosen, matching
                // the "Summary" filter set just below.
                IsFullChecked = false;
                IsSummaryChecked = true;

                ServerInfoReportFilter = "Summary";
                DisplayReport();
            }
            catch (Exception ex)
            {
                // Only these two communication messages cause a message and a shutdown with exit
                // code 59. Any other exception is caught without any message.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true);
                    });

                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        System.Windows.Application.Current.Shutdown(59);
                    });
                }
            }
        }

        /// <summary>
        /// The collection is cleared in place and refilled, so bindings to ServerInfoReport stay
        /// attached.
        /// </summary>
        private void DisplayReport()
        {
            ServerInfoReport.Clear();
            var serverInfoReport = DependencyFactory.Resolve<IDataRepository>().GetServerInfoReport(ServerInfoReportFilter);
            // The first entry whose key matches exactly supplies the path, or null if there is no
            // such entry. The path entry is still listed with the other rows below.
            ServerInfoReportPath = serverInfoReport.Where(x=>x.Key== "ServerInfo Report Path").Select(x=>x.Value).FirstOrDefault();
            foreach (var item in serverInfoReport)
            {
                ServerInfoReport.Add(new ServerInfoReportModel()
                {
                    Key = item.Key,
                    Value = item.Value
                });
            }
        }

        /// <summary>
        /// A null, empty or missing path makes Process.Start throw. The exception is caught and its
        /// text is shown in a message box together with the path.
        /// </summary>
        private void DisplayFullReport()
        {
            string fileName = _ServerInfoReportPath;

            try
            {
                Process.Start(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to open file " + fileName + ". " + ex.Message + ".");
            }
        }

        #endregion
    }
}
