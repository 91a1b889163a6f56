/*
 * A list view of articles with ownership filtering, two-level sorting, substring selection and
 * navigation from links. Setting ItemsSource wraps the source in a new ArticleFilter whose List
 * becomes the ListView's source. Filtering and selection therefore work on the filtered items,
 * while navigation passes the unfiltered ItemsSource along. OwnFilter is remembered in this
 * control, so it survives changes of ItemsSource.
 */
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace GalreLia.UILayer.Components {
    /// <summary>
    /// Interaction logic for ArticleList.xaml
    /// </summary>
    public partial class ArticleList : UserControl {

        /// <summary>
        /// Property path used as the secondary sort key until SortProperty is set.
        /// </summary>
        private const String DEFAULT_SORT_PROPERTY="Name_EN_DE";

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ArticleList),
                                        new UIPropertyMetadata(null, ItemsSourceChangedCallback));

        /// <summary>
        /// Null until ItemsSource is first set, and recreated on every change of ItemsSource.
        /// </summary>
        private ArticleFilter _filter;
        private ArticleFilter.OwnedFilterType _ownFilter=ArticleFilter.OwnedFilterType.none;
        private SortDescription _sortProperty = new SortDescription(DEFAULT_SORT_PROPERTY, ListSortDirection.Ascending);

        public ArticleList() {
            InitializeComponent();
            _UpdateSort();
        }

        /// <summary>
        /// Setting the remembered owned filter after construction rebuilds the filter's list a
        /// second time. The sort is then applied again to the new source.
        /// </summary>
        private static void ItemsSourceChangedCallback(DependencyObject obj,
                                                       DependencyPropertyChangedEventArgs args) {
            ArticleList al=(ArticleList) obj;
            al._filter=new ArticleFilter(al.ItemsSource);
            al._filter.OwnFilter=al._ownFilter;
            al.lvArticles.ItemsSource=al._filter.List;
            al._UpdateSort();
        }

        public IEnumerable ItemsSource {
            get {
                return (IEnumerable) GetValue(ItemsSourceProperty);
            }
            set {
                SetValue(ItemsSourceProperty, value);
            }
        }

        public ArticleFilter.OwnedFilterType OwnFilter {
            get {
                return _ownFilter;
            }
            // Before the first ItemsSource, only the value is stored; ItemsSourceChangedCallback
            // passes it on later.
            set {
                _ownFilter=value;
                if (_filter!=null) {
                    _filter.OwnFilter=value;
                }
            }
        }

        /// <summary>
        /// The clicked link's data context is the object to open, and the unfiltered ItemsSource
        /// goes along with it. Marking the event handled keeps it from travelling further up the
        /// tree.
        /// </summary>
        private void _RequestNavigate(object sender, RequestNavigateEventArgs e) {
            FrameworkContentElement fces=e.OriginalSource as FrameworkContentElement;
            if (fces!=null) {
                BaseObject bo=fces.DataContext as BaseObject;
                ViewManagerInstance.Get.NavigateToViewFor(bo, ItemsSource);
            }
            e.Handled=true;
        }

        public IList SelectedItems {
            get {
                return lvArticles.SelectedItems;
            }
        }

        /// <summary>
        /// Selects every NamedObject in the filtered list whose name contains the text. The old
        /// selection is always cleared first, so a text shorter than two characters leaves nothing
        /// selected: "a" clears, "ab" searches. The text must not be null.
        /// </summary>
        public void SelectAllContaining(String astring) {
            lvArticles.SelectedItems.Clear();
            if (astring.Length<2) {
                return;
            }
            if (lvArticles.ItemsSource==null) {
                return;
            }

            foreach (var item in lvArticles.ItemsSource) {
                NamedObject named=item as NamedObject;
                if ((named!=null)
                        &&
                        (named.NameContainsString(astring))
                   ) {
                    lvArticles.SelectedItems.Add(named);
                }
            }
        }

        public void ScrollToItem(Object item) {
            lvArticles.ScrollIntoView(item);
        }

        /// <summary>
        /// Items are ordered by ArticleSortTypeId first and by SortProperty within each type.
        /// Nothing happens while no source is bound, as during the constructor.
        /// </summary>
        private void _UpdateSort() {
            if (lvArticles.ItemsSource==null) {
                return;
            }
            if (lvArticles.Items.CanSort==true) {
                lvArticles.Items.SortDescriptions.Clear();
                lvArticles.Items.SortDescriptions.Add(new SortDescription("ArticleSortTypeId",ListSortDirection.Ascending));
                lvArticles.Items.SortDescriptions.Add(_sortProperty);
            }
        }

        public SortDescription SortProperty {
            get {
                return _sortProperty;
            }
            set {
                _sortProperty=value;
                _UpdateSort();
            }
        }

    }
}
