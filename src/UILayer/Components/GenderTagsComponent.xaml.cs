/*
 * A user control showing whether the current article carries the male and female game tags, with a
 * link to each tag's view. Its DataContext is a private view model wrapping the article, and
 * setting CurrentArticle re-announces the article and both tag flags so the bindings refresh. The
 * tags come from the ObjectPool instance, so ObjectPool.Init must have run before a flag is read
 * for a set article or a link is clicked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalreLia.Utilities;
using GalreLia.ModelLayer;
using GalreLia.UILayer.Commands;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components
{
    public partial class GenderTagsComponent : UserControl
    {
        class GenderTagsViewModel : Subject
        {
            private Article _current = null;
            public Article Current
            {
                get
                {
                    return _current;
                }
                set
                {
                    _current = value;
                    // Both flags are computed from Current, so they must be announced again
                    // whenever Current changes.
                    _PropertyChanged("Current");
                    _PropertyChanged("HasMaleTag");
                    _PropertyChanged("HasFemaleTag");
                }
            }

            public bool HasMaleTag
            {
                get
                {
                    // With no article, both flags are true, so both tags show as present.
                    return (Current == null || (Current.GameTags.Contains(Tags.MaleTag))) ;
                }
            }

            public bool HasFemaleTag
            {
                get
                {
                    return (Current == null || (Current.GameTags.Contains(Tags.FemaleTag)));
                }
            }

			public ModelLayer.Ontology.TagsDefinition Tags
			{
				get
				{
					return ObjectPool.Instance().Tags;
				}
			}
        }

        #region Private Fields

        /// <summary>
        /// Created with the field so the view model exists before the constructor assigns it as
        /// DataContext.
        /// </summary>
        private GenderTagsViewModel _model = new GenderTagsViewModel();

        #endregion // Private Fields

        /// <summary>
        /// Default c'tor.
        /// </summary>
        public GenderTagsComponent()
        {
            InitializeComponent();
            this.DataContext = _model;
        }

        #region Public Interface

        public Article CurrentArticle
        {
            get
            {
                return _model.Current;
            }
            set
            {
                _model.Current = value;
            }
        }

        #endregion // Public Interface

        #region Event Handling

        /// <summary>
        /// Serves both hyperlinks: the sender is compared with the two named links to pick the tag,
        /// and any other sender leads to no navigation.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            ModelLayer.Ontology.OntologyItem oi = null;

            if (sender == lnkMale)
            {
                oi = _model.Tags.MaleTag;
            }

            if (sender == lnkFemale)
            {
                oi = _model.Tags.FemaleTag;
            }

            if (oi != null)
            {
				ViewManagerInstance.Get.NavigateToViewFor(oi);
            }
        }

        #endregion // Event Handling
    }
}
