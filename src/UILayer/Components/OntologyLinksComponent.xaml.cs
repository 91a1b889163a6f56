/*
 * Shows the game tags of the Article in the DataContext and turns clicks on the list's hyperlinks
 * into navigation through the shared view manager. Category links open the view for the clicked
 * item's category, and tag links open the view for that tag.
 */
namespace GalreLia.UILayer.Components
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;

    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.ModelLayer.Sims3Store;
    using GalreLia.UILayer.Base;

    /// <summary>
    /// Control that displays all ontology links of an article.
    /// </summary>
    public partial class OntologyLinksComponent : UserControl
    {
        #region Constructors and Destructors

        public OntologyLinksComponent()
        {
            this.InitializeComponent();
        }

        #endregion
         
        #region Event Handling

        private void _RequestNavigateCategory(object sender, RequestNavigateEventArgs e)
        {
            // The clicked link's own DataContext supplies the target. A link whose context is not
            // an ItemArticle leads nowhere.
            var link = e.OriginalSource as FrameworkContentElement;
            if (link != null)
            {
                var article = link.DataContext as ItemArticle;
                if (article != null)
                {
                    ViewManagerInstance.Get.NavigateToViewFor(article.Category);
                }
            }

            // The event is marked handled in every case, including when nothing was navigated, so
            // the navigation request is not processed further up the tree.
            e.Handled = true;
        }
        
        private void _RequestNavigateTag(object sender, RequestNavigateEventArgs e)
        {
            var link = e.OriginalSource as FrameworkContentElement;
            if (link != null)
            {
                var tag = link.DataContext as GameTagOntology;
                if (tag != null)
                {
                    ViewManagerInstance.Get.NavigateToViewFor(tag);
                }
            }

            e.Handled = true;
        }
        
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any DataContext that is not an Article clears the list, so the previous article's
            // tags do not stay visible.
            var ca = (this.DataContext as Article);
            if (ca == null)
            {
                this.lvTags.ItemsSource = null;
                return;
            }

            this.lvTags.ItemsSource = ca.GameTags;
        }

        #endregion
    }
}
