/*
 * Shows the details of the Article held in DataContext. When the context changes, the stand-alone
 * checkbox and release-date fields are shown only for an ItemArticle. The browse button runs the
 * S3Pack browse command on the article.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Articles;
using GalreLia.UILayer.Base;
using GalreLia.UILayer.Commands;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Article Detail
    /// </summary>
    public partial class ArticleDetailComponent : UserControl
    {

        public ArticleDetailComponent()
        {
            InitializeComponent();
        }

        private void _DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ItemArticle _itemObject = this.DataContext as ItemArticle;

            // Collapsed removes the checkbox from the layout. Hidden keeps the space of the
            // release-date label and box, so the surrounding fields do not move.
            cbNotStandAlone.Visibility = _itemObject != null ? Visibility.Visible : Visibility.Collapsed;
            lblReleaseDate.Visibility = _itemObject != null ? Visibility.Visible : Visibility.Hidden;
            tbReleaseDate.Visibility = _itemObject != null ? Visibility.Visible : Visibility.Hidden;


            // Passes the current context to the URL button explicitly, including null.
            btURLGo.DataContext = this.DataContext;
        }

        private void S3pBrowse_Click(object sender, RoutedEventArgs e)
        {
            BrowseAndSetUserS3PackFileCmd lCommand = new BrowseAndSetUserS3PackFileCmd(null);
            Article lArticle = this.DataContext as Article;

            // Does nothing when the context is not an Article.
            if (lArticle != null)
            {
                lCommand.execute(lArticle);
            }
        }

    }
}
