/*
 * Control that steps through a list of articles and shows the current position as index and count.
 * BrowseList copies the given sequence and keeps only item articles, unwrapping article markers.
 * CurrentArticle, set from outside or by the previous and next links, triggers a refresh that
 * finds the article's position and raises CurrentArticleChanged. Stepping wraps around at both
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Interaction logic for ArticleNavigator.xaml
    /// </summary>
    public partial class ArticleNavigator : UserControl
    {
        /// <summary>
        /// -1 means the current article is not in the list, which is shown as "0".
        /// </summary>
        private int _curIndex = -1;
        private List<BaseObject> _browseList = null;

        public ArticleNavigator()
        {
            InitializeComponent();
            // Binds the XAML to this control's own properties.
            DataContext = this;
        }

        public System.Collections.IEnumerable BrowseList
        {
            get { return _browseList; }
            set
            {
                // The same list is reused and refilled on each assignment, so the getter always
                // returns that one list instance.
                if( _browseList == null )
                    _browseList = new List<BaseObject>();
                else
                    _browseList.Clear();
                // value must not be null. Objects that are neither item articles nor markers of
                // item articles are dropped.
                foreach( object o in value )
                {
                    ItemArticle a = o as ItemArticle;
                    ArticleMarker m = o as ArticleMarker;
                    if( m != null )
                        a = m.Article as ItemArticle;

                    if( a != null )
                        _browseList.Add( a );
                }
                // Refreshes the position display without changing CurrentArticle or raising the
                // event.
                _OnUpdateDisplay();
            }
        }

        public event EventHandler CurrentArticleChanged;
        private void _CurArticleChanged()
        {
            if( CurrentArticleChanged != null )
                CurrentArticleChanged( this, new EventArgs() );
        }

        private Article _currentArticle = null;
        public Article CurrentArticle
        {
            get { return _currentArticle; }
            set {
                // Reference check: assigning the same article again neither refreshes nor raises
                // the event.
                if( _currentArticle == value )
                    return;
                _currentArticle = value;
                _OnUpdateDisplay();
                _CurArticleChanged();
            }
        }

        private void _OnUpdateDisplay()
        {
            if( _browseList == null )
                return;

            int Count = _browseList.Count;
            bool NonEmpty = (Count > 0);

            // Linear search by reference that stops at the first match, so duplicates always
            // resolve to the earliest position.
            _curIndex = 0;
            for( int i = 0; i < Count; ++i )
            {
                BaseObject o = _browseList[ i ];
                if( o == _currentArticle )
                    break;
                else
                {
                    ArticleMarker m = o as ArticleMarker;
                    if( m != null ) {
                        if( m.Article == _currentArticle )
                            break;
                    }
                }

                _curIndex++;
            }

            // Not found: with Count 3 and no match the loop leaves 3, which becomes -1 and shows
            // "0".
            if( _curIndex == Count )
                _curIndex = -1;

            grdMain.Visibility = NonEmpty ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // Stepping only makes sense with at least two entries.
            hlNext.IsEnabled = Count > 1;
            hlPrevious.IsEnabled = Count > 1;
            tbCurrentIndex.Text = ( _curIndex + 1 ).ToString();
            tbCount.Text = Count.ToString();
        }

        private void _Cycle( int dir )
        {
            if( _browseList == null )
                return;
            if( _browseList.Count == 0 )
                return;

            // Wraps in both directions: from 0 with -1 to Count-1, from Count-1 with +1 to 0. From
            // -1 (not found), next gives 0 and previous gives the last entry.
            _curIndex += dir;
            if( _curIndex < 0 )
                _curIndex = _browseList.Count - 1;
            if( _curIndex >= _browseList.Count )
                _curIndex = 0;

            BaseObject o = _browseList[ _curIndex ];
            Article a = o as Article;
            ArticleMarker m = o as ArticleMarker;
            if( m != null )
                a = m.Article;
            if( a != null )
                CurrentArticle = a;
        }

        private void hlPrevious_RequestNavigate( object sender, System.Windows.Navigation.RequestNavigateEventArgs e )
        {
            _Cycle( -1 );
        }

        private void hlNext_RequestNavigate( object sender, System.Windows.Navigation.RequestNavigateEventArgs e )
        {
            _Cycle( 1 );
        }
    }
}
