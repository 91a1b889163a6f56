/*
 * Puts every store article that has no category into a new placeholder category and adds that
 * category to the shared store.
 */
namespace GalreLia.ModelLayer.Commands {
    using GalreLia.DataAccessLayer.MSAccess;
    using GalreLia.DataAccessLayer.XML;
    using GalreLia.GameAccessLayer;
    using GalreLia.GameAccessLayer.PackageFileReader;
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Inventory;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.ModelLayer.Sims3Store;
    using GalreLia.Utilities;

    public class CreateDefaultCategoryCmd {
        public CreateDefaultCategoryCmd() {
        }

        public void execute() {
            Store store = ObjectPool.Instance().Store;
            // Each call builds a new category, so running execute twice adds two placeholder
            // categories.
            CategoryOntology category = new CategoryOntology(-1, "<none>");
            category.NameGerman = "<keine>";
            foreach(ItemArticle art in store.Items) {
                if(art.Category == null) {
                    category.Articles.Add(art);
                    // The link is set on both sides, so the category lists the article and the
                    // article points back to it.
                    art.Category = category;
                }
            }
            // The category is added even when no article lacked one, so it can be empty.
            store.Categories.Add(category);
        }
    }
}
