/*
 * Opens the item search window as a modal dialog owned by the window given at construction;
 * execute returns once the dialog closes.
 */
using System.Windows;
using GalreLia.UILayer;

namespace GalreLia.UILayer.Commands
{
    public class SearchDownloadsCmd
    {
        private Window _owner;

        public SearchDownloadsCmd( Window owner )
        {
            _owner = owner;
        }

        public void execute()
        {
            SearchSimsItemsWindow dialog = new SearchSimsItemsWindow();
            dialog.Owner = _owner;
            dialog.ShowDialog();            
        }
    }
}
