/*
 * Computes counters over a store's items for display. These are fixed counters for all items,
 * special flags and completion, plus one group per ontology such as ratings, categories, prices
 * and tag groups. CreateStatistics binds the store, rebuilds the groups and fills them.
 * UpdateStatistics can then recount the same groups and rebuild the list of items not owned.
 * Groups holds every group and MainGroups a subset of them. The collections are created once and
 * cleared in place, so bound views keep the same instances.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer.Statistics;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Sims3Store
{
	public class StoreStatistics
	{
		private Store _store;

        public StoreStatistics()
        {
			_store = null;
            Groups = new ObservableCollection<StoreCounterGroup>();
			MainGroups = new ObservableCollection<StoreCounterGroup>();
			NotOwnedList = new ObservableCollection<ItemArticle>();
        }

        public Store Store
        {
            get { return _store; }
        }

        public ObservableCollection<StoreCounterGroup> Groups
        { get; private set; }

		public ObservableCollection<StoreCounterGroup> MainGroups
		{ get; private set; }

		public ObservableCollection<ItemArticle> NotOwnedList
		{ get; private set; }

		/// <summary>
		/// This must run before UpdateStatistics, which reads _store and the groups built here.
		/// </summary>
		public void CreateStatistics(Store store)
		{
            _store = store;
			_CreateCounters();
			UpdateStatistics();
		}

        private void _CreateCounters()
        {
			Groups.Clear();
			MainGroups.Clear();
			TagsDefinition tags = ObjectPool.Instance().Tags;

			// Each counter gets the item count from creation time; UpdateStatistics passes the
			// current count again when it resets the groups.
			long count = _store.Items.Count;
			StoreCounter cnt;
            cnt = new StoreCounter(TranslationManager.Translate("STATAllCategory"), TranslationManager.Translate("STATAllItemsCounter"), count, null);
			_AddCounter(cnt);
			// Counters with the same group text share one group, which _AddCounter creates on
			// first use.
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATDiscontinuedCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.Discontinued == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATSeveralSetsCounter"), count, null);
			// Only parents that are SetArticle count, so an item under two sets passes and one
			// under a single set does not.
			cnt.Filter = new CountingCondition((ItemArticle item) => item.AllParents.Count(p => p is SetArticle) > 1);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATOnlyInSetCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.SetOnly == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATSingleOnlyCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.Single == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATIngameStoreOnlyCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.IngameStoreOnly == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATUSOnlyCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.USSiteOnly == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATSpecItemCategory"), TranslationManager.Translate("STATPartOfItemCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.NotStandAlone == true);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATCompletionCategory"), TranslationManager.Translate("STATS3pCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.Sims3PackFilename.Length > 0);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATCompletionCategory"), TranslationManager.Translate("STATPackCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.PackageFilenames.Count() > 0);
			_AddCounter(cnt);
			cnt = new StoreCounter(TranslationManager.Translate("STATCompletionCategory"), TranslationManager.Translate("STATLinkCounter"), count, null);
			cnt.Filter = new CountingCondition((ItemArticle item) => item.URL.Length > 0);
			_AddCounter(cnt);

			// Only the rating ontology becomes a main group; the other ontology groups appear in
			// Groups alone.
			_AddOntologies(_store.RatingCategories, TranslationManager.Translate("STATRatingCagegory"), true);
			_AddOntologies(_store.Categories, TranslationManager.Translate("STATCategoryCategory"), false);
			_AddOntologies(_store.PriceCategories, TranslationManager.Translate("STATPriceCategory"),  false);
			_AddOntologies(tags.GenderAgeClothingCategoryGroup.Tags, tags.GenderAgeClothingCategoryGroup.Name_EN_DE, false);
			_AddOntologies(tags.HairByGenderAgeGroup.Tags, tags.HairByGenderAgeGroup.Name_EN_DE, false);
			_AddOntologies(tags.ObjectsByFunctionGroup.Tags, tags.ObjectsByFunctionGroup.Name_EN_DE, false);
			_AddOntologies(tags.ObjectsByRoomGroup.Tags, tags.ObjectsByRoomGroup.Name_EN_DE, false);
			_AddOntologies(tags.BuildGroup.Tags, tags.BuildGroup.Name_EN_DE, false);
			_AddOntologies(tags.SpecialGroup.Tags, tags.SpecialGroup.Name_EN_DE, false);
        }

		/// <summary>
		/// Every call above leaves isMain at its default, so each fixed group also lands in
		/// MainGroups.
		/// </summary>
		private void _AddCounter(StoreCounter cnt, bool isMain = true)
		{
			StoreCounterGroup grp = Groups.FirstOrDefault(g => g.Name == cnt.Group);
			if (grp == null)
			{
				grp = new StoreCounterGroup(cnt.Group, _store.Items.Count);
				Groups.Add(grp);
				if (isMain)
				{
					MainGroups.Add(grp);
				}
			}
			grp.Counters.Add(cnt);
		}

		private void _AddOntologies(System.Collections.Generic.IEnumerable<OntologyItem> ont,  string categoryname, bool isMain = false)
		{
			// Unlike _AddCounter, each call makes a new group even if one with that name exists
			// already.
			StoreCounterGroup grp = new StoreCounterGroup(categoryname, _store.Items.Count);
			grp.AddCounterPerOntologyItem(ont);
			Groups.Add(grp);
			if (isMain)
			{
				MainGroups.Add(grp);
			}
		}

		public void UpdateStatistics()
		{
			NotOwnedList.Clear();
			// The setting is read on each call, so a change takes effect at the next update.
			bool showDiscontinued = global::GalreLia.Properties.Settings.Default.ShowDiscontinuedItemsInNotOwnedList;
            foreach (StoreCounterGroup grp in Groups)
            {
				grp.ResetCounters(_store.Items.Count);
            }
            foreach (ItemArticle item in _store.Items)
            {
				// An ownership flag that is not true counts as not owned; discontinued items are
				// listed only when the setting allows it.
				if (item.OwnArticle != true)
				{
					if (showDiscontinued == true || item.Discontinued != true)
					{
						NotOwnedList.Add(item);
					}
				}
				// Every item, owned or not, is passed to every group, so the counters cover the
				// whole store.
				foreach (StoreCounterGroup grp in Groups)
				{
					grp.IncreaseCounter(item);
				}
            }
		}
	}
}
