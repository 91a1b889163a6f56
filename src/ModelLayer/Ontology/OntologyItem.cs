/*
 * A named category that holds an observable list of articles. FlagsOntology fills that list from
 * item articles that pass a predicate given at construction, so one category can gather items by
 * any custom attribute test.
 */
using System.Windows;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;
using System.Linq;

namespace GalreLia.ModelLayer.Ontology {
    public class OntologyItem : NamedObject {
        /// <summary>
        /// Observable so bound views update as articles are added; AddArticle appends without
        /// checking for duplicates.
        /// </summary>
        private ObservableCollection<Article> _articles = new ObservableCollection<Article>();
        
        public OntologyItem( long id, string name ) : base( id, name ) {
        }

        public void AddArticle( Article article ) {
            _articles.Add( article );
        }

        public ObservableCollection<Article> Articles {
            get {
                return _articles;
            }
        }
    }

    //Ontology Item that contains an item of custom attributes by passing a function
    public class FlagsOntology : OntologyItem {
        System.Func<ItemArticle, bool> _criteria;
        public FlagsOntology( long id, string name, string nameGerman, System.Func<ItemArticle, bool> criteria ) : base( id, name ) {
            NameGerman = nameGerman;
            _criteria = criteria;
        }
        public void AddMatchingArticles( ObservableCollection<ItemArticle> fromList ) {
            // The lazy Where is run right away by the foreach. Every match is appended, so calling
            // twice with the same list adds each match twice.
            var selectedItems = fromList.Where( _criteria );
            foreach( var item in selectedItems ) {
                AddArticle( item );
            }
        }
    }
}
