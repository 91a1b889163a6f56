/*
 * Shows one set article by handing it to several child controls. The SetArticle setter is the only
 * place that wires them up. Its direct articles and all parent sets become list sources, and the
 * set itself becomes the data context for details, image, title and statistics.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.Utilities;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.DataViewers
{
  /// <summary>
  /// Interaction logic for SetViewer.xaml
  /// </summary>
  public partial class SetViewer : UserControl
  {
    public SetViewer()
    {
      InitializeComponent();
    }
 
     private SetArticle _set;
     public SetArticle SetArticle {
      get {
        return _set;
      }
      // A non-null set is pushed into every child; null clears all of them, and in that branch
      // _set is already null.
      set {
        _set = value;
        if (_set != null) {
          alItems.ItemsSource = _set.DirectArticles;
          allParentsets.ItemSource = _set.AllParents;
          adcSetDetails.DataContext = _set;
          aicImage.DataContext = _set;
          atcTitle.DataContext = _set;
          ascStatistics.DataContext = _set;
        }
        else {
          alItems.ItemsSource = null;
          allParentsets.ItemSource = null;
          adcSetDetails.DataContext = null;
          aicImage.DataContext = null;
          atcTitle.DataContext = _set;
          ascStatistics.DataContext = null;
        }
      }
    }
  }
}
