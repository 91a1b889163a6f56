using System.Windows;
using System.IO;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Commands
{
	/// <summary>
	/// Command for installation of store data (stores the data source path in the settings)
	/// </summary>
	public class InstallStoreDataCmd
	{
		public InstallStoreDataCmd() { }
		public void execute(string source) {
			if(!File.Exists(source)) {
				MessageBox.Show(TranslationManager.Translate("ISDFileNotFoundText"), TranslationManager.Translate("ISDFileNotFoundTitle"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			
			// Only the path is stored in the settings; the file is not copied or validated beyond
			// existing.
			_UpdateProperties(source);
		}
		private void _UpdateProperties(string destination) {
			Properties.Settings.Default.ELLATORStoreData = destination;
			// Save persists the setting so Installation sees the new data source on the next
			// check.
			Properties.Settings.Default.Save();
		}
	}
}
