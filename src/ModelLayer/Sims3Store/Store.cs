/*
 * Holds the loaded store catalogue in observable collections: articles by kind, ontology
 * categories, inventories and languages, plus two string-keyed article lookups. Constructing a
 * Store registers it as BaseObject's notification and dirty mediator, so the most recently built
 * Store receives every mediated event. Dirty events are pushed to the owning inventory. Own and
 * Rating changes on a record are carried up through the item's parent composites and their
 * markers. Both kinds of mediation start disabled until the caller enables them. The store also
 * chooses the current inventory from a prepared id, a configured default name or a fallback.
 */
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer.Ontology;
using System.Linq;
using System.Collections.Generic;

namespace GalreLia.ModelLayer.Sims3Store
{
	public class Store : NamedObject, INotificationMediator, IDirtyMediator
	{
        /// <summary>
        /// Backing field for CurrentInventory; it stays null until SetCurrentInventoryToPrepared
        /// assigns it.
        /// </summary>
        private Inventory.Inventory _inventory = null;

        public Store()
            : base(BaseObject.GetNextId(), "The Sims 3 Store")
		{
            // These are static registrations, so constructing a second Store takes them over from
            // the first.
            BaseObject.NotificationMediator = this;
            BaseObject.DirtyMediator = this;
            
            NameGerman = "Die Sims 3 Store";
		    
			Categories = new ObservableCollection<CategoryOntology>();
            Sets = new ObservableCollection<SetArticle>();
            Items = new ObservableCollection<ItemArticle>();
            Dependants = new ObservableCollection<Dependant>();
            Compilations = new ObservableCollection<CompilationArticle>();
		    PriceCategories = new ObservableCollection<PriceOntology>();
		    FlagsCategories = new ObservableCollection<FlagsOntology>();
		    RatingCategories = new ObservableCollection<RatingOntology>();
            Inventories = new ObservableCollection<Inventory.Inventory>();

            Languages = new ObservableCollection<string>();

            // Both lookups start empty, and nothing in this class fills them.
            Sims3PackIndex = new Dictionary<string, List<Article>>();
            PackageFileIndex = new Dictionary<string, List<Article>>();
	    }

	    public ObservableCollection<SetArticle> Sets { get; private set; }
		public ObservableCollection<ItemArticle> Items { get; private set; }
	    public ObservableCollection<Dependant> Dependants { get; private set; }
        public ObservableCollection<CompilationArticle> Compilations { get; private set; }
        public ObservableCollection<Inventory.Inventory> Inventories { get; private set; }

		public ObservableCollection<CategoryOntology> Categories { get; private set; }
		public ObservableCollection<PriceOntology> PriceCategories { get; private set; }
		public ObservableCollection<FlagsOntology> FlagsCategories { get; private set; }
	    public ObservableCollection<RatingOntology> RatingCategories { get; private set; }

        public ObservableCollection<string> Languages { get; private set; }

        /// <summary>
        /// Each key maps to a list, so several articles can share one key.
        /// </summary>
        public Dictionary<string, List<Article>> Sims3PackIndex { get; private set; }
        public Dictionary<string, List<Article>> PackageFileIndex { get; private set; }

        /// <summary>
        /// Appends in enumeration order with no duplicate check; each Add raises its own collection
        /// change notification. The other Add methods below behave the same way.
        /// </summary>
        public void AddSets(IEnumerable<SetArticle> sets)
		{
			foreach(var a in sets)
			{
				Sets.Add(a);
			}
		}

        public void AddItems(IEnumerable<ItemArticle> items)
		{
			foreach (var a in items)
			{
				Items.Add(a);
			}
		}

        public void AddDependants(IEnumerable<Dependant> deps)
        {
            foreach (var a in deps)
            {
                Dependants.Add(a);
            }
        }

        public void AddCompilations(IEnumerable<CompilationArticle> comps)
        {
            foreach (var a in comps)
            {
                Compilations.Add(a);
            }
        }

        public void AddInventories(IEnumerable<Inventory.Inventory> invs)
        {
            foreach (var a in invs)
            {
                Inventories.Add(a);
            }
        }

        public void AddCategories(IEnumerable<CategoryOntology> cats)
        {
            foreach (var a in cats)
            {
                Categories.Add(a);
            }
        }

        /// <summary>
        /// Searches items, then sets, then compilations, then dependants, and returns the first
        /// article whose PackageIds contain the id. An id listed by both an item and a set
        /// therefore resolves to the item. Returns null when no collection lists it.
        /// </summary>
        public Article FindArticle(string packageId)
        {
            var item = Items.FirstOrDefault(i => i.PackageIds.Contains(packageId));

            if (item != null)
            {
                return item;
            }

            // no items found -> search in sets
            var set = Sets.FirstOrDefault(s => s.PackageIds.Contains(packageId));
            if (set != null)
            {
                return set;
            }

            // no sets found -> search in compilations
            var cpi = Compilations.FirstOrDefault(c => c.PackageIds.Contains(packageId));
            if (cpi != null)
            {
                return cpi;
            }

            // no compilations found -> search for dependants
            var dpd = Dependants.FirstOrDefault(d => d.PackageIds.Contains(packageId));

            return dpd;
        }

        /// <summary>
        /// The private setter also announces CurrentInventoryName, because that name is derived
        /// from this value and bound views would otherwise keep the old name.
        /// </summary>
        public Inventory.Inventory CurrentInventory
        {
            get { return _inventory; }
            private set
            {
                _inventory = value;
                
                _OriginalPropertyChanged("CurrentInventory");
                _DerivedPropertyChanged("CurrentInventoryName");
            }
        }

        public string CurrentInventoryName
        {
            get
            {
                // Before any inventory is chosen this returns an empty string rather than null.
                if (_inventory == null)
                {
                    return "";
                }

                return _inventory.Name;
            }
        }

        /// <summary>
        /// Persistent id of the inventory that the next SetCurrentInventoryToPrepared call should
        /// select; set it before that call.
        /// </summary>
        public long PreparedCurrentInventoryPersistentId { get; set; }

        /// <summary>
        /// Chooses in priority order: the inventory whose PersistentId equals the prepared id, then
        /// one whose name equals the configured default, then the last inventory in the list, then
        /// a newly added empty one. Example: with A (id 3, default name) and B (id 5) and a
        /// prepared id of 5, B is selected.
        /// </summary>
        public void SetCurrentInventoryToPrepared()
        {
            Inventory.Inventory preparedInventory = null;
            Inventory.Inventory defaultInventory = null;
            
            var defInventoryName = Properties.Settings.Default.ELLATORDefaultInventoryName;
            var prepId = PreparedCurrentInventoryPersistentId;

            // A single pass records both candidates; if names or ids repeat, the last match in the
            // list wins.
            foreach (var inv in Inventories)
            {
                if (inv.Name == defInventoryName)
                {
                    defaultInventory = inv;
                }

                if (inv.PersistentId == prepId)
                {
                    preparedInventory = inv;
                }
            }

            if (preparedInventory != null)
            {
                CurrentInventory = preparedInventory;

                return;
            }

            if (defaultInventory != null)
            {
                CurrentInventory = defaultInventory;

                return;
            }

            if (Inventories.Count > 0)
            {
                CurrentInventory = Inventories[Inventories.Count - 1];

                return;
            }

            // Every path sets CurrentInventory, so it is non-null once this method returns.
            Inventories.Add(new Inventory.Inventory("<leer>"));
            CurrentInventory = Inventories[0];
        }

        /// <summary>
        /// Defaults to false, so dirty events are dropped until EnableDirtyMediation is called.
        /// </summary>
        public bool IsDirtyMediationEnabled { get; private set; }

        public void EnableDirtyMediation()
        {
            IsDirtyMediationEnabled = true;
        }

        public void DisableDirtyMediation()
        {
            IsDirtyMediationEnabled = false;
        }

        /// <summary>
        /// Marks the inventory owning the sender as dirty. An Inventory sender is used directly.
        /// For an InventoryRecord, the current inventory is checked first and then each inventory
        /// in order. Any other sender, or a record found in no inventory, is ignored.
        /// </summary>
        public void MediatePropertyDirty(BaseObject sender, string property)
        {
            if (!IsDirtyMediationEnabled) { return; }
            
            var inv = sender as Inventory.Inventory;
            var rec = sender as InventoryRecord;

            if (rec != null)
            {
                // This reads CurrentInventory without a null check, so an inventory must already
                // be selected before a record's dirty event arrives here.
                if (CurrentInventory.Records.ContainsValue(rec))
                {
                    inv = CurrentInventory;
                }
                else
                {
                    foreach (var i in Inventories)
                    {
                        if (i.Records.ContainsValue(rec))
                        {
                            inv = i;
                            break;
                        }
                    }
                }
            }

            if (inv != null)
            {
                inv.SetDirty(sender);
            }
        }

        /// <summary>
        /// Defaults to false, so change events are dropped until EnableChangeMediation is called.
        /// </summary>
        public bool IsChangeMediationEnabled { get; private set; }

        public void EnableChangeMediation()
        {
            IsChangeMediationEnabled = true;
        }

        public void DisableChangeMediation()
        {
            IsChangeMediationEnabled = false;
        }

        /// <summary>
        /// For a record's Own or Rating change, the matching handler is called on the record's
        /// item. For each composite in the item's AllParents, it is then called on that composite's
        /// markers for the item, on the composite itself, and on the markers for the composite
        /// inside each of its DirectParents. Other properties, and records whose InventoryFor is
        /// not an ItemArticle, cause no calls.
        /// </summary>
        public void MediatePropertyChanged(BaseObject sender, string property)
        {
            if (!IsChangeMediationEnabled) { return; }

            var rec = sender as InventoryRecord;
            if (rec != null)
            {
                // One delegate lets a single traversal serve both Own and Rating; the bool result
                // is discarded.
                System.Func<BaseObject, bool> action = null;

                if (property == "Own")
                {
                    action = (bo => bo.OwnChanged(sender));
                }
                else if (property == "Rating")
                {
                    action = (bo => bo.RatingChanged(sender));
                }

                if (action != null)
                {
                    var item = rec.InventoryFor as ItemArticle;

                    if (item != null)
                    {
                        action(item);

                        // The item can be referenced from either marker list of a composite, so
                        // AllItems and DirectArticles are both searched and each hit is notified.
                        foreach (var icomp in item.AllParents)
                        {
                            var marker = icomp.AllItems.FirstOrDefault(p => p.Article == item);

                            if (marker != null)
                            {
                                action(marker);
                            }

                            marker = icomp.DirectArticles.FirstOrDefault(p => p.Article == item);

                            if (marker != null)
                            {
                                action(marker);
                            }

                            action(icomp);

                            // The composite's own appearance one level up, in DirectArticles or
                            // AllItems of each direct parent, is notified too.
                            foreach (var preParent in icomp.DirectParents)
                            {
                                marker = preParent.DirectArticles.FirstOrDefault(p => p.Article == icomp);

                                if (marker != null)
                                {
                                    action(marker);
                                }

                                marker = preParent.AllItems.FirstOrDefault(p => p.Article == icomp);

                                if (marker != null)
                                {
                                    action(marker);
                                }
                            }
                        }
                    }
                }
            }

            // Checked for every sender after the record branch, not as an alternative to it.
            var am = sender as ArticleMarker;

            if (am != null)
            {
                if (property == "IsMarked")
                {
                    am.Parent.MarkChanged(sender);
                }
            }
        }
	}
}
