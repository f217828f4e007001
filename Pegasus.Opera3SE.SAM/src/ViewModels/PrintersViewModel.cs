/*
 * Builds the printer list for a checkbox grid by merging the printers saved in the data
 * repository, stored as "name|alias" strings, with the printers the repository reports as
 * available. PageLoad sorts the merged list into PrinterViewListOriginal as Allowed, then
 * Available, then Unavailable. It then copies the list into the bound PrinterViewList, so checkbox
 * edits touch only the copies. Revert copies the snapshot back over those edits. Save sends the
 * checked rows back to the repository in the same "name|alias" form and reloads on success.
 * Communication failures show a message and shut the application down.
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
    public class PrintersViewModel : ViewModelBase
    {
        #region Variables/Properties

        ThreadObservableCollection<PrintersModel> _printerViewList = new ThreadObservableCollection<PrintersModel>();
        public ThreadObservableCollection<PrintersModel> PrinterViewList
        {
            get { return _printerViewList; }
            set { _printerViewList = value; RaisePropertyChanged("PrinterViewList"); }
        }

        private bool _isFormVisible;
        public bool IsFormVisible
        {
            get { return _isFormVisible; }
            set { _isFormVisible = value; RaisePropertyChanged("IsFormVisible"); }
        }

        /// <summary>
        /// This is the snapshot of the last load. It is only rebuilt by PageLoad, and Revert
        /// restores the bound list from it.
        /// </summary>
        public List<PrintersModel> PrinterViewListOriginal { get; set; }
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

        private DelegateCommand _saveSelectedPrinterNamesCommand;
        public DelegateCommand SavePrinterNamesCommand
        {
            get
            {
                if (this._saveSelectedPrinterNamesCommand == null)
                    this._saveSelectedPrinterNamesCommand = new DelegateCommand((parameter) => SaveSelectedPrinterNames(parameter));

                return this._saveSelectedPrinterNamesCommand;
            }
        }

        private DelegateCommand _revertCommand;
        public DelegateCommand RevertCommand
        {
            get
            {
                if (this._revertCommand == null)
                    this._revertCommand = new DelegateCommand((parameter) => Revert(parameter));

                return this._revertCommand;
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
            base.DisplayProgressBar("Checking printers", true, false, (sender, e) =>
            {
                PageLoad();
            });
            IsFormVisible = true;
        }

        #endregion
        #region Functions   
        
        private void PageLoad()
        {
            try
            {
                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                List<KeyValuePair<string, string>> savedPrinters = GetSavedPrinters();
                List<string> availablePrinters = GetAvailablePrinters();
                // Saved printers are keyed by name, with the alias as the value. Unavailable names
                // are saved names that are missing from the available list.
                List<string> unavailablePrinters = GetUnavailablePrinters(savedPrinters, availablePrinters);                

                //create the entire list of printers
                PrinterViewListOriginal = new List<PrintersModel>();
                PrinterViewListOriginal.Clear();
                // For example, saved ["A|x", "C"] with available ["A", "B"] gives A as Allowed
                // with alias "x" (order 1), B as Available (order 2) and C as Unavailable (order
                // 3).
                foreach (var availablePrinter in availablePrinters)
                {
                    //if saved printer list contains the available printers then set the selected checkbox to true
                    if (savedPrinters.Any(x => x.Key == availablePrinter))
                    {
                        if (!unavailablePrinters.Contains(availablePrinter))
                        {
                            PrinterViewListOriginal.Add(new PrintersModel()
                            {
                                IsSelected = true,
                                PrinterName = availablePrinter,       
                                State = "Allowed",
                                OrderNumber = 1,
                                PrinterAlias = savedPrinters.Where(x => x.Key == availablePrinter).FirstOrDefault().Value
                            });
                        }
                    }
                    else
                    {
                        PrinterViewListOriginal.Add(new PrintersModel()
                        {
                            IsSelected = false,
                            PrinterName = availablePrinter,
                            State = "Available",
                            OrderNumber = 2
                        });
                    }
                }

                //Any saved printers that are not available on the list
                foreach (var unavailablePrinter in unavailablePrinters)
                {
                    PrinterViewListOriginal.Add(new PrintersModel()
                    {
                        IsSelected = false,
                        IsEnabled = false,
                        PrinterName = unavailablePrinter,
                        State = "Unavailable",
                        OrderNumber = 3
                    });
                }

                //Ordering the list and saving the orginal view list
                PrinterViewListOriginal = PrinterViewListOriginal.OrderBy(x => x.OrderNumber).ToList();
                CopyOriginalToPrinterViewList();
            }
            catch (Exception ex)
            {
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
        /// The result is empty unless both lists have entries. If the repository reports no
        /// available printers, saved printers are not listed as unavailable and the grid comes out
        /// empty.
        /// </summary>
        private List<string> GetUnavailablePrinters(List<KeyValuePair<string,string>> savedPrinters, List<string> availablePrinters)
        {
            List<string> notAvailableList = new List<string>();
            if (availablePrinters.Count > 0 && savedPrinters.Count > 0)
            {
                //if saved printer list is not in the available printer list then it is not available
                foreach (var savedPrinter in savedPrinters)
                {
                    // Names are matched by exact, case-sensitive string comparison, so "HP1" and
                    // "hp1" count as different printers.
                    if (!availablePrinters.Contains(savedPrinter.Key))
                    {
                        notAvailableList.Add(savedPrinter.Key);
                    }
                }
            }
            return notAvailableList;
        }

        private void Revert(object parameter)
        {
            CopyOriginalToPrinterViewList();
        }

        /// <summary>
        /// PrinterViewList is cleared and refilled in place rather than replaced. Each row is a
        /// fresh PrintersModel, so later checkbox changes never reach PrinterViewListOriginal.
        /// </summary>
        private void CopyOriginalToPrinterViewList()
        {
            PrinterViewList.Clear();
            foreach (var item in PrinterViewListOriginal)
            {
                PrinterViewList.Add(new PrintersModel()
                {
                    IsSelected = item.IsSelected,
                    OrderNumber = item.OrderNumber,
                    PrinterName = item.PrinterName,
                    State = item.State,
                    IsEnabled = item.IsEnabled,
                    PrinterAlias = item.PrinterAlias
                });
            }
        }

        /// <summary>
        /// Only checked rows are saved. A row with no alias produces "name|", which
        /// GetSavedPrinters reads back as an empty alias.
        /// </summary>
        private void SaveSelectedPrinterNames(object parameter)
        {
            List<string> printersToSave = new List<string>();
            //Getting the selected printer names
            foreach (var printer in PrinterViewList)
            {
                if (printer.IsSelected)
                {
                    printersToSave.Add(printer.PrinterName + "|" + printer.PrinterAlias);
                }
            }

            // If nothing is checked, no save call is made and no message appears, so this command
            // cannot save an empty printer list.
            if (printersToSave.Count > 0)
            {
                base.DisplayProgressBar("Saving printers.", true, false, (sender, e) =>
                {
                    DoSave(printersToSave);
                });
            }
        }

        /// <summary>
        /// On success the page is reloaded, so the snapshot and the grid reflect what the
        /// repository now holds.
        /// </summary>
        private void DoSave(List<string> printersToSave)
        {
            try
            {

                if (DependencyFactory.Resolve<IDataRepository>().SavePrinters(printersToSave) == true)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Printers saved.", false);
                    });
                    PageLoad();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Printers not saved.", true);
                    });
                }
            }
            catch (Exception ex)
            {
                // The two communication messages end the application with exit code 59. Any other
                // exception only reports that the printers were not saved.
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
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Printers not saved.", true);
                    });
                }
            }   
        }

        /// <summary>
        /// Reads each saved "name|alias" string back into a name/alias pair.
        /// </summary>
        private List<KeyValuePair<string, string>> GetSavedPrinters()
        {
            List<string> savedPrinterList = new List<string>();
            List<KeyValuePair<string, string>> returnList = new List<KeyValuePair<string, string>>();
            savedPrinterList = DependencyFactory.Resolve<IDataRepository>().GetSavedPrinters();

            if (savedPrinterList.Count > 0)
            {
                foreach (string printerSettings in savedPrinterList)
                {
                    string printerName = string.Empty;
                    string printerAlias = string.Empty;

                    // Only the first two parts of the split are used. For example, "A|x|y" gives
                    // name "A" and alias "x", while "A" with no separator gives name "A" and an
                    // empty alias.
                    if (printerSettings.Contains("|"))
                    {
                        string[] printer = printerSettings.Split('|');
                        printerName = printer[0];
                        printerAlias = printer[1];

                        returnList.Add(new KeyValuePair<string, string>(printerName, printerAlias));
                    }
                    else
                    {
                        returnList.Add(new KeyValuePair<string, string>(printerSettings, string.Empty));
                    }
                }
            }
            return returnList;
        }

        private List<string> GetAvailablePrinters()
        {
            List<string> availablePrinters = new List<string>();
            availablePrinters = DependencyFactory.Resolve<IDataRepository>().GetAvailablePrinters();
            return availablePrinters;
        }

        #endregion
    }
}
