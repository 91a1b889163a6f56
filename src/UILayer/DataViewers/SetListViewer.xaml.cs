/*
 * Shows set articles in an item list with a search box and a sort selector. Typing selects every
 * list entry that contains the text, and those selected items are the search control's results.
 * Activating a result scrolls the list to that entry. The sort combo box index selects an entry of
 * _sortProperties by position.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.DataViewers
{
    /// <summary>
    /// Interaction logic for SetListViewer.xaml
    /// </summary>
    public partial class SetListViewer : UserControl
    {
        private ObservableCollection<SetArticle> _setlist;

        /// <summary>
        /// Order must match the combo box entries, since index i selects element i. Release date
        /// sorts newest first; the other entries sort ascending.
        /// </summary>
        private SortDescription[] _sortProperties = new SortDescription[] {
            new SortDescription( "Name_EN_DE", ListSortDirection.Ascending ),
            new SortDescription( "Price", ListSortDirection.Ascending ),
            new SortDescription( "PercentOwnedStandaloneArticles", ListSortDirection.Ascending ),
            new SortDescription( "ReleaseDate", ListSortDirection.Descending ),
        };

        public SetListViewer()
        {
            InitializeComponent();
            scSetSearch.AddItemSelectedEventHandler( SearchResultActivated );
            scSetSearch.AddSearchStringChangedEventHandler( SearchStringChanged );
            // Bound to the selection itself, so the results follow each SelectAllContaining call.
            scSetSearch.ResultItemsSource = alItems.SelectedItems;
        }

        public ObservableCollection<SetArticle> SetArticleList
        {
            get { return _setlist; }
            set {
                _setlist = value;
                if( _setlist != null )
                    alItems.ItemsSource = _setlist;
                else
                    alItems.ItemsSource = null;
            }
        }

        private void SearchStringChanged( object sender, TextChangedEventArgs e )
        {
            alItems.SelectAllContaining( scSetSearch.SearchText );
        }

        private void SearchResultActivated( object sender, SelectionChangedEventArgs e )
        {
            alItems.ScrollToItem( scSetSearch.ActiveItem );
        }

        private void cbSort_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            // The handler can run before alItems is assigned while the XAML is being built.
            if( alItems == null )
                return;
            // With no selection the list falls back to sorting by displayed name.
            if( cbSort.SelectedIndex == -1 )
                alItems.SortProperty = _sortProperties[ 0 ];
            else
                alItems.SortProperty = _sortProperties[ cbSort.SelectedIndex ];
        }
    }
}
