/*
 * Goes through every item, set and compilation in the object pool's store, and for each one whose
 * HasInventory is false assigns null to OwnArticle (items) or RatingOfArticle (sets and
 * compilations); the effect of that assignment comes from those articles' setters.
 */
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Commands
{
    public class AddEmptyInventoryRecordsCmd
    {
        public AddEmptyInventoryRecordsCmd()
        {
        }

        public void execute()
        {
            foreach( ItemArticle ia in ObjectPool.Instance().Store.Items ) {
                if( !ia.HasInventory )
                    ia.OwnArticle = null;
            }
            foreach( SetArticle sa in ObjectPool.Instance().Store.Sets ) {
                if( ! sa.HasInventory )
                    sa.RatingOfArticle = null;
            }
            foreach( CompilationArticle ca in ObjectPool.Instance().Store.Compilations ) {
                if( ! ca.HasInventory )
                    ca.RatingOfArticle = null;
            }
        }
    }
}
