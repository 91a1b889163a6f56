/*
 * Opens the inventory properties dialog modally, owned by the given window, for the passed
 * inventory, or for the store's current inventory when none is given. After the dialog closes, it
 * returns the dialog's OK flag.
 */
using GalreLia.ModelLayer;

namespace GalreLia.UILayer.Commands
{
    public class EditInventarCmd
    {
        private System.Windows.Window _owner;

        public EditInventarCmd(System.Windows.Window owner)
        {
            _owner = owner;
        }

        public bool execute( bool showCancel, GalreLia.ModelLayer.Inventory.Inventory inventory = null )
        {
            if( inventory == null )
            {
                inventory = ObjectPool.Instance().Store.CurrentInventory;
            }
            InventoryPropertiesDialog frmInventoryProperties = new InventoryPropertiesDialog();
            frmInventoryProperties.Owner = _owner;
            frmInventoryProperties.ShowCancel = showCancel;
            frmInventoryProperties.Inventory = inventory;
            frmInventoryProperties.ShowDialog();
            return frmInventoryProperties.OK;
        }
    }
}
