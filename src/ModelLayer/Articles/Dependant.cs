/*
 * Marks an article that depends on a single ItemArticle, held in Item; the setter stores the new
 * value and then reports "Item" through the inherited _OriginalPropertyChanged.
 */
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.ModelLayer.Articles
{
    public class Dependant : Article
    {
        #region Constructor
        public Dependant(long id, string name)
            : base(id, name)
        {
        }
        #endregion

        #region Attributes
        ItemArticle _item = null;
        #endregion


        #region Properties
        public ItemArticle Item
        {
            get { return _item; }
            set 
            {
                _item = value;
                _OriginalPropertyChanged("Item");
            }
        }
        #endregion
    }
}
