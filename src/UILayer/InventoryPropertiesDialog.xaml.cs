/*
 * A window that edits an Inventory through data binding and tells its caller whether it was closed
 * with the close button or the cancel button. Assigning Inventory also makes it the DataContext.
 * ShowCancel shows or collapses the cancel button, and the caller reads OK after the window
 * closes.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Inventory;

namespace GalreLia.UILayer
{
    /// <summary>
    /// Interaction logic for InventoryPropertiesDialog.xaml
    /// </summary>
    public partial class InventoryPropertiesDialog : Window
    {
        #region Attributes

        private Inventory _inventory = null;

        #endregion

        #region Constructor
        public InventoryPropertiesDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        public Inventory Inventory
        {
            get { return _inventory; }
            set
            {
                _inventory = value;
                this.DataContext = _inventory;
            }
        }

        /// <summary>
        /// Reports true only when the cancel button is Visible. Setting false collapses the button,
        /// so it also frees its layout space.
        /// </summary>
        public bool ShowCancel
        {
            get
            {
                return btCancel.Visibility == Visibility.Visible;
            }
            set
            {
                btCancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool OK
        {
            get;
            set;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// OK is set before Close, so a caller reading it after ShowDialog returns sees true here
        /// and false after cancel.
        /// </summary>
        private void btClose_Click(object sender, RoutedEventArgs e)
        {
            OK = true;
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            OK = false;
            Close();
        }

        #endregion
    }
}
