using System;
using System.Linq;

using System.IO;
using System.Windows;

namespace GalreLia.Utilities 
{
	/// <summary>
	/// Helper class for checking if program is installed, i.e. if reachable 
	/// data sources are available (images, store data)
	/// </summary>
	public class Installation
	{
		/// <summary>
		/// Creates default paths if needed
		/// </summary>
		public static void CreateDefaultPathsIfNeeded() {
			// Both folders are created when missing, so the image path test in TestImages only
			// fails if creation itself did not take effect.
			if(!Directory.Exists(FileUtils.GetBasePath()))
				Directory.CreateDirectory(FileUtils.GetBasePath());
			if(!Directory.Exists(FileUtils.GetImageBasePath()))
				Directory.CreateDirectory(FileUtils.GetImageBasePath());
		}
		/// <summary>
		/// Does MSAccess DB exist?
		/// </summary>
		/// <returns>bool if installed or not</returns>
		public static bool IsAccessDBInstalled() {
			// The same setting ELLATORStoreData holds either an Access DB path or an XML path; the
			// file type decides which source is in use.
			return FileUtils.IsAccessDBFile(GalreLia.Properties.Settings.Default.ELLATORStoreData);
		}

		/// <summary>
		/// Does XML file exist?
		/// </summary>
		/// <returns>bool if it exists or not</returns>
		public static bool IsXMLStoreDataInstalled() {
			return FileUtils.IsXMLStoreData(GalreLia.Properties.Settings.Default.ELLATORStoreData);
		}

		/// <summary>
		/// Gets path/filename for installed database.
		/// </summary>
		/// <returns>full path or empty string if not installed</returns>
		public static string GetInstalledAccessDBFile() {
			if(!IsAccessDBInstalled())
				return "";
			return GalreLia.Properties.Settings.Default.ELLATORStoreData;
		}
		/// <summary>
		/// Gets path/filename for installed XML file.
		/// </summary>
		/// <returns>full path or empty string if not installed</returns>
		public static string GetInstalledXMLStoreDataPath() {
			if(!IsXMLStoreDataInstalled())
				return "";
			return GalreLia.Properties.Settings.Default.ELLATORStoreData;
		}
		/// <summary>
		/// Gets only the filename for installed data source, e.g. getting data from saved XML or DB
		/// </summary>
		public static string GetInstalledStoreDataFilename() {
			// Only the file name part is returned, so the result is the same whether the setting
			// holds an XML or a DB path.
			FileInfo fi = new FileInfo(GalreLia.Properties.Settings.Default.ELLATORStoreData);
			return fi.Name;
		}

		/// <summary>
		/// Test provided data source if it's working
		/// </summary>
		/// <returns>empty string if OK, error message if NOT OK</returns>
		public static string TestStoreData() {
			try {
				bool dbInstalled = IsAccessDBInstalled();
				bool xmlInstalled = IsXMLStoreDataInstalled();
				// XML is checked before the DB, so if both checks report true the XML branch wins
				// and the DB connection is never tested.
				if(xmlInstalled) {
					if(!File.Exists(GetInstalledXMLStoreDataPath()))
						return String.Format(TranslationManager.Translate("InstallationXMLOrDBPathError"), GetInstalledXMLStoreDataPath());
				}
				else if(dbInstalled) {
					if(!File.Exists(GetInstalledAccessDBFile()))
						return String.Format(TranslationManager.Translate("InstallationXMLOrDBPathError"), GetInstalledAccessDBFile());
					else
						return _TestDB();
				}
				else {
					return TranslationManager.Translate("InstallationNothingInstalledYetError");
				}
			}
			catch(Exception ex) {
				return("Exception " + ex.Message);
			}
			
			// Reached only when the XML branch finds its file; the DB and "nothing installed"
			// branches always return earlier.
			return "";
		}
		/// <summary>
		/// Test image data source if it's working
		/// </summary>
		/// <returns>empty string if OK, error message if NOT OK</returns>
		public static string TestImages() {
			if(!Directory.Exists(FileUtils.GetImageBasePath())) {
				return String.Format(TranslationManager.Translate("InstallationImagePathError"), FileUtils.GetImageBasePath());
			}
			return "";
		}
		/// <summary>
		/// Does everything
		/// </summary>
		/// <returns>empty string if OK, error message if NOT OK</returns>
		public static string TestAll() {
			string errString = "";
			try {
				// Images are only tested once the store data test returned an empty string, so at
				// most one error message is reported.
				errString = TestStoreData();
				if(errString.Length == 0) {
					errString = TestImages();
				}
			}
			catch(Exception ex) {
				errString = "Excpetion occured: " + ex.Message;
			}
			return errString;
		}

		/// <summary>
		/// Wraps the connection test so an exception becomes a message instead of escaping to
		/// TestStoreData's generic handler.
		/// </summary>
		private static string _TestDB()
		{
			string errString = "";
			try {
				errString = DataAccessLayer.MSAccess.MSAccessDB.TestConnection();
			}
			catch(Exception ex) {
				errString = "Exception occured: " + ex.Message;
			}
			return errString;
		}
	}
}
