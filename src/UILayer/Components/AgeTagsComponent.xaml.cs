/*
 * Shows which age tags the current article carries and turns each age link into navigation to that
 * tag's view. A private view model holds the article, and the control's DataContext points at it.
 * The tag definitions come from the ObjectPool singleton on each read. Setting CurrentArticle
 * forwards to the view model, which then raises change notifications so the bound Has* flags are
 * read again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Interaction logic for AgeTagsComponent.xaml
    /// </summary>
    public partial class AgeTagsComponent : UserControl
    {
        #region Model
        /// <summary>
        /// Each Has* property checks whether Current.GameTags contains the matching tag from the
        /// shared TagsDefinition. With no article, each one returns true, so every age shows as
        /// present.
        /// </summary>
        class AgesTagsViewModel : Subject
        {
            #region Attributes
            private Article _current = null;
            #endregion

            #region Properties
            public Article Current
            {
                get { return _current; }
                // Raises "Current" and then each dependent flag name, so bindings on the Has*
                // properties update after the article changes.
                set
                {
                    _current = value;
                    _PropertyChanged("Current");
                    _PropertyChanged("HasMaleTag");
                    _PropertyChanged("HasFemaleTag");
                    _PropertyChanged("HasToddlerTag");
                    _PropertyChanged("HasKidTag");
                    _PropertyChanged("HasTeenTag");
                    _PropertyChanged("HasYoungAdultTag");
                    _PropertyChanged("HasAdultTag");
                    _PropertyChanged("HasElderTag");
                }
            }

            /// <summary>
            /// Read again from ObjectPool on every access rather than cached, so it follows
            /// whatever the pool holds at that moment.
            /// </summary>
            public TagsDefinition Tags
            {
                get 
                {
                    return ObjectPool.Instance().Tags; 
                }
            }

            public bool HasToddlerTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.ToddlerTag);
                }
            }
            public bool HasKidTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.KidTag);
                }
            }
            public bool HasTeenTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.TeenTag);
                }
            }
            public bool HasYoungAdultTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.YoungAdultTag);
                }
            }
            public bool HasAdultTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.AdultTag);
                }
            }
            public bool HasElderTag
            {
                get
                {
                    if (Current == null)
                        return true;
                    return Current.GameTags.Contains(Tags.ElderTag);
                }
            }
            #endregion
        }
        #endregion

        #region Attributes
        private AgesTagsViewModel _model = new AgesTagsViewModel();
        #endregion

        #region Constructor

        public AgeTagsComponent()
        {
            InitializeComponent();
            // Set after InitializeComponent, so bindings declared in the XAML resolve against this
            // view model.
            this.DataContext = _model;
        }
        #endregion

        #region Properties
        public Article CurrentArticle
        {
            get { return _model.Current; }
            set { _model.Current = value; }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Compares the sender with each named link to choose the matching age tag. A sender that
        /// matches none leaves item null, and then nothing happens.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            OntologyItem item = null;
            if (sender == lnkToddler)
            {
                item = _model.Tags.ToddlerTag;
            }
            if (sender == lnkAdult)
            {
                item = _model.Tags.AdultTag;
            }
            if (sender == lnkElder)
            {
                item = _model.Tags.ElderTag;
            }
            if (sender == lnkKid)
            {
                item = _model.Tags.KidTag;
            }
            if (sender == lnkTeen)
            {
                item = _model.Tags.TeenTag;
            }
            if (sender == lnkYoungAdult)
            {
                item = _model.Tags.YoungAdultTag;
            }

            if (item != null)
            {
                ViewManagerInstance.Get.NavigateToViewFor(item);
            }
        }
        #endregion
    }
}
