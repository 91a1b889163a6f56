/*
 * Lets the user pick a folder through a modal folder browser that opens at startPath. It returns
 * the new folder only when the dialog ends with OK and the path exists; otherwise startPath comes
 * back unchanged.
 */
using System.Windows;
using System.Windows.Forms;
using System.IO;

namespace GalreLia.UILayer.Commands
{
    public class ChooseFolderCmd
    {
        private Window _owner;

        public ChooseFolderCmd(Window owner)
        {
            _owner = owner;
        }

        public string execute( string startPath )
        {
            string newPath = startPath;
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.SelectedPath = startPath;

            DialogResult result = browser.ShowDialog();
            
            if( result == DialogResult.OK )
            {
                if( Directory.Exists( browser.SelectedPath ) )
                {
                    newPath = browser.SelectedPath;
                }
            }
            return newPath;
        }
    }
}
