/*
 * Shows an article's tags as links, through a TagListViewModel that is set as the DataContext.
 * InitForTags reads tags from ontology tag groups, and InitForGameTags reads them from game tag
 * field ids. Both store the article and its tags on the model. A click on a tag link opens that
 * tag's view.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GalreLia.Utilities;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Interaction logic for TagListComponent.xaml
    /// </summary>
    public partial class TagListComponent : UserControl
    {
        private TagListViewModel _model = new TagListViewModel();

        public TagListComponent()
        {
            InitializeComponent();
            this.DataContext = _model;
        }

        public void InitForTags(Article cur, params TagGroupOntology[] groups)
        {
            _model.Current = cur;
            // With a null article the tag list is null, and HasTags then reports false.
            _model.SelectedTags = cur != null ? cur.GetTags(groups) : null;
        }

        public void InitForGameTags(Article cur, params TagsDefinition.FieldIds[] ids)
        {
            _model.Current = cur;
            _model.SelectedTags = cur != null ? cur.GetGameTags(ids) : null;
        }

        /// <summary>
        /// Count() walks the whole sequence on each read.
        /// </summary>
        public bool HasTags { get { return _model.SelectedTags != null && _model.SelectedTags.Count() > 0;  } }

        private void _RequestNavigateTag(object sender, RequestNavigateEventArgs e)
        {
            if (e.OriginalSource is FrameworkContentElement)
            {
                // The clicked link's DataContext is the tag it stands for.
                Object o = ((FrameworkContentElement)e.OriginalSource).DataContext;

                if (o is OntologyItem)
                {
                    ViewManagerInstance.Get.NavigateToViewFor(o as OntologyItem);
                }
            }

            // The event is always marked handled, even when no tag is found, so it stops bubbling
            // to outer handlers.
            e.Handled = true;
        }
    }
}
