using System;
using System.Windows;

using Microsoft.Win32;

using GalreLia.Utilities;

namespace GalreLia.UILayer.Commands
{
    /// <summary>
    /// This command allows choosing an output file name.
    /// </summary>
    public class ChooseFileForSaveCmd
    {
        private Window _owner;

        public ChooseFileForSaveCmd(Window parent)
        {
            _owner = parent;
            // Set here so a caller may still overwrite Title before calling execute.
            Title = TranslationManager.Translate("AASaveDlgTitle");
        }

        /// <summary>
        /// The default extension appended for the save.
        /// </summary>
        public String DefaultExtension
        { get; set; }

        /// <summary>
        /// The label of the filter in the dialog (eg "Text Files").
        /// This filter is equivalent to one extension, hence do not use it if you have more than one filter.
        /// </summary>
        public String FilterLabel
        { get; set; }

        /// <summary>
        /// Extensions in the filter (eg "*.txt", and if you have more than one extension (eg "*.txt|*.text|*.doc")
        /// </summary>
        public String FilterExtensions
        { get; set; }

        /// <summary>
        /// Title for the dialog window.
        /// </summary>
        public String Title
        { get; set; }

        /// <summary>
        /// The result is OK or Cancel.
        /// </summary>
        public bool OK
        { get; private set; }

        /// <summary>
        /// Initialize the save dialog with the default filename given.
        /// If a user chooses a file name it is returned; otherwise the default is returned.
        /// </summary>
        /// <param name="defaultFilename">The name of the default file that is displayed in the dialog.</param>
        /// <returns>A filename that was confirmed by the user or if the user canceled the dialog returns the given default filename.</returns>
        public String execute(String defaultFilename)
        {
            // A new dialog is created on each call, so no state carries over between uses.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.CheckPathExists = true;
            // Both the custom place and the start folder point at the application base path.
            saveFileDialog.CustomPlaces.Add(new Microsoft.Win32.FileDialogCustomPlace(FileUtils.GetBasePath()));
            saveFileDialog.DefaultExt = DefaultExtension;
            // FilterLabel and FilterExtensions together form a single filter entry.
            saveFileDialog.Filter = FileUtils.GetFileDialogFilterString(FilterLabel, FilterExtensions, false);
            saveFileDialog.InitialDirectory = FileUtils.GetBasePath();
            saveFileDialog.Title = Title;
            saveFileDialog.ValidateNames = true;

            // ShowDialog returns a nullable bool; a null or false result counts as cancel.
            bool? retval = saveFileDialog.ShowDialog(_owner);
            OK = (retval.HasValue && retval.Value);
            // On cancel the caller receives its own default name back, so it must check OK to tell
            // a real choice from a cancel.
            return OK ? saveFileDialog.FileName : defaultFilename;
        }
    }
}
