using GalreLia.DataAccessLayer.XML;
using GalreLia.Utilities;

namespace GalreLia.DataAccessLayer.Commands {
	/// <summary>
	/// Creates the inventory sources file if it is missing and loads the inventory sources.
	/// </summary>
	public class DALInitializeCmd {
		public DALInitializeCmd() {
		}
		/// <summary>
		/// Creates the inventory sources file if it is missing and loads the inventory sources.
		/// </summary>
		/// <returns>True if everything is OK, false if error occured</returns>
		public bool execute() {
			// The default sources file must exist before LoadInventorySources reads it.
			if(!InventorySources.ExistsInventorySourcesFile()) {
				InventorySources.CreateDefaultInventorySourcesFile();
			}
			XMLFacade xmlFacade = new XMLFacade();
			return xmlFacade.LoadInventorySources();
		}
	}
}
