/*
 * Copies image files from a source folder tree into a destination tree as a background command,
 * keeping their relative subfolder paths. execute checks the source, creates the destination and
 * then calls DoExecute from BackgroundCommand. OnPrepare and OnBackgroundRun are hooks of that
 * base class. CurImage holds the file being copied and reports each change through
 * CallbackStateAsync.
 */
using System;
using System.Windows;
using System.IO;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Commands {	
	/// <summary>
	/// Command for  installing images
	/// </summary>
	public class InstallImagesCmd : BackgroundCommand {
		/// <summary>
		/// Holds a translated not-started text until the first image is reached.
		/// </summary>
		private volatile string _curImage = TranslationManager.Translate("IICmdNotStarted");
		private string _sourcePath = "";
		private string _destinationPath = "";

		public InstallImagesCmd() { }

		// ---------
		public string CurImage { get { return _curImage; } private set { _curImage = value; this.CallbackStateAsync("CurImage"); } }

		public string SourcePath {
			get { return _sourcePath; }
			set { _sourcePath = value; this._PropertyChanged("SourcePath"); }
		}
		public string DestinationPath {
			get { return _destinationPath; }
			set { _destinationPath = value; this._PropertyChanged("DestinationPath"); }
		}
		
		/// <summary>
		/// Overridden Execute function. Executes command in background thread
		/// and reports progress.
		/// </summary>
		public bool execute() {

			// A missing source shows a message and returns false without starting DoExecute.
			if(!Directory.Exists(_sourcePath)) {
				MessageBox.Show(TranslationManager.Translate("IICmdSourceNotFoundText"), TranslationManager.Translate("IICmdSourceNotFoundTitle"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return false;
			}
			if(!Directory.Exists(_destinationPath)) {
				Directory.CreateDirectory(_destinationPath);
			}

			return DoExecute();
		}
		
		protected override void OnPrepare() {
			// Trimming trailing backslashes lets the part cut from each file path start with a
			// separator. For example, source C:\img\ and file C:\img\a\b.png give \a\b.png, which
			// is appended to the destination.
			this._sourcePath = this._sourcePath.TrimEnd(new char[] { '\\' });
			this._destinationPath = this._destinationPath.TrimEnd(new char[] { '\\' });
		}

		protected override void OnBackgroundRun() {
			this._CheckDirectory(this.SourcePath);
			this.CurImage = TranslationManager.Translate("IICmdDone");
		}

		private void _CheckDirectory(string path) {
			if(path.Length == 0)
				return;

			// Subfolders are walked depth first, before the files of the current folder. A stop
			// request is checked after each subfolder and each file, so cancelling ends the walk
			// at the next check.
			foreach(string dir in Directory.EnumerateDirectories(path)) {
				_CheckDirectory(dir);
				if(this.IsStopRequested)
					return;
			}
			foreach(string file in Directory.EnumerateFiles(path)) {
				_ProcessItem(file);
				if(this.IsStopRequested)
					return;
			}

		}
		private void _ProcessItem(string src) {
			// Only these five extensions are copied, and all other files are skipped silently.
			bool hasCorrectExtension = false;
			hasCorrectExtension = hasCorrectExtension || FileUtils.HasExtension(src, ".png");
			hasCorrectExtension = hasCorrectExtension || FileUtils.HasExtension(src, ".jpg");
			hasCorrectExtension = hasCorrectExtension || FileUtils.HasExtension(src, ".gif");
			hasCorrectExtension = hasCorrectExtension || FileUtils.HasExtension(src, ".tif");
			hasCorrectExtension = hasCorrectExtension || FileUtils.HasExtension(src, ".bmp");

			if(!hasCorrectExtension)
				return;

			try {
				CurImage = src;
				string dest = src.Substring(this.SourcePath.Length);
				string fullDest = _destinationPath + dest;
				FileInfo fi = new FileInfo(fullDest);
				if(!Directory.Exists(fi.DirectoryName)) {
					Directory.CreateDirectory(fi.DirectoryName);
				}
				// Existing files are overwritten. A failure on one file is ignored, and the walk
				// continues with the next.
				File.Copy(src, fullDest, true);
			}
			catch(Exception) {
			}
		}

	}
}
