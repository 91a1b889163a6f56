/*
 * Closes the current inventory. After pending changes are checked and saved, the inventory is
 * removed from the MS Access database when it has a table source, or from the XML store otherwise,
 * and then the application is reset.
 */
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

    public class CloseInventoryCmd {
        public CloseInventoryCmd() {
        }

        public void execute() {
            var cont = CommonUICommands.CheckForDirtyAndSave();
            // A false result from the save check stops the command before anything is removed.
            if(!cont) {
                return;
            }
            Inventory inventory = ObjectPool.Instance().Store.CurrentInventory;
            if(inventory.HasTableSource) {
                MSAccessDB access = new MSAccessDB();
                access.RemoveInventory(inventory.PersistentId);
            }else {
                XMLFacade access = new XMLFacade();
                access.RemoveInventory(inventory.PersistentId);
            }
            CommonUICommands.ResetApplication();
        }
    }
}
