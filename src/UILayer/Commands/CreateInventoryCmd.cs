using System.Linq;
using System.Windows;
using GalreLia.ModelLayer.Commands;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Commands
{
    public class CreateInventoryCmd
    {
        Window _owner;
        public CreateInventoryCmd(Window owner)
        {
            _owner = owner;
        }

        public void execute(bool asSaveAsFromCurrent)
        {

            // Unsaved changes must be settled first, because the application is reset at the end.
            bool ok = CommonUICommands.CheckForDirtyAndSave();
            if (!ok)
            {
                return;
            }

            //First ask for a new file to do this for
            ChooseFileForSaveCmd cmd = new ChooseFileForSaveCmd(_owner);
            cmd.DefaultExtension = FileUtils.GetInventoryExtension();
            cmd.Title = TranslationManager.Translate("CINVCMDSaveDlgTitle");
            cmd.FilterExtensions = FileUtils.GetFileDialogInventoryFilterString();
            string filePath = cmd.execute("");
            // Cancelling the file dialog leaves everything unchanged.
            if (cmd.OK == false)
            {
                return;
            }

            Inventory inv = null;
            if (asSaveAsFromCurrent)
            {
                Inventory old = ObjectPool.Instance().Store.CurrentInventory;
                
                inv = new Inventory(old);

                inv.FileName = filePath;
                // An empty table name and database make Inventory pick its defaults. A copy stays
                // in the same database as the one it was copied from.
                inv.TableName = ""; //force Inventory to create default tablename.
                inv.Database = ""; //Will be the same database as the current inventory, since mew inventory derives from old inventory
            }
            else
            {
                inv = new Inventory(FileUtils.StripInventoryPathAndExtension(filePath));
                inv.FileName = filePath;
                inv.TableName = ""; //force Inventory to create default tablename.
                inv.Database = ""; //force Inventory to the standard location

                //A new invenory 
                inv.AutomaticLoad = false;

            }

            //Then ask for its name
            EditInventarCmd editCmd = new EditInventarCmd(_owner);
            bool isOk = editCmd.execute(true, inv);
            if (!isOk)
            {
                return;
            }

            // Add this file
            ObjectPool.Instance().Store.Inventories.Add(inv);

            GalreLia.ModelLayer.Commands.SaveAllCmd saveCmd = new GalreLia.ModelLayer.Commands.SaveAllCmd();
            isOk = saveCmd.execute();
            if (!isOk)
            {
                // If saving fails, the application is not reset, so the user keeps the current
                // state. The new inventory stays in the list, however.
                return; //--> Don't reset!
            }

            // Make this file the current file
            ObjectPool.Instance().Store.PreparedCurrentInventoryPersistentId = inv.PersistentId;

            //Finally, reset to use the new info... (Open a new potentially different db, refresh UI contents...)
            CommonUICommands.ResetApplication();
       }
    }
}
