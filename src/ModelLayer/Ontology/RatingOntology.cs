/*
 * Groups item articles by an exact rating value and can also take items that have no rating.
 * Setting Rating or IncludesNull raises a change notification but does not regroup articles that
 * were already added.
 */
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Ontology
{
    public class RatingOntology : OntologyItem
    {
        private long _rating;
        private bool _includesNull;

        public RatingOntology(long id, string name, string nameDE, long rating, bool includesNull = false)
            : base(id, name)
        {
            NameGerman = nameDE;
            _rating = rating;
            _includesNull = includesNull;
        }

        public long Rating
        {
            get { return _rating; }
            set
            {
                _rating = value;
                _OriginalPropertyChanged("Rating");
            }
        }

        public bool IncludesNull
        {
            get { return _includesNull; }
            set
            {
                _includesNull = value;
                _OriginalPropertyChanged("IncludesNull");
            }
        }

        public void AddMatchingArticles(ObservableCollection<ItemArticle> fromList)
        {
            foreach (ItemArticle item in fromList)
            {
                // Example: with rating 3 and IncludesNull set, items rated 3 or unrated are added.
                // A null rating never equals 3, so it falls through to the second test.
                if (item.RatingOfArticle == _rating)
                {
                    AddArticle(item);
                }
                else if ((item.RatingOfArticle == null) && IncludesNull)
                {
                    AddArticle(item);
                }
            }
        }
    }
}
