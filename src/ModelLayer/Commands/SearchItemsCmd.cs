/*
 * Returns, as a new collection, the store items whose German or default name contains the search
 * text, ignoring case.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Commands
{
    public class SearchItemsCmd
    {
        public SearchItemsCmd()
        {

        }

        public ObservableCollection<ItemArticle> execute(string searchString)
        {
            ObservableCollection<ItemArticle> allItems = null;

            allItems = ObjectPool.Instance().Store.Items;
            // Both sides are upper-cased so the match ignores case; a null search string throws
            // here, and an empty one matches every item.
            string sstr = searchString.ToUpper();
            ObservableCollection<ItemArticle> resultList = new ObservableCollection<ItemArticle>();

            foreach (ItemArticle ai in allItems)
            {
                if (ai.NameGerman.ToUpper().Contains(sstr))
                {
                    resultList.Add(ai);
                }
                else if (ai.Name.ToUpper().Contains(sstr))
                {
                    resultList.Add(ai);
                }
            }

            return resultList;
        }
    }
}
