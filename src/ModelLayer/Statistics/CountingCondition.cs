/*
 * Wraps one counting test for an article. The test is a predicate on any article, a predicate on
 * item articles, or membership in a collection, and each constructor sets only one of these.
 */
using System.Collections.Generic;
using System.Linq;
using GalreLia.ModelLayer.Articles;
using GalreLia.UILayer;

namespace GalreLia.ModelLayer.Statistics
{
	public class CountingCondition
	{
		public CountingCondition(System.Func<Article, bool> articleCondition)
		{
			ArticleCondition = articleCondition;
		}

		public CountingCondition(System.Func<ItemArticle, bool> itemCondition)
		{
			ItemCondition = itemCondition;
		}

		public CountingCondition(System.Collections.Generic.IEnumerable<Article> inCollection)
		{
			InCollection = inCollection;
		}

		public System.Func<Article,bool> ArticleCondition
		{ get; private set; }

        public System.Func<ItemArticle, bool> ItemCondition
        { get; private set; }

		public System.Collections.Generic.IEnumerable<Article> InCollection
		{ get; private set; }

		public bool Evaluate(Article art)
		{
			// The checks run in a fixed order, but private setters leave at most one of them
			// non-null.
			if (ArticleCondition != null)
			{
				return ArticleCondition(art);
			}
			if (InCollection != null)
			{
                return InCollection.Contains(art);
			}
			// An item predicate rejects articles that are not ItemArticle; with no test set,
			// Evaluate returns false.
			if (ItemCondition != null)
			{
				ItemArticle item = art as ItemArticle;
				if (item != null)
				{
					return ItemCondition(item);
				}
			}
			return false;
		}
	}
}
