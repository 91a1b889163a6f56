/*
 * Checks browsing over the small store loaded by TestStore. The tests cover the not-owned list of
 * the statistics under the discontinued setting, name search, and the price, flag, rating,
 * category and tag classifications. They also check which language an article's name and
 * description use. Names sorts article names, so the assertions don't depend on list order.
 */
using System.Collections.Generic;
using System.Linq;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Commands;
using GalreLia.Properties;
using GalreLia.Utilities;
using Xunit;

public class BrowsingTests
{
    static GalreLia.ModelLayer.Sims3Store.Store Store => ObjectPool.Instance().Store;

    static string[] Names(IEnumerable<GalreLia.ModelLayer.Articles.Article> articles)
    {
        return articles.Select(a => a.Name).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void NotOwnedListFollowsTheDiscontinuedSetting()
    {
        TestStore.LoadSmall();
        // An owned chair leaves the not-owned list, so only the phone and shirt can appear in it.
        TestStore.Item("Chair").OwnArticle = true;
        var statistics = ObjectPool.Instance().StoreStatistics;

        // Tools > Show discontinued items, checked and unchecked
        Settings.Default.ShowDiscontinuedItemsInNotOwnedList = true;
        statistics.UpdateStatistics();
        Assert.Equal(new[] { "Phone", "Shirt" }, Names(statistics.NotOwnedList));
        Settings.Default.ShowDiscontinuedItemsInNotOwnedList = false;
        statistics.UpdateStatistics();
        // The shirt is the discontinued item, so it drops out when the setting is off.
        Assert.Equal(new[] { "Phone" }, Names(statistics.NotOwnedList));

        // The discontinued counter in the special category counts that one item.
        Assert.Equal(1, TestStore.Counter("STATSpecItemCategory", TranslationManager.Translate("STATDiscontinuedCounter")).NofItems);
        Assert.Contains(statistics.MainGroups, g => g.Name == TranslationManager.Translate("STATRatingCagegory"));
    }

    [Fact]
    public void SearchMatchesEnglishAndGermanNames()
    {
        TestStore.LoadSmall();
        var search = new SearchItemsCmd();
        // Search ignores case and also matches the German name: "stuhl" finds the chair through
        // Stuhl.
        Assert.Equal(new[] { "Chair" }, Names(search.execute("stuhl")));
        Assert.Equal(new[] { "Phone" }, Names(search.execute("PHO")));
        // An empty query matches all three items.
        Assert.Equal(3, search.execute("").Count);
        Assert.Empty(search.execute("lamp"));
    }

    [Fact]
    public void ClassificationsHoldTheirItems()
    {
        TestStore.LoadSmall();
        TestStore.Item("Chair").RatingOfArticle = 5;
        foreach (var cat in Store.RatingCategories)
        {
            // The rating changed after the load, so each rating category is emptied and refilled
            // from the items before the checks.
            cat.Articles.Clear();
            cat.AddMatchingArticles(Store.Items);
        }

        var prices = Store.PriceCategories.ToDictionary(p => p.Name, p => Names(p.Articles));
        Assert.Equal(new[] { "Chair" }, prices["25 simpoints"]);
        Assert.Equal(new[] { "Phone" }, prices["50 simpoints"]);
        // The shirt lands in "unknown", and no item is free.
        Assert.Equal(new[] { "Shirt" }, prices["unknown"]);
        Assert.Empty(prices["free"]);
        Assert.Equal(new[] { "Shirt" }, Names(Store.FlagsCategories.Single(f => f.Name == "discontinued").Articles));
        Assert.Equal(new[] { "Chair" }, Names(Store.RatingCategories.Single(r => r.Name == "5 stars").Articles));
        Assert.Equal(new[] { "Phone", "Shirt" }, Names(Store.RatingCategories.Single(r => r.Name == "not rated").Articles));
        Assert.Equal(new[] { "Chair", "Phone" }, Names(Store.Categories.Single(c => c.Name == "Furniture").Articles));
        var tags = ObjectPool.Instance().Tags;
        // Room tags reach only the phone, and function tags only the chair.
        Assert.Equal(new[] { "Phone" }, Names(tags.ObjectsByRoomGroup.Tags.SelectMany(t => t.Articles).Distinct()));
        Assert.Equal(new[] { "Chair" }, Names(tags.ObjectsByFunctionGroup.Tags.SelectMany(t => t.Articles).Distinct()));
        // Each room tag holds at least one article.
        Assert.All(tags.ObjectsByRoomGroup.Tags, t => Assert.NotEmpty(t.Articles));
    }

    [Fact]
    public void NamesFollowTheUILanguageUnlessTheItemLanguageIsSet()
    {
        TestStore.LoadSmall();
        var chair = TestStore.Item("Chair");
        var translations = TranslationManager.Instance;
        // With German as UI language and no item language, names come out in German.
        translations.CurrentLanguage = translations.GetByThreeLetterIsoName("deu");
        try
        {
            Assert.Equal("Stuhl", chair.Name_EN_DE);
            // The item language setting wins over the UI language.
            Settings.Default.ELLATORItemLanguage = "EN";
            Assert.Equal("Chair", chair.Name_EN_DE);
            // With no UI language, item language DE picks German.
            translations.CurrentLanguage = null;
            Settings.Default.ELLATORItemLanguage = "DE";
            Assert.Equal("Stuhl", chair.Name_EN_DE);
            chair.DescriptionGerman = "";
            chair.Description = "A chair";
            // An empty German description falls back to the English one, marked with " (EN)".
            Assert.Equal("A chair (EN)", chair.Description_EN_DE);

            var changed = new List<string>();
            // Setting DescriptionGerman must raise PropertyChanged under its own name.
            chair.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            chair.DescriptionGerman = "Ein Stuhl";
            Assert.Contains("DescriptionGerman", changed);
            Assert.Equal("Ein Stuhl", chair.Description_EN_DE);
        }
        finally
        {
            // Restores the UI language so later tests start from none.
            translations.CurrentLanguage = null;
        }
    }
}
