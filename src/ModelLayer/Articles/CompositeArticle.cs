/*
 * An abstract article that holds child articles and exposes their aggregates (leaf and direct
 * counts, prices, ratings) by forwarding each read to a protected CompositeStatistics object.
 * Subclasses must assign Stats; the property getters read it without a null check, while
 * RefreshStats and the change callbacks skip the update when it is null. When a mark, ownership or
 * rating change reaches this article, the callbacks first recompute the statistics and then raise
 * change notifications for the affected derived properties, so listeners read fresh values.
 */
using System.Collections.ObjectModel;

namespace GalreLia.ModelLayer.Articles
{
    public abstract class CompositeArticle : Article
    {
        public CompositeArticle(long setId, string setName):base(setId, setName)
        { 
        }

        #region Properties
        /// <summary>
        /// Not assigned in this class; every getter below dereferences it directly, so it must be
        /// set before any of them is read.
        /// </summary>
        protected GalreLia.ModelLayer.Statistics.CompositeStatistics Stats
        {
            get;
            set;
        }

        public long CountArticles
        {
            get
            {
                return Stats.GetLeafCount();
            }
        }

        public long CountOwnedArticles
        {
            get
            {
                return Stats.GetLeafOwnedCount();
            }
        }

        public long CountStandaloneArticles
        {
            get
            {
                return Stats.GetLeafStandAloneCount();
            }
        }

        public long CountOwnedStandaloneArticles
        {
            get
            {
                return Stats.GetLeafStandAloneOwnedCount();
            }
        }

        public bool ContainsNoSetOnlyItem
        {
            get
            {
                return Stats.GetLeafSetOnlyCount() == 0;
            }
        }

        public bool ContainsNoSetOnlyDirectItem
        {
            get
            {
                return Stats.GetDirectSetOnlyCount() == 0;
            }
        }

        public double? MinimumPriceToOwnAll
        {
            get
            {
                return Stats.GetMinimumPriceToOwnAll();
            }
        }
        public double? DirectTotalPrice
        {
            get
            {
                return Stats.GetDirectTotalPrice();
            }
        }

        /// <summary>
        /// Ratio of this article's own Price to the summed direct prices, not a percentage: Price
        /// 20 and a direct total of 80 give 0.25.
        /// </summary>
        public double? DirectPercentualPrice
        {
            get
            {
                double? myprice = this.Price;
                double? sumprice = Stats.GetDirectTotalPrice();
                // Either value missing makes the ratio unknown, so null is returned instead of a
                // number.
                if(!myprice.HasValue || !sumprice.HasValue)
                {
                    return null;
                }
                return myprice.Value / sumprice.Value;
            }
        }
        public double? LeafTotalPrice
        {
            get
            {
                return Stats.GetLeafTotalPrice();
            }
        }

        /// <summary>
        /// Same ratio as DirectPercentualPrice, but the divisor is the summed leaf prices.
        /// </summary>
        public double? LeafPercentualPrice
        {
            get
            {
                double? myprice = this.Price;
                double? sumprice = Stats.GetLeafTotalPrice();
                if (!myprice.HasValue || !sumprice.HasValue)
                {
                    return null;
                }
                return myprice.Value / sumprice.Value;
            }
        }

        public double? DirectMarkedPrice
        {
            get
            {
               return Stats.GetDirectMarkedPrice();
            }
        }

        public double PercentOwnedStandaloneArticles
        {
            get
            {
                return Stats.GetLeafStandAloneOwnedPercentage();
            }
        }

        public double AverageRating
        {
            get
            {
                return Stats.GetLeafAverageRating();
            }
        }

        public GalreLia.ModelLayer.Statistics.StoreCounterGroup RatingCategories
        {
            get
            {
                return Stats.GetRatingCategories();
            }
        }

        /// <summary>
        /// A new GetRatingCategories call on each read, so the returned collection is whatever that
        /// group currently holds.
        /// </summary>
        public ObservableCollection<GalreLia.ModelLayer.Statistics.StoreCounter> RatingCounters
        {
            get
            {
                return Stats.GetRatingCategories().Counters;
            }
        }
        #endregion


        /// <summary>
        /// Lets callers recompute the aggregates without a change event; it does nothing while
        /// Stats is unset.
        /// </summary>
        public void RefreshStats()
        {
            if (Stats != null)
            {
                Stats.UpdateStatistics();
            }
        }

        #region Protected Callbacks For Propagated Change Events
        /// <summary>
        /// Base handling runs first, then the statistics are recomputed before DirectMarkedPrice is
        /// announced, so a listener that reads it gets the updated value.
        /// </summary>
        protected override void OnMarkChanged(BaseObject obj)
        {
            base.OnMarkChanged(obj);
            if (Stats != null)
            {
                Stats.UpdateStatistics();
            }
            _DerivedPropertyChanged("DirectMarkedPrice");
        }

        /// <summary>
        /// Only the ownership-dependent properties are announced; counts that ignore ownership are
        /// left without a notification.
        /// </summary>
        protected override void OnOwnChanged(BaseObject subject)
        {
            base.OnOwnChanged(subject);
            if (Stats != null)
            {
                Stats.UpdateStatistics();
            }
            _DerivedPropertyChanged("MinimumPriceToOwnAll");
            _DerivedPropertyChanged("CountOwnedArticles");

            _DerivedPropertyChanged("CountOwnedStandaloneArticles");

            _DerivedPropertyChanged("PercentOwnedStandaloneArticles");
        }

        /// <summary>
        /// Unlike the other two callbacks, the statistics update and the rating notifications
        /// happen before the base call.
        /// </summary>
        protected override void OnRatingChanged(BaseObject subject)
        {
            if (Stats != null)
            {
                Stats.UpdateStatistics();
            }
            _DerivedPropertyChanged("AverageRating");
            _DerivedPropertyChanged("RatingCategories");
            _DerivedPropertyChanged("RatingCounters");
            base.OnRatingChanged(subject);
        }
#endregion
}//CompositeArticle
}//namespace Articles
