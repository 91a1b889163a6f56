/*
 * Code-behind for a window that runs CheckSims3PackFilesCommand on a download folder with a
 * destination file, and the command serves as DataContext for bindings. The last folder and file
 * paths are restored from settings at start and saved before each search.
 */
using System.Windows;
using GalreLia.ModelLayer.Commands;
using GalreLia.UILayer.Commands;
using GalreLia.Properties;

namespace GalreLia.UILayer
{
	public partial class CheckSims3PacksWindow
	{
		private CheckSims3PackFilesCommand _cmd;

        public CheckSims3PacksWindow()
        {
			InitializeComponent();
			_cmd = new CheckSims3PackFilesCommand();
			_cmd.DownloadPath = Settings.Default.LastSims3DownloadFolder;
			_cmd.DestinationFile = Settings.Default.LastReportFile;
			DataContext = _cmd;
        }

		private void btBrowseDownload_Click(object sender, RoutedEventArgs e)
		{
			ChooseFolderCmd cfcmd = new ChooseFolderCmd(this);
			_cmd.DownloadPath = cfcmd.execute(_cmd.DownloadPath);
		}

		private void btBrowseDestination_Click(object sender, RoutedEventArgs e)
		{
			ChooseFileForSaveCmd cfcmd = new ChooseFileForSaveCmd(this);
			cfcmd.DefaultExtension = "*.txt";
			cfcmd.FilterExtensions = ".txt";
			_cmd.DestinationFile = cfcmd.execute(_cmd.DestinationFile);
		}

		private void btSearch_Click(object sender, RoutedEventArgs e)
		{
			// The paths are saved before execute, so they are kept even if the search is aborted.
			Settings.Default.LastSims3DownloadFolder = _cmd.DownloadPath;
			Settings.Default.LastReportFile = _cmd.DestinationFile;
			Settings.Default.Save();
			_cmd.execute();
		}

		private void btAbort_Click(object sender, RoutedEventArgs e)
		{
			_cmd.RequestStop();
		}

		private void btClose_Click(object sender, RoutedEventArgs e)
		{
			// A running check is asked to stop before the window closes.
			if (_cmd.IsWorking)
			{
				_cmd.RequestStop();
			}
			Close();
		}
	}
}
