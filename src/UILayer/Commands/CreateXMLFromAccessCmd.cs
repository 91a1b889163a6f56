/*
 * Converts the Access database to an XML file in a fixed, interactive sequence. The connection is
 * tested first, then the user must confirm, then the migration runs. If it succeeds, the result is
 * reported and Explorer is opened on the folder of the result file. A connection error, a cancel
 * or a failed migration each shows its message, where there is one, and returns before anything
 * after it runs. The dialogs use the window given to the constructor only as stored state;
 * MessageBox.Show is called without an owner.
 */
using System.Diagnostics;
using System.Windows;
using GalreLia.DataAccessLayer.Commands;
using GalreLia.DataAccessLayer.MSAccess;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Commands
{
    public class CreateXMLFromAccessCmd
    {
        private Window _window;

        public CreateXMLFromAccessCmd(Window parent)
        {
            _window = parent;
        }

        public void execute()
        {
            string resultTest = MSAccessDB.TestConnection();
            // TestConnection reports problems as text, so any non-empty string means the database
            // cannot be used.
            if (resultTest.Length > 0)
            {
                MessageBox.Show(resultTest, 
                                TranslationManager.Translate("CXMLNoDBErrorTitle"), 
                                MessageBoxButton.OK, 
                                MessageBoxImage.Error);
                return;
            }

            MessageBoxResult mret = MessageBox.Show(TranslationManager.Translate("CXMLConfirmText"),
                                                    TranslationManager.Translate("CXMLConfirmTitle"),
                                                    MessageBoxButton.OKCancel,
                                                    MessageBoxImage.Question);
            // Closing the dialog counts as not OK, so only an explicit OK starts the migration.
            if (mret != MessageBoxResult.OK)
                return;

            MigrateAccessToXMLCmd cmd = new MigrateAccessToXMLCmd();
            bool result = cmd.execute();
            if (!result)
            {
                // cmd.Error carries the reason for the failure; ResultFile is used only on the
                // success path.
                MessageBox.Show(cmd.Error,
                                TranslationManager.Translate("CXMLErrorTitle"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                return;
            }
            else
            {
                MessageBox.Show(string.Format(TranslationManager.Translate("CXMLAllOk"), cmd.ResultFile),
                                TranslationManager.Translate("CXMLAllOkTitle"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }

            // Explorer opens on the folder of the result file.
            ProcessStartInfo start = new ProcessStartInfo();

            // Quoting keeps a folder path that contains spaces as a single Explorer argument.
            start.Arguments = "\"" + FileUtils.GetPath(cmd.ResultFile) + "\"";

            start.FileName = "explorer.exe";
            Process.Start(start);
        }
    }
}
