/*
 * Describes a price band as an ontology item with optional lower and upper bounds, and collects
 * articles from a given collection whose price fits that band. Changing either bound raises the
 * inherited change notification, and AddMatchingArticles reads the bounds as they are at the time
 * of the call.
 */
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Ontology
{
    public class PriceOntology : OntologyItem
    {
        private double? _fromPrice;

        private double? _toPrice;

        /// <summary>
        /// Bounds are stored as given; if fromPrice is not below toPrice, no priced article can
        /// match.
        /// </summary>
        public PriceOntology(long id, string name, string nameDE, double? fromPrice, double? toPrice) : base(id, name)
        {
            NameGerman = nameDE;
            _fromPrice = fromPrice;
            _toPrice = toPrice;
        }

        public double? FromPrice
        {
            get { return _fromPrice; }
            set
            {
                _fromPrice = value;
                _OriginalPropertyChanged("FromPrice");
            }
        }

        public double? ToPrice
        {
            get { return _toPrice; }
            set
            {
                _toPrice = value;
                _OriginalPropertyChanged("ToPrice");
            }
        }

        public void AddMatchingArticles(ObservableCollection<ItemArticle> fromList)
        {
            foreach (ItemArticle a in fromList)
            {
                // A band with both bounds takes the priced articles inside it; the band without
                // bounds takes the articles with no price.
                if (a.Price.HasValue && _fromPrice.HasValue && _toPrice.HasValue)
                {
                    // Lower bound is exclusive and upper inclusive: a 10–20 band takes 20 but not
                    // 10, so adjacent bands do not share an edge price.
                    if (a.Price > _fromPrice && a.Price <= _toPrice)
                    {
                        AddArticle(a);
                    }
                }
                else
                {
                    // A band with only one bound set matches no article at all, priced or
                    // unpriced.
                    if (!a.Price.HasValue && !_fromPrice.HasValue && !_toPrice.HasValue)
                    {
                        AddArticle(a);
                    }
                }
            }
        }
    }
}
