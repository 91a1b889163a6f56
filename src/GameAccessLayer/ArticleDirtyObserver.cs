/*
 * Tracks whether an article has unsaved changes: any property change on the wrapped article sets
 * IsDirty, which raises its own change notification, and StoredIt clears it again after storing.
 */
using System.ComponentModel;

using GalreLia.Utilities;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.GameAccessLayer
{
    public class ArticleDirtyObserver : Subject
    {
        public ArticleDirtyObserver (Article art)
        {
            Article = art;
            // The handler is never detached, so the article's event keeps this observer reachable
            // for as long as the article lives.
            Article.PropertyChanged += _ArticlePropertyChanged;
        }

        private void _ArticlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           IsDirty = true;
        }

        bool _isDirty;
        public bool IsDirty 
        {
            get 
            {
                return _isDirty;
            }
            set
            {
                _isDirty = value;
                _PropertyChanged("IsDirty");
            }
        }
        public bool IsNew 
        { 
            get 
            {
                return Article.Id < 0;
            } 
        }

        public void StoredIt()
        {
            IsDirty = false; 
        }

        public Article Article { get; private set; }
    }
}
