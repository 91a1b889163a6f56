/*
 * The main shell: it binds the window to the shared Store, hosts whichever viewer the ViewManager
 * activates, and sends toolbar and menu actions to navigation calls, command objects or modal
 * windows. The constructor subscribes to viewer activation before it navigates to the home view,
 * so the first view reaches brdChildArea. The Access-to-XML menu item follows whether the Access
 * database is installed, and it is checked again after a database reload. On closing, unsaved
 * changes are handled first, and the application shuts down only if that succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Sims3Store;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer.Articles;
using GalreLia.UILayer.Commands;
using GalreLia.UILayer.DataViewers;
using GalreLia.ModelLayer.Inventory;
using GalreLia.Utilities;
using GalreLia.UILayer.Components;
using GalreLia.ModelLayer.Commands;
using GalreLia.Properties;


namespace GalreLia.UILayer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructor

        public MainWindow()
        {
            // Subscribed before any navigation, because NavigateToHomeView below activates a
            // viewer, and this handler is what puts it into brdChildArea.
            ViewManager.Instance().ActivateViewer += new ViewManager.ActivateViewerHandler(ActivateViewer);
            InitializeComponent();
            Store store = ObjectPool.Instance().Store;

            this.DataContext = store;
            tbTools.DataContext = ViewManagerInstance.Get;

            // The combo lists the store's inventories and also uses the store as its DataContext,
            // so XAML bindings on it resolve against the store.
            cbSelectCurrentInventory.ItemsSource = store.Inventories;
            cbSelectCurrentInventory.DataContext = store;
            miDisplayDiscontinuedInNotOwnedList.IsChecked = Settings.Default.ShowDiscontinuedItemsInNotOwnedList;

            ViewManagerInstance.Get.NavigateToHomeView();

            _UpdateAccess2XMLVisibility();
        }

        /// <summary>
        /// Shows miAccess2XML only while Installation.IsAccessDBInstalled returns true; otherwise
        /// it is collapsed.
        /// </summary>
        private void _UpdateAccess2XMLVisibility()
        {
            if (Installation.IsAccessDBInstalled())
            {
                miAccess2XML.Visibility = Visibility.Visible;     
            }
            else
            {
                miAccess2XML.Visibility = Visibility.Collapsed;     
            }
        }
        #endregion


        #region Event Handling
        /// <summary>
        /// A null control is ignored, so the view already shown stays in place.
        /// </summary>
        private void ActivateViewer(UserControl control)
        {
            if (control != null)
            {
                brdChildArea.Child = control;
            }
        }

        private void btNavigatePrev_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigatePrev();
        }

        private void btNavigateNext_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigateNext();
        }

        private void tbHome_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigateToHomeView();
        }

        private void tbDisplaySets_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigateToViewFor(ObjectPool.Instance().Store.Sets);
        }

        private void tbDisplayCompilations_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigateToViewFor(ObjectPool.Instance().Store.Compilations);
        }

        private void tbSearchItems_Click(object sender, RoutedEventArgs e)
        {
            ViewManagerInstance.Get.NavigateToSearchItemView();
        }

        private void tbDisplayItems_Click(object sender, RoutedEventArgs e)
        {
            // A typed null opens the ontology viewer, where the user picks a classification.
            ViewManagerInstance.Get.NavigateToViewFor((OntologyItem)null);
        }

        private void miFaultyImages_Click(object sender, RoutedEventArgs e)
        {
            FaultyImageFileWindow wnd = new FaultyImageFileWindow();
            wnd.Owner = this;
            wnd.ShowDialog();
        }

        private void miSearchDownloads_Click(object sender, RoutedEventArgs e)
        {
            SearchDownloadsCmd cmd = new SearchDownloadsCmd(this);
            cmd.execute();    
        }

        private void miAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow wnd = new AboutWindow();
            wnd.Owner = this;
            wnd.ShowDialog();
        }

        private void tbSettings_Click(object sender, RoutedEventArgs e)
        {
            EditSettingsCmd cmd = new EditSettingsCmd(this);
            cmd.execute();    
        }

        private void miOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenInventoryCmd cmd = new OpenInventoryCmd(this);
            cmd.execute();
        }

        private void miClose_Click(object sender, RoutedEventArgs e)
        {
            CloseInventoryCmd cmd = new CloseInventoryCmd();
            cmd.execute();    
        }

        /// <summary>
        /// Passes the selected item, which may be null, to SelectInventoryCmd on every selection
        /// change.
        /// </summary>
        private void cbSelectCurrentInventory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectInventoryCmd cmd = new SelectInventoryCmd();
            cmd.execute(cbSelectCurrentInventory.SelectedItem);
        }

        /// <summary>
        /// When SaveAllCmd.execute returns false, a translated error box is shown; on success
        /// nothing is shown.
        /// </summary>
        private void miSave_Click(object sender, RoutedEventArgs e)
        {
            SaveAllCmd cmd = new SaveAllCmd();
            bool ok = cmd.execute();
            if (!ok)
            {
                MessageBox.Show(TranslationManager.Translate("MWSaveErrorMsg"),
                            TranslationManager.Translate("MWSaveErrorMsgTitle"),
                            MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copy-as and New share CreateInventoryCmd; the boolean passed to execute is the only
        /// difference (true here, false in miNew_Click).
        /// </summary>
        private void miCopyAs_Click(object sender, RoutedEventArgs e)
        {
            CreateInventoryCmd cmd = new CreateInventoryCmd(this);
            cmd.execute(true);
        }

        private void miNew_Click(object sender, RoutedEventArgs e)
        {
            CreateInventoryCmd cmd = new CreateInventoryCmd(this);
            cmd.execute(false);
        }

        private void miProperties_Click(object sender, RoutedEventArgs e)
        {
            EditInventarCmd cmd = new EditInventarCmd(this);
            cmd.execute(false, null);
        }

        /// <summary>
        /// If CheckForDirtyAndSave returns false, closing is cancelled and the window stays open.
        /// Otherwise Application.Current.Shutdown ends the whole application, not just this window.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool ok = CommonUICommands.CheckForDirtyAndSave();
            if (!ok)
            {
                e.Cancel = true;
                return;
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// After the reload, the Access-to-XML menu visibility is checked again.
        /// </summary>
        private void miRereadDB_Click(object sender, RoutedEventArgs e)
        {
            ReloadDBCmd cmd = new ReloadDBCmd();
            cmd.execute();
            _UpdateAccess2XMLVisibility();
        }

        private void miInstallData_Click(object sender, RoutedEventArgs e)
        {
            InstallImagesWindow wnd = new InstallImagesWindow();
            wnd.Owner = this;
            wnd.ShowDialog();
        }

        private void miAccess2XML_Click(object sender, RoutedEventArgs e)
        {
            CreateXMLFromAccessCmd cmd = new CreateXMLFromAccessCmd(this);
            cmd.execute();
        }


        /// <summary>
        /// Always allows the SaveAll command.
        /// </summary>
        private void SaveAll_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SaveAll_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Reuses the menu handler; passing null event args is harmless because miSave_Click
            // never reads its arguments.
            this.miSave_Click(this, null);
        }

        private void miMissingSims3Pack_Click(object sender, RoutedEventArgs e)
        {
            CheckSims3PacksWindow wnd = new CheckSims3PacksWindow();
            wnd.Owner = this;
            wnd.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Stores the choice, saves the settings right away, and then recomputes store statistics
        /// so the not-owned figures reflect it.
        /// </summary>
        private void miDisplayDiscontinuedInNotOwnedList_Checked(object sender, RoutedEventArgs e)
        {
            Settings.Default.ShowDiscontinuedItemsInNotOwnedList = true;
            Settings.Default.Save();
            ObjectPool.Instance().StoreStatistics.UpdateStatistics();
        }

        /// <summary>
        /// Same as the Checked handler, but stores false.
        /// </summary>
        private void miDisplayDiscontinuedInNotOwnedList_Unchecked(object sender, RoutedEventArgs e)
        {
            Settings.Default.ShowDiscontinuedItemsInNotOwnedList = false;
            Settings.Default.Save();
            ObjectPool.Instance().StoreStatistics.UpdateStatistics();
        }
    }
}
