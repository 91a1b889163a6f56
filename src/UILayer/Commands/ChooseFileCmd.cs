/*
 * Shows a single-file open dialog owned by the given window, with a filter built from the label,
 * extensions and any-file setting. It reports in OK whether the user confirmed the dialog.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Commands {
  public class ChooseFileCmd {
    Window _window;

    public ChooseFileCmd(Window parent) {
      _window = parent;
      FilterLabel = "";
      FilterExtensions = "";
      AddsAnyFilter = true;
    }

    public String FilterLabel { get; set; }
    public String FilterExtensions { get; set; }
    public bool AddsAnyFilter { get; set; }

    public string execute(string startFile) {
      OpenFileDialog openFileDlg = new OpenFileDialog();
      openFileDlg.CheckFileExists = true;
      // The passed path is also the value returned when nothing is chosen.
      openFileDlg.InitialDirectory = startFile;
      openFileDlg.Multiselect = false;
      openFileDlg.ValidateNames = true;

      openFileDlg.Filter = Utilities.FileUtils.GetFileDialogFilterString(FilterLabel, FilterExtensions, AddsAnyFilter);
      var res = openFileDlg.ShowDialog(_window);
      // OK is true only when the dialog returned true; a cancel or a null result sets it false.
      OK = (res.GetValueOrDefault() && res.HasValue) ? true : false;
      if (!res.GetValueOrDefault() || !res.HasValue) {
        return startFile;
      }
      return openFileDlg.FileName;
    }

    public bool OK { get; set; }

  }
}
