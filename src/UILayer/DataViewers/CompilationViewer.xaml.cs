/*
 * Displays one compilation article by handing its parts to child controls. Its direct articles go
 * to alItems and its direct parents to allParentsets. The article itself becomes the DataContext
 * of the image, title, details and statistics parts.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.DataViewers {
    /// <summary>
    /// Interaction logic for CompilationViewer.xaml
    /// </summary>
    public partial class CompilationViewer:UserControl {

        private CompilationArticle _comp;

        public CompilationViewer() {
            InitializeComponent();
        }

        public CompilationArticle CompilationArticle {
            get {
                return _comp;
            }
            set {
                _comp=value;
                // Setting null clears every child's source and data context, so no part keeps
                // showing the previous compilation.
                if (_comp!=null) {
                    alItems.ItemsSource=_comp.DirectArticles;
                    aicImage.DataContext=_comp;
                    atcTitle.DataContext=_comp;
                    adcCompDetails.DataContext=_comp;
                    allParentsets.ItemSource=_comp.DirectParents;
                    ascStatistics.DataContext=_comp;
                } else {
                    alItems.ItemsSource=null;
                    allParentsets.ItemSource=null;
                    aicImage.DataContext=null;
                    atcTitle.DataContext=null;
                    adcCompDetails.DataContext=null;
                    ascStatistics.DataContext=null;
                }
            }
        }
    }
}
