using System.Xml.Linq;
using System.Collections.Generic;

namespace GalreLia.DataAccessLayer.XML
{
	public class XMLFacade
	{
		// Instanciate all the access objects here

		private static XMLInventorySourcesAccess _isacc = new XMLInventorySourcesAccess();
		private static XMLInventoriesAccess _iacc = new XMLInventoriesAccess();
		private static XMLUserDataAccess _udacc = new XMLUserDataAccess();
		private static XMLStoreAccess _sacc = new XMLStoreAccess();
		
		public XMLFacade()
		{
			
		}
		
		public bool LoadInventorySources()
		{
			return _isacc.LoadInventorySources();
		}
		
		/// <summary>
		/// Must be called after LoadInventorySources, whose data the inventories rely on.
		/// </summary>
		public void LoadInventories(IObjectFactory factory)
		{
			// The inventories are loaded after the inventory sources
			// since the inventory sources data is then available for the inventories data

			_iacc.LoadInventories(factory);
		}
		
		public bool LoadUserData(IObjectFactory factory)
		{
			return _udacc.LoadUserData(factory);
		}

		public bool LoadStore(IObjectFactory factory)
		{
			// Load the object store given objects already present through inventories files are already loaded
			
			return _sacc.LoadStore(factory, "");
		}

		public bool LoadStore(IObjectFactory factory, string file)
		{
			// Load the object store given objects already present through inventories files are already loaded
			
			return _sacc.LoadStore(factory, file);
		}

		public bool InstallNewInventory(string filename, out long persistentId)
		{
			// Create the object source, load the inventory and store the source
			persistentId = 0;

			InventorySourceDesc sourcedesc = InventorySourceDesc.BuildValidSourceDesc();
			sourcedesc.Filename = filename;
			
			// The source is registered only after its inventory loads, so a failed file leaves the
			// sources list untouched and the id at zero.
			bool success = _iacc.LoadInventory(sourcedesc, null);
			
			if (!success) {
				return false;
			}
			
			InventorySources.Add(sourcedesc);
			
			persistentId = sourcedesc.Id;
			
			return success;
		}
		
		public void RemoveInventory(long id)
		{
			InventorySources.Remove(id);
		}
		
		public bool SaveAll(IObjectSerializer serializer)
		{
			bool re = true;

			// Sources are updated before saving; the && chain stops at the first failure, so later
			// files are not written once one save fails.
			_isacc.UpdateInventorySources(serializer);
			re = re && _isacc.SaveInventorySources();
			
			re = re && _iacc.SaveInventories(serializer);
		
			// Save the user data
			re = re && _udacc.SaveUserData(serializer);
			
			return re;
		}
	}
}
