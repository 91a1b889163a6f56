/*
 * Normalises the image and Sims3Pack paths of every item, set and compilation in place. execute
 * visits the three collections and, for each article, passes one flag naming its kind.
 * _CorrectItem writes both corrected paths back onto the article. The image path is made relative
 * with a kind-specific folder prefix, and the package name gets the Sims3Pack extension when it
 * lacks one.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Commands
{
  public class AutoCorrectFilePathsCmd {
    private ObservableCollection<SetArticle> _sets;
    private ObservableCollection<ItemArticle> _items;
    private ObservableCollection<CompilationArticle> _comps;

    public AutoCorrectFilePathsCmd (ObservableCollection<ItemArticle> items, ObservableCollection<SetArticle> sets, 
                             ObservableCollection<CompilationArticle> comps) {
      _sets = sets;
      _items = items;
      _comps = comps;
    }

    public void execute () {
	    foreach (ItemArticle itemArt in _items) {
		    // Exactly one of the three flags is true per call, and it selects the folder prefix in
		    // _CorrectImagePath.
		    _CorrectItem (itemArt, false, false, true);
	    }
	    foreach (SetArticle setArt in _sets) {
		    _CorrectItem (setArt, false, true, false);
	    }
	    foreach (CompilationArticle compArt in _comps) {
		    _CorrectItem (compArt, true, false, false);
      }
    }

    private void _CorrectItem (Article art, bool isComp, bool isSet, bool isItem) {
      art.ImagePath = _CorrectImagePath (art.ImagePath, isComp, isSet, isItem);
      art.Sims3PackFilename = _CorrectSims3PackPath (art.Sims3PackFilename);
    }

    /// <summary>
    /// Trims the name and appends the extension only if it is missing; the check ignores case, so
    /// "a.SIMS3PACK" stays unchanged, and an empty or whitespace-only name becomes "".
    /// </summary>
    private string _CorrectSims3PackPath (string sims3PackPath) {
		  string corrected = sims3PackPath.Trim();
	
		  if (corrected.Length > 0 && 
          !corrected.ToUpper().EndsWith(FileUtils.GetSims3PackExtension().ToUpper()))
			corrected = corrected + FileUtils.GetSims3PackExtension();
	
		  return corrected;
     }
     
    /// <summary>
    /// Example for an item: "C:\SimsStore\chair.png" loses its 13-character prefix to give
    /// "chair.png", gains "\" to give "\chair.png", then becomes "\Items\chair.png". An empty path
    /// stays empty.
    /// </summary>
    private string _CorrectImagePath (string imagePath, bool isComp, bool isSet, bool isItem) {
      if (imagePath.Length == 0)
	      return "";

      string corrected = imagePath;

      // The prefix test is case-sensitive, so "c:\simsstore\..." keeps its drive part.
      if (corrected.StartsWith(@"C:\SimsStore\"))
        corrected = corrected.Substring(13);

      if (! corrected.StartsWith (@"\")) {
        corrected = @"\" + corrected;
      }

      // The else-if chain applies at most one prefix, chosen by whichever kind flag is set.
      if (isComp && ! corrected.StartsWith (@"\Compilation")) {
        corrected = @"\Compilation" + corrected;
      } else if (isSet && ! corrected.StartsWith (@"\Set")) {
        corrected = @"\Set" + corrected;
      } else if (isItem && ! corrected.StartsWith (@"\Items")) {
        corrected = @"\Items" + corrected;
      }
	
      return corrected;
    }
  }
}
