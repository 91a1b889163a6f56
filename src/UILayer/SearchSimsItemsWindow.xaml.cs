/*
 * Window that drives a search for owned items. The search command is the data context, so bound
 * controls edit its download and backup paths directly, and the buttons start, stop or inspect
 * that same command. The paths are loaded from user settings when the window opens and written
 * back just before each search starts.
 */
using System.Windows;
using System.Windows.Controls;

using GalreLia.ModelLayer.Commands;
using GalreLia.Properties;
using GalreLia.UILayer.Commands;

namespace GalreLia.UILayer
{
    /// <summary>
    /// Interaktionslogik für SearchSimsItemsWindow.xaml
    /// </summary>
    public partial class SearchSimsItemsWindow : Window
    {
        private SearchSims3ForOwnedItemsCmd _cmd;

        public SearchSimsItemsWindow()
        {
            InitializeComponent();

            _cmd = new SearchSims3ForOwnedItemsCmd();
            _cmd.DownloadPath = Settings.Default.LastSims3DownloadFolder;
            _cmd.BackupPath = Settings.Default.LastSims3BackupFolder;

            this.DataContext = _cmd;
        }

        private void btSearch_Click(object sender, RoutedEventArgs e)
        {
            // The settings are saved before execute, so the chosen folders persist whatever the
            // search does afterwards.
            Settings.Default.LastSims3DownloadFolder = _cmd.DownloadPath;
            Settings.Default.LastSims3BackupFolder = _cmd.BackupPath;
            Settings.Default.Save();

            _cmd.execute();
        }

        private void btClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btBrowseDownload_Click(object sender, RoutedEventArgs e)
        {
            ChooseFolderCmd cmd = new ChooseFolderCmd(this);
            // The current path goes to the folder chooser, and whatever it returns becomes the new
            // download path.
            _cmd.DownloadPath = cmd.execute(_cmd.DownloadPath);
        }

        private void btBrowseBackup_Click(object sender, RoutedEventArgs e)
        {
            ChooseFolderCmd cmd = new ChooseFolderCmd(this);
            _cmd.BackupPath = cmd.execute(_cmd.BackupPath);
        }

        private void btDisplayLog_Click(object sender, RoutedEventArgs e)
        {
            SaveAndOpenSearchDownloadsLogCmd cmd = new SaveAndOpenSearchDownloadsLogCmd();
            // Hands the command's FilesNotFoundInIndex to a separate command that saves and opens
            // it as a log.
            cmd.execute(_cmd.FilesNotFoundInIndex);
        }

        private void btAbort_Click(object sender, RoutedEventArgs e)
        {
            // This only requests a stop and leaves the window open.
            _cmd.RequestStop();
        }
    }
}
