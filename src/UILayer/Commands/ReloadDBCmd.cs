/*
 * Resets the application after CheckForDirtyAndSave, and does nothing when that check returns
 * false. Unlike closing or selecting an inventory, it changes no inventory state first.
 */
using System.Windows;

namespace GalreLia.UILayer.Commands {
    using GalreLia.DataAccessLayer.MSAccess;
    using GalreLia.DataAccessLayer.XML;
    using GalreLia.GameAccessLayer;
    using GalreLia.GameAccessLayer.PackageFileReader;
    using GalreLia.ModelLayer;
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Inventory;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.Utilities;

    public class ReloadDBCmd {
        public ReloadDBCmd() {
        }

        public void execute() {
            var cont = CommonUICommands.CheckForDirtyAndSave();
            if( !cont ) {
                return;
            }
            CommonUICommands.ResetApplication();
        }
    }
}
