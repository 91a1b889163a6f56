/*
 * Switches to the selected inventory by storing its id in PreparedCurrentInventoryPersistentId and
 * then resetting the application.
 */
using System.Windows;

namespace GalreLia.UILayer.Commands {
    using GalreLia.DataAccessLayer.MSAccess;
    using GalreLia.DataAccessLayer.XML;
    using GalreLia.GameAccessLayer.PackageFileReader;
    using GalreLia.ModelLayer;
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Inventory;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.ModelLayer.Sims3Store;
    using GalreLia.Utilities;

    public class SelectInventoryCmd {
        public SelectInventoryCmd() {
        }

        public void execute(object selectedItem) {
            // The save check runs before the selection is examined, so it happens even when the
            // selection turns out to be ignored.
            var cont = CommonUICommands.CheckForDirtyAndSave();
            if(!cont) {
                return;
            }
            Inventory invSource = selectedItem as Inventory;
            if(invSource == null) {
                return;
            }
            // Selecting the inventory that is already prepared or already current returns without
            // a reset.
            if(invSource.PersistentId == ObjectPool.Instance().Store.PreparedCurrentInventoryPersistentId) {
                return;
            }
            if(invSource.PersistentId == ObjectPool.Instance().Store.CurrentInventory.PersistentId) {
                return;
            }
            ObjectPool.Instance().Store.PreparedCurrentInventoryPersistentId = invSource.PersistentId;
            CommonUICommands.ResetApplication();
        }
    }
}
