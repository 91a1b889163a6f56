/*
 * Keeps an article's tag display in sync: setting CurrentArticle pushes the article into the age,
 * gender and tag-list child controls, hides the object and build headings when their lists are
 * empty, and then stores it in a ViewModel. That ViewModel is the control's DataContext, so its
 * change notifications refresh the bindings for the category name and the section flags. Clicking
 * a category hyperlink navigates to the category of the ViewModel found on the clicked element.
 */
using System.Windows;
using System.Windows.Navigation;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.UILayer.Components {
    /// <summary>
    /// Code behind class for TagsComponent.xaml
    /// </summary>
    public partial class TagsComponent {
        /// <summary>
        /// The getter reads back from the view model, and the setter updates the view model only
        /// after every child control has been initialized with the same article.
        /// </summary>
        public Article CurrentArticle {
            get {
                return _model.Current;
            }
            set {
                this.atcAges.CurrentArticle = value;
                this.gtcGenders.CurrentArticle = value;
                this.tlcOBJD.InitForTags(
                    value,
                    ObjectPool.Instance().Tags.ObjectsByFunctionGroup,
                    ObjectPool.Instance().Tags.ObjectsByRoomGroup);
                // HasTags is read after InitForTags, so the heading's visibility follows the tags
                // just loaded for this article.
                this.tbOBJD.Visibility = this.tlcOBJD.HasTags ? Visibility.Visible : Visibility.Collapsed;

                this.tlcBuild.InitForTags(
                    value,
                    ObjectPool.Instance().Tags.BuildGroup);
                this.tbBuild.Visibility = this.tlcBuild.HasTags ? Visibility.Visible : Visibility.Collapsed;

                this.tlcClothingCategories.InitForGameTags(
                    value,
                    TagsDefinition.FieldIds.ClothingCategories);
                this.tlcClothingTypes.InitForGameTags(
                    value,
                    TagsDefinition.FieldIds.ClothingTypes);

                this._model.Current = value;
            }
        }


        /// <summary>
        /// Created once per control and shared as its DataContext; only the CurrentArticle setter
        /// changes its Current.
        /// </summary>
        private ViewModel _model = new ViewModel();


        public TagsComponent() {
            InitializeComponent();
            this.DataContext = _model;
        }


        /// <summary>
        /// Handles clicks on hyperlinks.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void _RequestNavigateCategory(object sender, RequestNavigateEventArgs e) {
            // If the clicked element is not a content element, or its DataContext is not a
            // ViewModel, no navigation happens.
            FrameworkContentElement content = e.OriginalSource as FrameworkContentElement;
            if (null != content) {
                ViewModel model = content.DataContext as ViewModel;
                if (null != model) {
                    ViewManagerInstance.Get.NavigateToViewFor(model.Category);
                }
            }

            // The event is marked handled in every case, including when nothing was navigated.
            e.Handled = true;
        }
    }

    internal class ViewModel : Subject {
        public Article Current {
            get {
                return _current;
            }

            // Raises notifications for Current and its derived properties so that bindings on them
            // reread their values.
            set {
                _current = value;
                _PropertyChanged("Current");
                _PropertyChanged("CategoryName");
                _PropertyChanged("HasObjectTags");
                _PropertyChanged("HasCASTags");
                _PropertyChanged("HasBothParts");
            }
        }
        Article _current;

        public CategoryOntology Category {
            get {
                // Yields null for a null Current or for any article that is not an ItemArticle.
                ItemArticle itemArticle = this.Current as ItemArticle;
                if (null == itemArticle) {
                    return null;
                }

                return itemArticle.Category;
            }
        }

        public string CategoryName {
            get {
                ItemArticle itemArticle = this.Current as ItemArticle;
                if (null == itemArticle) {
                    // Non-item articles and a null Current show an empty category name.
                    return "";
                }

                return itemArticle.CategoryName;
            }
        }

        public TagsDefinition Tags {
            get {
                return ObjectPool.Instance().Tags;
            }
        }

        public bool HasBothParts {
            get {
                // With no current article both flags return true, so this is also true.
                return this.HasCASTags && this.HasObjectTags;
            }
        }

        public bool HasCASTags {
            get {
                if (this.Current != null) {
                    return this.Current.HasGameTag(
                        TagsDefinition.FieldIds.ClothingCategories,
                        TagsDefinition.FieldIds.ClothingTypes,
                        TagsDefinition.FieldIds.Genders,
                        TagsDefinition.FieldIds.Ages);
                } else {
                    // A missing article counts as having clothing tags, so the related parts stay
                    // shown.
                    return true;
                }
            }
        }

        public bool HasObjectTags {
            get {
                if (this.Current != null) {
                    return this.Current.HasGameTag(
                        TagsDefinition.FieldIds.BuildCategories,
                        TagsDefinition.FieldIds.FunctionCategories,
                        TagsDefinition.FieldIds.FunctionSubCategories,
                        TagsDefinition.FieldIds.ObjectTypes,
                        TagsDefinition.FieldIds.RoomCategories,
                        TagsDefinition.FieldIds.RoomSubCategories);
                } else {
                    // As with the clothing tags, a null Current reports true here.
                    return true;
                }
            }
        }
    }
}
