/*
 * Builds each test's environment from static state. NewBase resets settings, language, licence,
 * the inventory load list and the object pool, then makes a unique temp folder. Small assembles
 * the store XML from the El, Item and Set helpers. WriteXml saves that XML and points the
 * store-data setting at the file, and Load runs the data layer and model init commands in that
 * order. LoadSmall chains these steps, and Item(name) and Counter read back from the loaded pool.
 */
using System;
using Xunit;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalreLia.DataAccessLayer.Commands;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.Properties;
using GalreLia.Utilities;

/// <summary>
/// Writes the small store of shared/FORMATS.md into a fresh base folder and loads it as the
/// splash window does.
/// </summary>
public static class TestStore
{
    /// <summary>
    /// A fresh base folder with default settings. It ends in '/', so the names FileUtils joins
    /// with '\' land inside it.
    /// </summary>
    public static string NewBase(bool acceptLicence = true)
    {
        Settings.Default.Reset();
        TranslationManager.Instance.CurrentLanguage = null;
        // The jobs run behind the licence check: the user accepts it, as in SplashWindow._15.
        if (acceptLicence)
            new LicenseUtil().AcceptLicense();
        // A new Guid per call gives each test its own folder, so files from an earlier test are
        // never found.
        string dir = Path.Combine(Path.GetTempPath(), "galrelia-tests", Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(dir);
        Settings.Default.ELLATORStoreBaseDir = dir;
        // InventorySources is reached by reflection. GetValue(null) reads the static field, and
        // clearing it stops entries from an earlier test's load from carrying over.
        var sources = typeof(DALInitializeCmd).Assembly.GetType("GalreLia.DataAccessLayer.InventorySources")
            .GetField("InventoryLoadList").GetValue(null);
        ((IList)sources).Clear();
        // Drops the pool singleton so no model from an earlier test stays reachable through this
        // field.
        ObjectPool._instance = null;
        BaseObject.SomethingIsDirty = false;
        return dir;
    }

    public static XElement El(string name, params object[] values)
    {
        var el = new XElement(name);
        // The values alternate child name and value, so El("Tag", "TagId", 100, "GroupId", 1)
        // gives a Tag with TagId 100 and GroupId 1. An odd count throws on the last pair, and a
        // non-string name fails the cast.
        for (int i = 0; i < values.Length; i += 2)
            el.Add(new XElement((string)values[i], values[i + 1]));
        return el;
    }

    public static XElement Item(long id, string name, string nameDE, long category, object price, params object[] more)
    {
        var el = El("StoreItem", "ItemID", id, "ItemName", name, "ItemNameDE", nameDE, "CategoryID", category, "ItemPrice", price);
        // The extra pairs are built under a throwaway "x" element and only its children are added,
        // so they follow ItemPrice.
        el.Add(El("x", more).Elements());
        return el;
    }

    public static XElement Set(long id, string name, bool compilation)
    {
        // Every set gets price 100 and a German name with " DE" appended. Its pack name has spaces
        // turned to underscores, so "Living Set" becomes Living_Set.Sims3Pack.
        return El("StoreSet", "SetID", id, "SetName", name, "SetNameDE", name + " DE", "SetPrice", 100, "IsCompilation", compilation,
            "Sims3PackFileName", name.Replace(" ", "_") + ".Sims3Pack");
    }

    /// <summary>The store of shared/FORMATS.md.</summary>
    public static XElement Small()
    {
        var root = new XElement("StoreData",
            El("Category", "CategoryID", 1, "CategoryName", "Furniture", "CategoryNameGerman", "Moebel", "Buyable", true),
            El("Category", "CategoryID", 2, "CategoryName", "Clothing", "CategoryNameGerman", "Kleidung", "Buyable", true),
            El("Tag", "TagId", 100, "GroupId", 1, "ByteValue", 1),
            El("Tag", "TagId", 101, "GroupId", 3, "ByteValue", 32),
            El("Tag", "TagId", 102, "GroupId", 11, "ByteValue", 2),
            El("Tag", "TagId", 104, "GroupId", 32, "ByteValue", 4096),
            El("Tag", "TagId", 105, "GroupId", 22, "ByteValue", 64),
            El("Tag", "TagId", 106, "GroupId", 21, "ByteValue", 8),
            Item(1001, "Chair", "Stuhl", 1, 25, "Sims3PackFileName", "Chair_Pack.Sims3Pack", "PackageFileName", "chair_a, chair_b.package", "ImageName", "chair.jpg"),
            Item(1002, "Phone", "Telefon", 1, 50, "Sims3PackFileName", "Phone.Sims3Pack", "ImageName", "phone.jpg"),
            Item(1003, "Shirt", "Hemd", 2, "", "Sims3PackFileName", "Shirt.Sims3Pack", "ImageName", "shirt.jpg", "Discontinued", true),
            Set(2001, "Living Set", false),
            Set(2002, "Big Compilation", true));
        // Each pair is (TagId, ItemId): the chair gets one tag, the phone two and the shirt three.
        foreach (var (tag, item) in new[] { (104, 1001), (105, 1002), (106, 1002), (100, 1003), (101, 1003), (102, 1003) })
            root.Add(El("TagToItem", "TagId", tag, "ItemId", item));
        int n = 1;
        // ItemsInSetID counts up from 1 over the five links. Living Set holds Chair and Phone, and
        // Big Compilation holds all three items.
        foreach (var (item, set) in new[] { (1001, 2001), (1002, 2001), (1001, 2002), (1002, 2002), (1003, 2002) })
            root.Add(El("ItemInSet", "ItemsInSetID", n++, "ItemID", item, "SetID", set));
        return root;
    }

    public static string WriteXml(string dir, XElement root, string name = "store.xml")
    {
        string file = Path.Combine(dir, name);
        root.Save(file);
        // LoadSmall calls this before Load, so the store path is already set when the init
        // commands run.
        Settings.Default.ELLATORStoreData = file;
        return file;
    }

    /// <summary>SplashWindow._92_Initialize: the data access layer, then the model.</summary>
    public static void Load()
    {
        // Each result is asserted, so a failing step stops the test at that command.
        Assert.True(new DALInitializeCmd().execute());
        Assert.True(new MLInitializeCmd().execute());
    }

    /// <summary>A fresh base folder holding the small store, loaded.</summary>
    public static string LoadSmall()
    {
        string dir = NewBase();
        WriteXml(dir, Small());
        Load();
        return dir;
    }

    /// <summary>The home view's counter of that name in the group named by a resource key.</summary>
    public static GalreLia.ModelLayer.Statistics.StoreCounter Counter(string groupKey, string name)
    {
        // Group names are compared with the key's translation in the current language. First takes
        // the first matching group, and Single throws unless exactly one counter has the name.
        return ObjectPool.Instance().StoreStatistics.Groups.First(g => g.Name == TranslationManager.Translate(groupKey))
            .Counters.Single(c => c.Name == name);
    }

    public static ItemArticle Item(string name)
    {
        // Single throws when no item, or more than one item, has the name.
        return ObjectPool.Instance().Store.Items.Single(i => i.Name == name);
    }
}
