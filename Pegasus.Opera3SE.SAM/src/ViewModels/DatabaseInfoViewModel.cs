/*
 * Loads database information from the data repository resolved through DependencyFactory and
 * splits it into two bound lists: entries without a company name go to ServiceDbList, and entries
 * with one go to CompanyDbList. The form-load command hides the form, runs PageLoad through the
 * base DisplayProgressBar helper, and then shows the form again. The refresh command calls
 * PageLoad directly, with no progress bar. Each load swaps both collections for new instances, and
 * their setters raise change notifications. A service-communication failure shows a message and
 * shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedComponent.SAM.InversionOfControl;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Interface;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class DatabaseInfoViewModel : ViewModelBase
    {
        #region Variables/Properties

        /// <summary>
        /// The load replaces this collection instead of editing it, so the view only sees new data
        /// if it binds through the ServiceDbList property.
        /// </summary>
        ThreadObservableCollection<DatabaseInfoModel> _serviceDbList = new ThreadObservableCollection<DatabaseInfoModel>();
        public ThreadObservableCollection<DatabaseInfoModel> ServiceDbList
        {
            get { return _serviceDbList; }
            set { _serviceDbList = value; RaisePropertyChanged("ServiceDbList"); }
        }

        ThreadObservableCollection<DatabaseInfoModel> _companyDbList = new ThreadObservableCollection<DatabaseInfoModel>();
        public ThreadObservableCollection<DatabaseInfoModel> CompanyDbList
        {
            get { return _companyDbList; }
            set { _companyDbList = value; RaisePropertyChanged("CompanyDbList"); }
        }

        private bool _isFormVisible;
        public bool IsFormVisible
        {
            get { return _isFormVisible; }
            set { _isFormVisible = value; RaisePropertyChanged("IsFormVisible"); }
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

        private DelegateCommand _refreshCommand;
        public DelegateCommand RefreshCommand
        {
            get
            {
                if (this._refreshCommand == null)
                    this._refreshCommand = new DelegateCommand((parameter) => Refresh(parameter));

                return this._refreshCommand;
            }
        }
        #endregion

        #region DelegateCommands
        /// <summary>
        /// IsFormVisible is false while the progress-bar call runs and is set back to true once
        /// DisplayProgressBar returns.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;
            base.DisplayProgressBar("Checking database information", true, false, (sender, e) =>
            {
                PageLoad();
            });
            IsFormVisible = true;
        }

        private void Refresh(object parameter)
        {
            PageLoad();
        }
        #endregion
        #region Functions
        private void PageLoad()
        {
            try
            {
                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                List<DatabaseInfoModel> databaseInfoList = new List<DatabaseInfoModel>();
                // Both lists are reset before the fetch, so if GetDatabaseInfo throws, the view is
                // left with empty lists rather than the previous results.
                ServiceDbList = new ThreadObservableCollection<DatabaseInfoModel>();
                CompanyDbList = new ThreadObservableCollection<DatabaseInfoModel>();

                ServiceDbList.Clear();
                CompanyDbList.Clear();
                databaseInfoList = dataRepository.GetDatabaseInfo();

                // Each entry lands in exactly one list, and repository order is kept. A null or
                // empty Company goes here, so an entry with Company "" is a service entry and one
                // with Company "ABC" goes to CompanyDbList.
                ServiceDbList = new ThreadObservableCollection<DatabaseInfoModel>(databaseInfoList.Where(x => string.IsNullOrEmpty(x.Company)));
                CompanyDbList = new ThreadObservableCollection<DatabaseInfoModel>(databaseInfoList.Where(x => !string.IsNullOrEmpty(x.Company)));
            }
            catch (Exception ex)
            {
                // Only these two communication messages are handled, matched case-insensitively by
                // lower-casing the message. Any other exception is caught without any message.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    // Dispatcher.Invoke is synchronous, so the message call finishes before the
                    // second Invoke asks the application to shut down with exit code 59.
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
        #endregion
    }
}
