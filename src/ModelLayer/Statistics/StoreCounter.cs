/*
 * Accumulates statistics for a group of articles: item counts, ratings, ownership and price sums,
 * plus percentages measured against a total item count. Callers construct the counter or Reset it
 * with that total, then feed articles or article markers one at a time through Increase, where an
 * optional Filter drops articles that do not satisfy it. Each counted item recomputes the
 * percentages and the average rating, and UpdateTotalNofItems recomputes them when only the total
 * changes.
 */
using GalreLia.Utilities;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Statistics
{
    public class StoreCounter : Subject
    {
        public StoreCounter(string group, string name, long totalNofItems, BaseObject link=null)
        {
            Group = group;
            Name = name;
            Link = link;
            Filter = null;

            // A new counter therefore starts at 0 percent of items and 100 percent owned.
            Reset(totalNofItems);
        }

        public string Group { get; set; }
        public string Name { get; set; }
        public BaseObject Link { get; set; }

        public CountingCondition Filter { get; set; }

        long _nofItems;
        public long NofItems
        {
            get { return _nofItems; }
            private set
            {
                _nofItems = value;
                _PropertyChanged("NofItems");
            }
        }
        long _percentageOfItems;
        public long PercentageOfItems 
        {
            get { return _percentageOfItems; }
            private set
            {
                _percentageOfItems = value;
                _PropertyChanged("PercentageOfItems");               
            }
        }


        /// <summary>
        /// Only NofItems, PercentageOfItems and NofOwned raise PropertyChanged; the remaining
        /// values change without notification.
        /// </summary>
        public long NofRatings { get; private set; }
        public long SumRatings { get; private set; }
        public double AvgRating { get; private set; }

        long _nofOwned;
        public long NofOwned
        {
            get { return _nofOwned; }
            private set
            {
                _nofOwned = value;
                _PropertyChanged("NofOwned");
            }
        }
        public long PercentageOwned { get; private set; }

        public long TotalNofItems { get; private set; }

        public double? SumPrice { get; private set; }
        public double? SumOwnedPrice { get; private set; }
        public double? SumNotOwnedPrice { get; private set; }
        public double? SumMarkedPrice { get; private set; }

        public void Reset(long totalNofItems)
        {
            TotalNofItems = totalNofItems;

            NofItems = 0;
            PercentageOfItems = 0;
            NofRatings = 0;
            SumRatings = 0;
            AvgRating = 0;
            NofOwned = 0;
            // With no items counted, ownership is reported as 100 percent, the same fallback
            // _UpdateDependant uses.
            PercentageOwned = 100;
            SumOwnedPrice = null;
            SumNotOwnedPrice = null;
            SumPrice = null;
            SumMarkedPrice = null;
    }

        public void Increase(ArticleMarker am)
        {
          // The marker overload counts the article and also adds its price to SumMarkedPrice when
          // it is marked; the Article overload skips that step.
          if (Filter != null && !Filter.Evaluate(am.Article)) return;
          _UpdateForItem(am.Article);
          _UpdateForMarker(am);
        }

        public void Increase(Article art)
        {
            if ( Filter != null && !Filter.Evaluate(art)) return;
            _UpdateForItem(art);
        }

        private void _UpdateForMarker(ArticleMarker am)
        {
            if (!am.IsMarked) return;
            SumMarkedPrice = NullableUtils.Add(SumMarkedPrice, am.Article.Price);
        }

        private void _UpdateForItem(Article art)
        {
            ++NofItems;
            SumPrice = NullableUtils.Add(SumPrice, art.Price);

            // Null, zero and negative ratings are ignored, so ratings 4, 0 and 2 give NofRatings
            // 2, SumRatings 6 and AvgRating 3.0.
            if (art.RatingOfArticle != null && art.RatingOfArticle > 0)
            {
                ++NofRatings;
                SumRatings += (long)art.RatingOfArticle;
            }
            // A null or false OwnArticle counts as not owned, so its price goes to
            // SumNotOwnedPrice.
            if ( art.OwnArticle == true && art.OwnArticle != null )
            {
                SumOwnedPrice = NullableUtils.Add(SumOwnedPrice, art.Price);
                ++NofOwned;
            }
            else
            {
                SumNotOwnedPrice = NullableUtils.Add(SumNotOwnedPrice, art.Price);
            }
            _UpdateDependant();
        }

        public void UpdateTotalNofItems(long totalNofItems)
        {
            TotalNofItems = totalNofItems;
            _UpdateDependant();
        }

        private void _UpdateDependant()
        {
            // Integer division truncates, so 1 of 3 items gives 33, and a total of zero or less
            // reports 100.
            PercentageOfItems = TotalNofItems > 0 ? NofItems * 100 / TotalNofItems : 100;
            AvgRating = NofRatings > 0 ? SumRatings * 1.0 / NofRatings : 0L;

            // The same truncation applies here: 2 owned out of 3 counted items gives 66.
            PercentageOwned = NofItems > 0 ? NofOwned * 100 / NofItems : 100;
        }
    }
}
