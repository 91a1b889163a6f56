/*
 * Checks inventories over the small store: owning, rating and annotating items, saving them and
 * reading them back, and a failed save. It also covers creating, copying, opening and removing
 * inventory files, switching the current inventory, refreshing statistics, and reloading a changed
 * store file. Create repeats the steps of CreateInventoryCmd without its dialogs: it adds the
 * inventory, saves, marks it as prepared and reinitialises the pool, after which that inventory is
 * the current one.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using GalreLia.DataAccessLayer.XML;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Commands;
using GalreLia.ModelLayer.Inventory;
using GalreLia.Utilities;
using Xunit;

public class InventoryTests
{
    static GalreLia.ModelLayer.Sims3Store.Store Store => ObjectPool.Instance().Store;

    [Fact]
    public void OwnRateAndAnnotateAreSavedAndReadBack()
    {
        TestStore.LoadSmall();
        var chair = TestStore.Item("Chair");
        chair.OwnArticle = true;
        chair.RatingOfArticle = 5;
        chair.Inventory.Note = "by the window";
        chair.Inventory.GiftedBy = "Anna";
        chair.Inventory.AmountPaid = 12.5;
        // the set's owned-of-total counter: own all its items (SetArticleAsOwnedCmd)
        new OwnAllItemsCmd(Store.Sets[0]).execute();
        // The set holds the chair and the phone, so owning all of it owns the phone too.
        Assert.True(TestStore.Item("Phone").OwnArticle);

        // The changes mark the current inventory and the global flag dirty until they are saved.
        Assert.True(Store.CurrentInventory.Dirty);
        Assert.True(BaseObject.SomethingIsDirty);
        Assert.Equal(2, Store.Sets[0].CountOwnedArticles);
        // The compilation has two of its three articles owned.
        Assert.Equal(2, Store.Compilations[0].CountOwnedArticles);

        Assert.True(new SaveAllCmd().execute());
        // A successful save clears the global dirty flag.
        Assert.False(BaseObject.SomethingIsDirty);
        Assert.True(File.Exists(Store.CurrentInventory.FileName));

        // read back on a German system, where "12.5" in the current culture would be 125
        var culture = CultureInfo.CurrentCulture;
        // Reinit rereads the saved inventory under de-DE; the culture is restored in finally even
        // if the reload throws.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { ObjectPool.Instance().Reinit(); }
        finally { CultureInfo.CurrentCulture = culture; }

        chair = TestStore.Item("Chair");
        Assert.True(chair.OwnArticle);
        Assert.Equal(5, chair.RatingOfArticle);
        Assert.Equal("by the window", chair.Inventory.Note);
        Assert.Equal("Anna", chair.Inventory.GiftedBy);
        // 12.5 comes back, not 125, so the amount is read independent of the current culture.
        Assert.Equal(12.5, chair.Inventory.AmountPaid);
        Assert.Equal(2, Store.Sets[0].CountOwnedArticles);
    }

    [Fact]
    public void FailedSaveKeepsTheChangesUnsaved()
    {
        string dir = TestStore.LoadSmall();
        TestStore.Item("Chair").OwnArticle = true;
        // A file in a missing folder makes the save fail.
        Store.CurrentInventory.FileName = dir + "no such folder/inv.ELLATORInventory";

        Assert.False(new SaveAllCmd().execute());
        // The unsaved change stays marked dirty.
        Assert.True(BaseObject.SomethingIsDirty);
    }

    /// <summary>CreateInventoryCmd after its dialogs: add, save, prepare, reset.</summary>
    static Inventory Create(Inventory inv, string file)
    {
        inv.FileName = file;
        inv.TableName = "";
        inv.Database = "";
        Store.Inventories.Add(inv);
        Assert.True(new SaveAllCmd().execute());
        // Reinit makes the prepared inventory the current one, and that is what is returned.
        Store.PreparedCurrentInventoryPersistentId = inv.PersistentId;
        ObjectPool.Instance().Reinit();
        return Store.CurrentInventory;
    }

    [Fact]
    public void NewInventoryAndCopyAsBecomeCurrent()
    {
        string dir = TestStore.LoadSmall();
        TestStore.Item("Chair").OwnArticle = true;

        // The copy constructor takes the ownership along, so the chair stays owned in the copy.
        var copy = Create(new Inventory(Store.CurrentInventory) { Name = "Copy" }, dir + "copy.ELLATORInventory");
        Assert.Equal("Copy", copy.Name);
        Assert.True(TestStore.Item("Chair").OwnArticle);

        var fresh = Create(new Inventory("Fresh") { AutomaticLoad = false }, dir + "fresh.ELLATORInventory");
        Assert.Equal("Fresh", fresh.Name);
        // A new inventory owns nothing, so the chair is not owned.
        Assert.NotEqual(true, TestStore.Item("Chair").OwnArticle);
        // The default inventory, the copy and the fresh one.
        Assert.Equal(3, Store.Inventories.Count);
    }

    [Fact]
    public void OpenAndCloseAnInventoryFile()
    {
        string dir = TestStore.LoadSmall();
        string file = dir + "friend.ELLATORInventory";
        // Records 7 and 8 are both for item 1002, the phone; the asserts below show that the first
        // one is applied.
        new System.Xml.Linq.XElement("Inventory", new System.Xml.Linq.XElement("Name", "Friend"),
            TestStore.El("InventoryRecord", "Id", 7, "ItemId", 1002, "Own", true, "Rating", 3),
            // a second record for the phone does not stop the records after it
            TestStore.El("InventoryRecord", "Id", 8, "ItemId", 1002, "Own", false),
            TestStore.El("InventoryRecord", "Id", 9, "ItemId", 1001, "Own", true)).Save(file);
        var facade = new XMLFacade();
        // The store file is not an inventory, so installing it fails.
        Assert.False(facade.InstallNewInventory(dir + "store.xml", out long none));

        Assert.True(facade.InstallNewInventory(file, out long id));
        // Making the installed inventory current takes the prepared id and a reinit, as in Create.
        Store.PreparedCurrentInventoryPersistentId = id;
        ObjectPool.Instance().Reinit();
        Assert.Equal("Friend", Store.CurrentInventory.Name);
        Assert.True(TestStore.Item("Phone").OwnArticle);
        Assert.Equal(3, TestStore.Item("Phone").RatingOfArticle);
        Assert.True(TestStore.Item("Chair").OwnArticle);

        // After the removal and a reinit, the friend's records no longer apply.
        facade.RemoveInventory(Store.CurrentInventory.PersistentId);
        ObjectPool.Instance().Reinit();
        Assert.DoesNotContain(Store.Inventories, i => i.Name == "Friend");
        Assert.NotEqual(true, TestStore.Item("Phone").OwnArticle);
    }

    [Fact]
    public void SelectingAnInventoryRecountsTheStatistics()
    {
        string dir = TestStore.LoadSmall();
        TestStore.Item("Chair").OwnArticle = true;
        var first = Store.CurrentInventory;
        var second = Create(new Inventory("Second"), dir + "second.ELLATORInventory");
        TestStore.Item("Phone").OwnArticle = true;
        TestStore.Item("Shirt").OwnArticle = true;
        // Saves the second inventory, where the phone and the shirt are owned.
        Assert.True(new SaveAllCmd().execute());

        // SelectInventoryCmd
        Store.PreparedCurrentInventoryPersistentId = first.PersistentId;
        ObjectPool.Instance().Reinit();

        // After switching back, only the first inventory's chair counts.
        Assert.Equal(1, TestStore.Counter("STATAllCategory", TranslationManager.Translate("STATAllItemsCounter")).NofOwned);
        var furniture = TestStore.Counter("STATCategoryCategory", "Furniture");
        // Furniture holds the chair and the phone, one of them owned.
        Assert.Equal(2, furniture.NofItems);
        Assert.Equal(1, furniture.NofOwned);
    }

    [Fact]
    public void RefreshedStatisticsTellTheHomeViewOfANewlyOwnedItem()
    {
        TestStore.LoadSmall();
        var furniture = TestStore.Counter("STATCategoryCategory", "Furniture");
        var changed = new System.Collections.Generic.List<string>();
        // The counter must announce NofOwned so that a bound view refreshes.
        furniture.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
        TestStore.Item("Chair").OwnArticle = true;

        ObjectPool.Instance().StoreStatistics.UpdateStatistics();

        Assert.Equal(1, furniture.NofOwned);
        Assert.Contains("NofOwned", changed);
    }

    [Fact]
    public void ReloadShowsTheChangedStoreFile()
    {
        string dir = TestStore.LoadSmall();
        Assert.Equal(2, TestStore.Counter("STATCategoryCategory", "Furniture").NofItems);
        var store = TestStore.Small();
        // Adds a lamp in Furniture at 75 simpoints.
        store.Add(TestStore.Item(1004, "Lamp", "Lampe", 1, 75));
        TestStore.WriteXml(dir, store);

        // Reinit rereads the store file, so the new item appears and the counters change.
        ObjectPool.Instance().Reinit();

        Assert.Equal(4, Store.Items.Count);
        Assert.Equal(3, TestStore.Counter("STATCategoryCategory", "Furniture").NofItems);
        Assert.Equal(1, TestStore.Counter("STATPriceCategory", "75 simpoints").NofItems);
    }
}
