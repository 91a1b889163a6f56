/*
 * Computes counts, prices and ratings for one composite article. Separate StoreCounter instances
 * cover its direct children and all its leaf items, some of them with filters for set-only or
 * stand-alone articles. A group of five counters buckets the leaves by star rating. The
 * constructor builds the counters and runs UpdateStatistics once. Later changes to the composite
 * show up only after UpdateStatistics is called again. The getters read the counters, except
 * GetMinimumPriceToOwnAll, which walks the direct children directly each time it is called.
 */
using System;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Statistics
{
    public class CompositeStatistics
    {
        private CompositeArticle _comp;
        /// <summary>
        /// Counters over direct children, which are reset to DirectArticles.Count; the SetOnly
        /// variant only tallies articles that pass its filter.
        /// </summary>
        private StoreCounter _directCnt;
        private StoreCounter _directSetOnlyCnt;

        /// <summary>
        /// Counters over every leaf in AllItems, as a whole, as stand-alone only, and as set-only.
        /// </summary>
        private StoreCounter _allCnt;
        private StoreCounter _allStandAloneCnt;
        private StoreCounter _allSetOnlyCnt;

        private StoreCounterGroup _allRatingCntGrp;

        public CompositeStatistics(CompositeArticle comp)
        {
            _comp = comp;
            _directCnt = new StoreCounter(comp.Name_EN_DE, comp.Name_EN_DE, comp.DirectArticles.Count, comp);
            _directSetOnlyCnt = new StoreCounter(comp.Name_EN_DE, comp.Name_EN_DE, comp.DirectArticles.Count, comp);
            _directSetOnlyCnt.Filter = new CountingCondition((p) => p.SetOnly == true);

            _allCnt = new StoreCounter(comp.Name_EN_DE, comp.Name_EN_DE, comp.DirectArticles.Count, comp);
            _allStandAloneCnt = new StoreCounter(comp.Name_EN_DE, comp.Name_EN_DE, comp.DirectArticles.Count, comp);
            _allStandAloneCnt.Filter = new CountingCondition((p) => !p.isNotStandAlone());
            _allSetOnlyCnt = new StoreCounter(comp.Name_EN_DE, comp.Name_EN_DE, comp.DirectArticles.Count, comp);
            _allSetOnlyCnt.Filter = new CountingCondition((p) => p.SetOnly == true);

            _allRatingCntGrp = new StoreCounterGroup("", 0);

            // One counter per star value 1 to 5. Each filter matches one exact rating, so null and
            // 0 ratings fall into none of them.
            StoreCounter starCntRating1 = new StoreCounter("0", "*", 0, null);
            StoreCounter starCntRating2 = new StoreCounter("0", "**", 0, null);
            StoreCounter starCntRating3 = new StoreCounter("0", "***", 0, null);
            StoreCounter starCntRating4 = new StoreCounter("0", "****", 0, null);
            StoreCounter starCntRating5 = new StoreCounter("0", "*****", 0, null);

            starCntRating1.Filter = new CountingCondition(item => item.RatingOfArticle == 1);
            starCntRating2.Filter = new CountingCondition(item => item.RatingOfArticle == 2);
            starCntRating3.Filter = new CountingCondition(item => item.RatingOfArticle == 3);
            starCntRating4.Filter = new CountingCondition(item => item.RatingOfArticle == 4);
            starCntRating5.Filter = new CountingCondition(item => item.RatingOfArticle == 5);

            _allRatingCntGrp.AddCounter(starCntRating1);
            _allRatingCntGrp.AddCounter(starCntRating2);
            _allRatingCntGrp.AddCounter(starCntRating3);
            _allRatingCntGrp.AddCounter(starCntRating4);
            _allRatingCntGrp.AddCounter(starCntRating5);

            UpdateStatistics();
        }

        public void UpdateStatistics()
        {
            // Reset before counting, so repeated calls recount from zero instead of accumulating.
            _directCnt.Reset(_comp.DirectArticles.Count);
            _directSetOnlyCnt.Reset(_comp.DirectArticles.Count);

            foreach (ArticleMarker am in _comp.DirectArticles)
            {
                _directCnt.Increase(am);
                _directSetOnlyCnt.Increase(am.Article);
            }

            // Counts leaf items that carry a non-zero rating, and that count is passed to the
            // rating group as its base.
            long nofRated = 0;
            foreach (ArticleMarker am in _comp.AllItems)
            {
                // Every AllItems entry must be an ItemArticle: the cast result is used with no
                // null check.
                ItemArticle a = am.Article as ItemArticle;
                if (a.RatingOfArticle.HasValue)
                {
                    // Example: ratings 3, 0, null and 5 give nofRated 2, the base for the five
                    // rating buckets.
                    if (a.RatingOfArticle != 0)
                    {
                        nofRated++;
                    }
                }
            }

            _allCnt.Reset(_comp.AllItems.Count);
            _allStandAloneCnt.Reset(_comp.AllItems.Count);
            _allSetOnlyCnt.Reset(_comp.AllItems.Count);
            _allRatingCntGrp.ResetCounters(nofRated);
            // One pass feeds the same leaf to all four leaf counters; each counter's filter
            // decides whether it counts.
            foreach (ArticleMarker am in _comp.AllItems)
            {
                ItemArticle a = am.Article as ItemArticle;
                _allCnt.Increase(a);
                _allRatingCntGrp.IncreaseCounter(a);
                _allStandAloneCnt.Increase(a);
                _allSetOnlyCnt.Increase(a);
            }
        }

        public long GetDirectSetOnlyCount()
        {
            return _directSetOnlyCnt.NofItems;
        }

        public long GetLeafCount()
        {
            return _allCnt.NofItems;
        }

        public long GetLeafOwnedCount()
        {
            return _allCnt.NofOwned;
        }

        public long GetLeafSetOnlyCount()
        {
            return _allSetOnlyCnt.NofItems;
        }

        public double? GetDirectTotalPrice()
        {
            return _directCnt.SumPrice;
        }

        public double? GetLeafTotalPrice()
        {
            return _allCnt.SumPrice;
        }

        public double? GetDirectMarkedPrice()
        {
            return _directCnt.SumMarkedPrice;
        }

        /// <summary>
        /// Cheapest known cost of owning everything directly in the composite. Unowned items add
        /// their price, child composites add their own minimum, and owned items add nothing. The
        /// result is capped at the composite's own price. Example: unowned items at 4.0 and 6.0
        /// with a composite price of 8.0 give sum 10.0, so 8.0 is returned.
        /// </summary>
        public double? GetMinimumPriceToOwnAll()
        {
            double sum = 0.0;
            bool found = false;

            foreach (ArticleMarker am in _comp.DirectArticles)
            {
                double? price = null;

                ItemArticle i = am.Article as ItemArticle;
                if (i != null)
                {
                    // An unowned set-only item cannot be bought alone, so the whole set's price is
                    // returned at once, even when that price is null.
                    if ((i.SetOnly == true) && ((i.OwnArticle != true) || (!i.OwnArticle.HasValue)))
                    {
                        return _comp.Price;
                    }
                }

                CompositeArticle c = am.Article as CompositeArticle;
                if (c != null)
                {
                    price = c.MinimumPriceToOwnAll;
                }
                if (i != null) 
                {
                    if ((i.OwnArticle != true) || (!i.OwnArticle.HasValue))
                    {
                        price = i.Price;
                    }
                }
                if (price != null)
                {
                    found = true;
                    sum += (double)price;
                }
            }
            // No child gave a price, for example when every item is owned, so the result is null
            // rather than 0.
            if (found == false)
            {
                return null;
            }
            else
            {
                // With no set price there is nothing to cap against, so the summed price stands.
                if ((found) && (_comp.Price == null)) return sum;

                if (sum > _comp.Price) return _comp.Price;
                return sum;
            }
        }

        public long GetLeafStandAloneCount()
        {
            return _allStandAloneCnt.NofItems;
        }

        public long GetLeafStandAloneOwnedCount()
        {
            return _allStandAloneCnt.NofOwned;
        }

        public long GetLeafStandAloneOwnedPercentage()
        {
            return _allStandAloneCnt.PercentageOwned;
        }

        public double GetLeafAverageRating()
        {
            return _allCnt.AvgRating;
        }

        /// <summary>
        /// Returns the live group, so its values change after each later UpdateStatistics.
        /// </summary>
        public StoreCounterGroup GetRatingCategories()
        {
            return _allRatingCntGrp;
        }
    }
}
