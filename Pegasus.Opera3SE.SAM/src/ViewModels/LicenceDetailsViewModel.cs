using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SharedComponent.SAM.InversionOfControl;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// Licence details
    /// </summary>
    public class LicenceDetailsViewModel : ViewModelBase
    {
        private string _companyName;
        private string _postCode;
        private string _activationDate;
        private string _licenceNumber;
        private string _versionNumber;
        private string _noOfUsers;
        private string _noOfCompanies;
        private string _noOfEmployees;
        private bool _isFormVisible;
        private List<string> _activeModuleCaptions;
        private List<string> _activeOtherCaptions;
        private bool _isGridVisible;
        private bool _isNotActiveVisible;
        /// <summary>
        /// Resolved again on every page load and kept in this field.
        /// </summary>
        private IDataRepository server;
        private DelegateCommand _formLoadCompleteCommand;

        /// <summary>
        /// Company name associated with the licence
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
                RaisePropertyChanged("CompanyName");
            }
        }

        /// <summary>
        /// Post code associated with the licence
        /// </summary>
        public string PostCode
        {
            get
            {
                return _postCode;
            }
            set
            {
                _postCode = value;
                RaisePropertyChanged("PostCode");
            }
        }

        /// <summary>
        /// Activation date of the licence
        /// </summary>
        public string ActivationDate
        {
            get
            {
                return _activationDate;
            }
            set
            {
                _activationDate = value;
                RaisePropertyChanged("ActivationDate");
            }
        }

        /// <summary>
        /// Licence number
        /// </summary>
        public string LicenceNumber
        {
            get
            {
                return _licenceNumber;
            }
            set
            {
                _licenceNumber = value;
                RaisePropertyChanged("LicenceNumber");
            }
        }

        /// <summary>
        /// Version number of the licence
        /// </summary>
        public string VersionNumber
        {
            get
            {
                return _versionNumber;
            }
            set
            {
                _versionNumber = value;
                RaisePropertyChanged("VersionNumber");
            }
        }

        /// <summary>
        /// Number of users associated with the licence
        /// </summary>
        public string NoOfUsers
        {
            get
            {
                return _noOfUsers;
            }
            set
            {
                _noOfUsers = value;
                RaisePropertyChanged("NoOfUsers");
            }
        }

        /// <summary>
        /// Number of companies associated with the licence
        /// </summary>
        public string NoOfCompanies
        {
            get
            {
                return _noOfCompanies;
            }
            set
            {
                _noOfCompanies = value;
                RaisePropertyChanged("NoOfCompanies");
            }
        }

        /// <summary>
        /// Number of employees associated with the licence
        /// </summary>
        public string NoOfEmployees
        {
            get
            {
                return _noOfEmployees;
            }
            set
            {
                _noOfEmployees = value;
                RaisePropertyChanged("NoOfEmployees");
            }
        }

        /// <summary>
        /// Is the "Licence Details" form to be visible (post-validation)
        /// </summary>
        public bool IsFormVisible
        {
            get
            {
                return _isFormVisible;
            }
            set
            {
                _isFormVisible = value;
                RaisePropertyChanged("IsFormVisible");
            }
        }

        /// <summary>
        /// List of active module captions
        /// </summary>
        public List<string> ActiveModuleCaptions
        {
            get
            {
                return _activeModuleCaptions;
            }
            set
            {
                _activeModuleCaptions = value;
                RaisePropertyChanged("ActiveModuleCaptions");
            }
        }

        /// <summary>
        /// List of active other captions
        /// </summary>
        public List<string> ActiveOtherCaptions
        {
            get
            {
                return _activeOtherCaptions;
            }
            set
            {
                _activeOtherCaptions = value;
                RaisePropertyChanged("ActiveOtherCaptions");
            }
        }

        /// <summary>
        /// If grid is being shown, enable this guy to show the grid
        /// The reason being is that when you're scrolling in a scrollviewer, and you pass over the grid
        /// which has a disabled height(pixel) and the one next to it has a disabled weight(percentage), the
        /// cursor makes the scrollviewer jump back to the top without warning, unless we ignore it
        /// </summary>
        public bool IsGridVisible
        {
            get
            {
                return _isGridVisible;
            }
            set
            {
                _isGridVisible = value;
                RaisePropertyChanged("IsGridVisible");
            }
        }

        /// <summary>
        /// If the stuff isn't showing due to it not being active or the service is not communicating then show 
        /// some text to let the user know
        /// </summary>
        public bool IsNotActiveVisible
        {
            get
            {
                return _isNotActiveVisible;
            }
            set
            {
                _isNotActiveVisible = value;
                RaisePropertyChanged("IsNotActiveVisible");
            }
        }

        #region Delegate Backs

        /// <summary>
        /// Form load command back
        /// </summary>
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (this._formLoadCompleteCommand == null)
                {
                    this._formLoadCompleteCommand = new DelegateCommand(this.FormLoadComplete);
                }
                return this._formLoadCompleteCommand;
            }
        }

        #endregion Delegate Backs

        /// <summary>
        /// Wire up progress bar call and form show post validation
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;

            // DisplayProgressBar is handed PageLoad as a delegate, and the form is shown after
            // that call returns.
            DisplayProgressBar("Checking licence details", true, false, (sender, e) => PageLoad());

            IsFormVisible = true;
        }

        /// <summary>
        /// Form load behaviour
        /// </summary>
        private void PageLoad()
        {
            try
            {
                server = DependencyFactory.Resolve<IDataRepository>();
                ActivationModel result = server.GetActivation();
                // A licence counts as active only when an activation is returned with a non-empty
                // activation date. Otherwise the "not active" text replaces the grids.
                if (result != null && !string.IsNullOrEmpty(result.ActivationDate))
                {
                    IsNotActiveVisible = false;
                    IsGridVisible = true;
                    // ActiveModules is read as comma-separated entries, and each entry must hold
                    // "caption|code".
                    List<string> activeModules = result.ActiveModules.Split(',').ToList();
                    // The lists are replaced before they are filled. Because List<T> does not
                    // notify, the captions are added on the UI dispatcher before the values below
                    // are set.
                    ActiveModuleCaptions = new List<string>();
                    ActiveOtherCaptions = new List<string>();
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DoShowGrids(activeModules));
                    CompanyName = result.CompanyName;
                    PostCode = result.PostCode;
                    ActivationDate = result.ActivationDate;
                    LicenceNumber = result.LicenceNumber;
                    VersionNumber = result.VersionNumber;
                    NoOfUsers = result.NoOfUsers;
                    // Company and employee counts at or above 3600 are shown as "Unlimited", for
                    // example "4000" becomes "Unlimited" and "25" stays "25". A value that is not
                    // a number throws, and the exception is caught below.
                    NoOfCompanies = int.Parse(result.NoOfCompanies) >= 3600 ? "Unlimited" : result.NoOfCompanies;
                    NoOfEmployees = int.Parse(result.NoOfEmployees) >= 3600 ? "Unlimited" : result.NoOfEmployees;
                }
                else
                {
                    IsNotActiveVisible = true;
                    IsGridVisible = false;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a parse error, is swallowed, and the fields keep
                // whatever had been set before it.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." + '\n' + "Please try again once the service issue has been resolved.", true));
                    System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.Shutdown(59));
                }
            }
        }

        /// <summary>
        /// Adds captions to list according to the display order of the form grids
        /// Grids need to be shown one by one, this is to form a smooth 'stepped' blocked uniform appearance or else
        /// the grids would show randomly and it would appear pretty sloppy
        /// </summary>
        /// <param name="activeModules">List of activate module codes associated with the licence</param>
        private void DoShowGrids(List<string> activeModules)
        {
            foreach (string module in activeModules)
            {
                // Every entry must contain "|"; an entry without one throws when the code at index
                // 1 is read.
                string[] splitList = module.Split('|');
                // Only codes starting with "M", "B" or "F" are shown; entries with any other code
                // are dropped.
                if (splitList[1].StartsWith("M") || splitList[1].StartsWith("B"))
                {
                    // "M@" and "M_" go to the other captions list and skip the hidden-module
                    // check.
                    if (splitList[1] == "M@" || splitList[1] == "M_")
                    {
                        ActiveOtherCaptions.Add(splitList[0]);
                        continue;
                    }
                    if (!IsHidden(splitList[1]))
                    {
                        ActiveModuleCaptions.Add(splitList[0]);
                    }
                }
                else if (splitList[1].StartsWith("F"))
                {
                    // Codes "FA", "FS" and "FP" all collapse into a single "Multi-Currency"
                    // caption, added at most once. Other "F" codes are listed under other
                    // captions.
                    if (splitList[1] == "FA" || splitList[1] == "FS" || splitList[1] == "FP")
                    {
                        if (!ActiveModuleCaptions.Contains("Multi-Currency"))
                        {
                            ActiveModuleCaptions.Add("Multi-Currency");
                        }
                    }
                    else
                    {
                        ActiveOtherCaptions.Add(splitList[0]);
                    }
                }
            }
            // Both lists are sorted alphabetically, so the order in the licence string does not
            // matter.
            ActiveModuleCaptions.Sort();
            ActiveOtherCaptions.Sort();
        }

        /// <summary>
        /// Is the module set as a 'hidden' module in the licence
        /// </summary>
        /// <param name="code">Code of the module</param>
        /// <returns>Returns true if its a hidden module, returns false if its not a hidden module</returns>
        private bool IsHidden(string code)
        {
            // An exact, case-sensitive match against this fixed set of codes; any other code is
            // shown.
            return new string[] { "M<", "M;", "ME", "M:", "M?", "MY", "M=" }.Contains(code);
        }
    }
}
