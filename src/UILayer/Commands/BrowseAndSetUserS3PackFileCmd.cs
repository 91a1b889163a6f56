/*
 * Lets the user pick a Sims3Pack file and stores it on an article as the user-chosen file. The
 * dialog opens in the last-used download folder from Settings, and that setting is only read here.
 * The chosen path is passed through FileUtils.StripPath before being stored. Cancelling leaves the
 * article unchanged.
 */
using System.Windows;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;
using GalreLia.Properties;

namespace GalreLia.UILayer.Commands
{
    public class BrowseAndSetUserS3PackFileCmd
    {
        private Window _window;

        public BrowseAndSetUserS3PackFileCmd(Window parent)
        {
            _window = parent;
        }

        public void execute(Article art)
        {
            ChooseFileCmd fileChooser = new ChooseFileCmd(_window);
            string currentDir;

            currentDir = Settings.Default.LastSims3DownloadFolder;
            // The same extension text serves as both the filter pattern and its label.
            fileChooser.FilterExtensions = FileUtils.GetSims3PackExtension();
            fileChooser.FilterLabel = FileUtils.GetSims3PackExtension();
            string newFile = fileChooser.execute(currentDir);
            if (fileChooser.OK)
            {
                newFile = FileUtils.StripPath(newFile);
                art.SetSims3PackFilenameUser(newFile);
            }
        }
    }
}
