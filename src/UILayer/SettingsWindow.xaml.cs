/*
 * Edits the application's stored paths, item language, default inventory and UI language. The
 * constructor fills the lists from the object pool's store and the translation manager, then loads
 * the saved values into the controls. _SaveSettings copies the control values back and persists
 * them. Test saves and then runs the installation check. Close saves only after the dirty check
 * succeeds, while Cancel closes without saving. A UI language selection is applied as soon as it
 * is picked.
 */
using System.Windows;
using System;
using System.Globalization;
using GalreLia.Utilities;

namespace GalreLia.UILayer
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
           
            // Item sources are assigned before the saved selections below, so the selections have
            // items to match. A saved value that is not in its list leaves nothing selected.
            lvLanguage.ItemsSource = ModelLayer.ObjectPool.Instance().Store.Languages;
            cbInventories.ItemsSource = ModelLayer.ObjectPool.Instance().Store.Inventories;
            lvUILanguage.ItemsSource = TranslationManager.Instance.LanguagesList;
            lvUILanguage.SelectedItem = TranslationManager.Instance.CurrentLanguage;
            lvLanguage.SelectedValue = Properties.Settings.Default.ELLATORItemLanguage;
            tbAccessDB.Text = Properties.Settings.Default.ELLATORStoreData;
            tbImageBase.Text = Properties.Settings.Default.ELLATORImagesBaseDir;
            tbBasePath.Text = Properties.Settings.Default.ELLATORStoreBaseDir;
            cbInventories.SelectedValue = Properties.Settings.Default.ELLATORDefaultInventoryName;
        }
     
        /// <summary>
        /// True only after a successful Close; Cancel sets false, and the initial value is also
        /// false.
        /// </summary>
        public bool OK { get; private set; }

        private void btTest_Click(object sender, RoutedEventArgs e)
        {
            // Settings are saved before testing, so the entered values stay persisted even when
            // the test fails.
            _SaveSettings();
            String msg = Installation.TestAll();
            // An empty message means every check passed. Otherwise the message is inserted into
            // the translated error text through String.Format.
            if (msg.Length == 0)
            {
                MessageBox.Show(this, TranslationManager.Translate("SETWINTestSuccess"), TranslationManager.Translate("SETWINTestSuccessTitel"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            } else
            {
                MessageBox.Show(this, String.Format(TranslationManager.Translate("SETWINTestError"),msg), TranslationManager.Translate("SETWINTestErrorTitle"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btClose_Click(object sender, RoutedEventArgs e)
        {
            // If the dirty check returns false, the window stays open and nothing is saved.
            bool ok = UILayer.Commands.CommonUICommands.CheckForDirtyAndSave();

            if (ok)
            {
                _SaveSettings();
                OK = true;
                Close();
            }
        }

        void _SaveSettings()
        {
            // The "as String" casts yield null when nothing is selected, and that null is stored.
            Properties.Settings.Default.ELLATORItemLanguage = lvLanguage.SelectedValue as String;
            Properties.Settings.Default.ELLATORDefaultInventoryName = cbInventories.SelectedValue as String;
            Properties.Settings.Default.ELLATORStoreData = tbAccessDB.Text;
            Properties.Settings.Default.ELLATORImagesBaseDir = tbImageBase.Text;
            Properties.Settings.Default.ELLATORStoreBaseDir = tbBasePath.Text;
            // A selected culture is stored by its three-letter ISO name, for example "deu" for
            // German; no selection stores an empty string.
            CultureInfo ul = lvUILanguage.SelectedItem as CultureInfo;
            if (ul != null)
            {
                Properties.Settings.Default.S3SUILanguage = ul.ThreeLetterISOLanguageName;
            } else
            {
                Properties.Settings.Default.S3SUILanguage = "";
            }
            // Save writes the Default settings to storage; the assignments above only change them
            // in memory.
            Properties.Settings.Default.Save();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is written to the settings, but a UI language picked in the list has already
            // been applied.
            OK = false;
            Close();
        }

        private void lvUILanguage_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Applies the selection immediately; a missing selection passes null.
            TranslationManager.Instance.CurrentLanguage = lvUILanguage.SelectedItem as CultureInfo;
        }

        private void btBrowseBasePath_Click(object sender, RoutedEventArgs e)
        {
            Commands.ChooseFolderCmd cc = new Commands.ChooseFolderCmd(this);
            // The field becomes whatever the chooser returns, starting from the current text.
            tbBasePath.Text = cc.execute(tbBasePath.Text);
        }

        private void btBrowseAccessDB_Click(object sender, RoutedEventArgs e)
        {
            Commands.ChooseFileCmd cc = new Commands.ChooseFileCmd(this);
            // The same extension string is used as the filter label and as the filter extensions.
            cc.FilterLabel = FileUtils.GetStoreDataExtensions();
            cc.FilterExtensions = FileUtils.GetStoreDataExtensions();
            tbAccessDB.Text = cc.execute(tbAccessDB.Text);
        }

        private void btBrowseImages_Click(object sender, RoutedEventArgs e)
        {
            Commands.ChooseFolderCmd cc = new Commands.ChooseFolderCmd(this);
            tbImageBase.Text = cc.execute(tbImageBase.Text);
        }
    }
}
