/*
 * Opens an inventory file chosen by the user and makes it the current one. Pending unsaved changes
 * are handled first, then a file dialog rooted at the base path is shown. The chosen file is
 * installed through XMLFacade, and its new persistent id is stored in the shared object pool
 * before the application is reset. Each step that fails or is cancelled ends the command without
 * changes.
 */
using System.Windows;
using Microsoft.Win32;
using GalreLia.ModelLayer;
using GalreLia.DataAccessLayer.XML;
using GalreLia.Utilities;
using GalreLia.UILayer.DataViewers;

namespace GalreLia.UILayer.Commands
{
    public class OpenInventoryCmd
    {
    	private Window _owner;

    	public OpenInventoryCmd (Window owner) {
    		_owner = owner;
    	}

        public void execute () {
            // Returns false when the dirty-data check does not complete, and the command then
            // stops before any dialog is shown.
            bool dirtySaved = CommonUICommands.CheckForDirtyAndSave();
			if (!dirtySaved)
				return;
        	
			OpenFileDialog openDialog = new OpenFileDialog ();
			openDialog.CheckFileExists = true;
            openDialog.CustomPlaces.Add (new FileDialogCustomPlace(FileUtils.GetBasePath()));
            openDialog.DefaultExt = FileUtils.GetInventoryExtension();
            openDialog.InitialDirectory = FileUtils.GetBasePath();
			openDialog.Multiselect = false;
			openDialog.Title = TranslationManager.Translate("OINVCMDOpenDlgTitle");
			openDialog.ValidateNames = true;
            openDialog.Filter = FileUtils.GetFileDialogInventoryFilterString();
			bool? result = openDialog.ShowDialog (_owner);

			// ShowDialog returns a nullable bool, so only an explicit true continues; null and
			// false both mean cancel.
			if (result == null || !((bool)result))
				return;

			string filename = openDialog.FileName;

       		XMLFacade xmlFac = new XMLFacade ();

			long pId;
			// pId is only meaningful when the call returns true.
			bool suc = xmlFac.InstallNewInventory (filename, out pId);

			if (!suc)
				return;
			
       		// The id is placed in the store before ResetApplication runs.
       		ObjectPool.Instance().Store.PreparedCurrentInventoryPersistentId = pId;
			CommonUICommands.ResetApplication ();
		}
	  }
}
