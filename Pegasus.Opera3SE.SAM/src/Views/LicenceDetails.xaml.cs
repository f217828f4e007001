/*
 * Code-behind for a licence details view whose constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for LicenceDetails.xaml
    /// </summary>
    public partial class LicenceDetails : UserControl
    {
        public LicenceDetails()
        {
            InitializeComponent();
        }
    }
}
