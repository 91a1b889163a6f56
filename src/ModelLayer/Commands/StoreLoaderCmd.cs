/*
 * Rebuilds the whole store from storage in one pass. Change and dirty mediation are switched off,
 * every store collection is cleared, and a ConcreteObjectFactory fills local collections from the
 * Access database when it is installed, otherwise from XML, and then loads inventories from XML.
 * The loaded objects are added to the store, correction and hierarchy commands run, user data and
 * the search index follow, the prepared inventory becomes current, and fixed languages, price,
 * flag and rating categories and tag groups are filled from the items. Set and compilation stats
 * are refreshed last, and mediation is switched back on only at the end.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalreLia.DataAccessLayer;
using GalreLia.DataAccessLayer.MSAccess;
using GalreLia.DataAccessLayer.XML;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer.Sims3Store;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Commands {
	public class StoreLoaderCmd {
		private Store _store;

		public StoreLoaderCmd(Store store) {
			_store = store;
		}


		public void execute()
		{
			//deactivate changeMediation, so we don'T want have the store modified as soon as we create the ObservableCollections
			_store.DisableChangeMediation();
			_store.DisableDirtyMediation();

			// Clearing first means running the loader again replaces the data instead of adding
			// duplicates.
			_store.Categories.Clear();
			_store.PriceCategories.Clear();
			_store.FlagsCategories.Clear();
			_store.RatingCategories.Clear();
			_store.Sets.Clear();
			_store.Dependants.Clear();
			_store.Items.Clear();
			_store.Compilations.Clear();
			_store.Inventories.Clear();
			_store.Languages.Clear();

			var sets = new ObservableCollection<SetArticle>();
			var items = new ObservableCollection<ItemArticle>();
			var compilations = new ObservableCollection<CompilationArticle>();
			var categories = new ObservableCollection<CategoryOntology>();
			var inventories = new ObservableCollection<Inventory.Inventory>();
			var dependants = new ObservableCollection<Dependant>();

			// The factory writes loaded objects into these local collections, which are handed to
			// the store only after loading finishes.
			var fac = new ConcreteObjectFactory(sets, items, dependants, categories, compilations, inventories,
			                                            ObjectPool.Instance().Tags);

			var xml = new XMLFacade();
			var access = new MSAccessDB();
			// LOAD ALL DATA FROM THE FILES

			//load from access or xml
			if (Installation.IsAccessDBInstalled()) {
				access.LoadAll(fac);
			}
			else {
				xml.LoadStore(fac);
			}

			//load user data from xml
			xml.LoadInventories(fac);

			//ADD OBJECTS TO THE STORE 

			// sort as there can be new files which needs different sorting
			_store.AddSets(sets.OrderBy(set => set.Name_EN_DE));
			// Sets, items, compilations and categories are added sorted by Name_EN_DE; inventories
			// and dependants keep their load order.
			_store.AddItems(items.OrderBy(item => item.Name_EN_DE));
			_store.AddCompilations(compilations.OrderBy(comp => comp.Name_EN_DE));
			_store.AddCategories(categories.OrderBy(cat => cat.Name_EN_DE));
			_store.AddInventories(inventories);
			_store.AddDependants(dependants);


			// DATA CORRECTIONS

			var actTagAC = new AutoCorrectTagsCmd(_store.Items);
			actTagAC.execute();
			
			var actFPA = new AutoCorrectFilePathsCmd(_store.Items, _store.Sets, _store.Compilations);
			actFPA.execute();

			// SPECIALS CREATING
			var actAH = new ArticleHierarchyCreatorCmd(_store.Compilations, _store.Sets, _store.Items);
			// Runs after the corrections, so the hierarchy is built from corrected items.
			actAH.execute();

			var actCC = new CreateDefaultCategoryCmd();
			actCC.execute();
			
			xml.LoadUserData(fac);
			
			//search index
			var actSI = new SearchIndexerCmd();
			actSI.execute();

            // Article.Inventory reads ObjectPool.Instance().Store.CurrentInventory, so every
            // inventory access from here on, including the empty-record command, uses the prepared
            // inventory.
            _store.SetCurrentInventoryToPrepared();

			//add empty record to inventory 
			var actAerti = new AddEmptyInventoryRecordsCmd();
			actAerti.execute();

			var actSRDC = new SetReleaseDateCmd();
			actSRDC.execute(_store.Sets, _store.Compilations);

			_store.Languages.Add("DE");
			_store.Languages.Add("EN");

			// PriceCategory
			_store.PriceCategories.Add(new PriceOntology(0, "free", "gratis", -100000, 0));
			// Each price category gets a pair of bounds, for example 25 and 50 for "50 simpoints";
			// "unknown" gets null for both.
			_store.PriceCategories.Add(new PriceOntology(1, "25 simpoints", "25 Simpoints", 0, 25));
			_store.PriceCategories.Add(new PriceOntology(2, "50 simpoints", "50 Simpoints", 25, 50));
			_store.PriceCategories.Add(new PriceOntology(3, "75 simpoints", "75 Simpoints", 50, 75));
			_store.PriceCategories.Add(new PriceOntology(4, "100 simpoints", "100 Simpoints", 75, 100));
			_store.PriceCategories.Add(new PriceOntology(5, "200 simpoints", "200 Simpoints", 100, 200));
			_store.PriceCategories.Add(new PriceOntology(6, "> 200 simpoints", ">200 Simpoints", 200, 2000000));
			_store.PriceCategories.Add(new PriceOntology(7, "unknown", "unbekannt", null, null));

			// Categories are matched only against store items, not sets or compilations.
			foreach (var cat in _store.PriceCategories) {
				cat.AddMatchingArticles(_store.Items);
			}
			
			// Flags Categores
			_store.FlagsCategories.Add(new FlagsOntology(0, "discontinued", "nicht mehr verfügbar", p => p.Discontinued == true));
			
			// Each predicate compares with true, so an article whose flag is null or false is left
			// out; for example Discontinued null does not match "discontinued".
			_store.FlagsCategories.Add(new FlagsOntology(1, "Ingame store only", "nur im Ingame Store", p => p.IngameStoreOnly == true));
			_store.FlagsCategories.Add(new FlagsOntology(2, "only as part of a set", "nur als Teil eines Sests", p => p.SetOnly == true));
			_store.FlagsCategories.Add(new FlagsOntology(3, "sold as single item only", "nur einzeln verkauft", p => p.Single == true));
			_store.FlagsCategories.Add(new FlagsOntology(4, "US only", "nur in den USA", p => p.USSiteOnly == true));
			
			foreach (var cat in _store.FlagsCategories) {
				cat.AddMatchingArticles(_store.Items);
			}


			// Rating Categories
			_store.RatingCategories.Add(new RatingOntology(0, "5 stars", "5 Sterne", 5, false));
			_store.RatingCategories.Add(new RatingOntology(0, "4 stars", "4 Sterne", 4, false));
			_store.RatingCategories.Add(new RatingOntology(0, "3 stars", "3 Sterne", 3, false));
			_store.RatingCategories.Add(new RatingOntology(0, "2 stars", "2 Sterne", 2, false));
			_store.RatingCategories.Add(new RatingOntology(0, "1 stars", "1 Sterne", 1, false));
			_store.RatingCategories.Add(new RatingOntology(0, "not rated", "unbewertet", 0, true));

			foreach (var cat in _store.RatingCategories) {
				cat.AddMatchingArticles(_store.Items);
			}

			
			//Fill article belongings of tags
			ObjectPool.Instance().Tags.GenderAgeClothingCategoryGroup.AddMatchingArticles(_store.Items);
			ObjectPool.Instance().Tags.HairByGenderAgeGroup.AddMatchingArticles(_store.Items);
			ObjectPool.Instance().Tags.ObjectsByFunctionGroup.AddMatchingArticles(_store.Items);
			ObjectPool.Instance().Tags.ObjectsByRoomGroup.AddMatchingArticles(_store.Items);
			ObjectPool.Instance().Tags.BuildGroup.AddMatchingArticles(_store.Items);
			ObjectPool.Instance().Tags.SpecialGroup.AddMatchingArticles(_store.Items);

			ObjectPool.Instance().Tags.GenderAgeClothingCategoryGroup.RemoveTagsWithNoArticles();
			ObjectPool.Instance().Tags.HairByGenderAgeGroup.RemoveTagsWithNoArticles();
			ObjectPool.Instance().Tags.ObjectsByRoomGroup.RemoveTagsWithNoArticles();
			ObjectPool.Instance().Tags.ObjectsByFunctionGroup.RemoveTagsWithNoArticles();
			ObjectPool.Instance().Tags.BuildGroup.RemoveTagsWithNoArticles();

			
			// refresh set stats
			foreach (var set in ObjectPool.Instance().Store.Sets) {
				set.RefreshStats();
			}

			foreach (var comp in ObjectPool.Instance().Store.Compilations)
			{
				comp.RefreshStats();
			}
			

			// Mediation comes back on only after all loading and corrections, so none of the
			// changes above count as modifications.
			_store.EnableChangeMediation();
			_store.EnableDirtyMediation();
		}
	}
}
