/*
 * Settings control for installing store data from a source database file. The browse button fills
 * the path text box from a file dialog that starts at the current text. PerformInstallation, which
 * is public so the hosting window can call it, hands that text unchanged to InstallStoreDataCmd.
 * Nothing here checks that the path exists.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.UILayer.Commands;
using GalreLia.Utilities;

namespace GalreLia.UILayer.SettingsViewers
{
    /// <summary>
    /// Interaction logic for StoreDataInstaller.xaml
    /// </summary>
    public partial class StoreDataInstaller : UserControl
    {
        private Window _parent;

        public StoreDataInstaller(Window parent)
        {
            _parent = parent;
            InitializeComponent();
        }

        private void btBrowseSourceDB_Click(object sender, RoutedEventArgs e)
        {
            ChooseFileCmd fileChooser = new ChooseFileCmd(_parent);
            // Offers an extra catch-all filter next to the store-data extensions.
            fileChooser.AddsAnyFilter = true;
            fileChooser.FilterExtensions = FileUtils.GetStoreDataExtensions();
            string newPath = fileChooser.execute(tbSourceDB.Text);
            // Cancelling keeps the path that was there before.
            if (fileChooser.OK)
            {
                tbSourceDB.Text = newPath;
            }
        }

        public void PerformInstallation()
        {
            InstallStoreDataCmd cmd = new InstallStoreDataCmd();
            cmd.execute(tbSourceDB.Text);
        }
    }
}
