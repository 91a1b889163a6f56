/*
 * Loads the small test store through TestStore and checks the resulting model: item names, one
 * plain set and one compilation, category membership, the split package names and a tag link. A
 * second test points the store-data setting at a file that does not exist and checks the message
 * from the installation check.
 */
using System.Linq;
using GalreLia.ModelLayer;
using GalreLia.Properties;
using GalreLia.Utilities;
using Xunit;

public class StoreLoadTests
{
    [Fact]
    public void SmallStoreLoadsItemsSetsCompilationsCategoriesAndTags()
    {
        TestStore.LoadSmall();
        var store = ObjectPool.Instance().Store;

        Assert.Equal(new[] { "Chair", "Phone", "Shirt" }, store.Items.Select(i => i.Name));
        Assert.Equal("Living Set", Assert.Single(store.Sets).Name);
        var comp = Assert.Single(store.Compilations);
        // The ItemInSet rows in TestStore.Small link items 1001, 1002 and 1003 to set 2002, which
        // gives three articles.
        Assert.Equal(3, comp.CountArticles);
        Assert.True(comp.ContainsComposite(store.Sets[0], true));
        var furniture = store.Categories.Single(c => c.Name == "Furniture");
        // Chair and Phone both have CategoryID 1. OrderBy keeps the check independent of the order
        // the category holds them in.
        Assert.Equal(new[] { "Chair", "Phone" }, furniture.Articles.Select(a => a.Name).OrderBy(n => n));
        // The single cell "chair_a, chair_b.package" is expected back as two names, each ending in
        // .package.
        Assert.Equal(new[] { "chair_a.package", "chair_b.package" }, TestStore.Item("Chair").PackageFilenames);
        var shirt = TestStore.Item("Shirt");
        Assert.Contains(ObjectPool.Instance().Tags.GenderAgeClothingCategoryGroup.Tags, t => t.Articles.Contains(shirt));
    }

    [Fact]
    public void MissingStoreFileIsReportedByTheInstallationCheck()
    {
        string dir = TestStore.NewBase();
        Settings.Default.ELLATORStoreData = dir + "missing.xml";
        Assert.Equal(string.Format(TranslationManager.Translate("InstallationXMLOrDBPathError"), dir + "missing.xml"), Installation.TestStoreData());
        Assert.Contains("missing.xml", Installation.TestStoreData());
    }
}
