/*
 * Checks two setup paths. The first is the licence prompt, which stays until the licence is
 * accepted and keeps that acceptance across a settings reload. The second is a store plus
 * inventory kept in an Access database. WriteAccessStore turns the small XML store into a DataSet
 * with one table per entry in Tables and adds an inventory table. It writes the file where the
 * tests' OleDb connection reads it and points the settings and the inventory sources at it. The
 * tests then load from that file, run the installation check against it, and migrate it to XML,
 * comparing the migrated store with the Access one.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalreLia.DataAccessLayer.Commands;
using GalreLia.ModelLayer;
using GalreLia.Properties;
using GalreLia.Utilities;
using Xunit;

public class AccessAndLicenceTests
{
    [Fact]
    public void LicenceIsAskedForUntilAcceptedAndStaysAccepted()
    {
        // Begins without an accepted licence, so the prompt is expected.
        TestStore.NewBase(acceptLicence: false);
        var licence = new LicenseUtil();
        Assert.True(licence.NeedToShowIt);
        Assert.Contains("debug", licence.LicenseText);

        licence.AcceptLicense();
        Assert.False(licence.NeedToShowIt);
        // Reload drops the in-memory settings and rereads the saved ones, so the fresh LicenseUtil
        // below proves the acceptance was saved and not only set.
        Settings.Default.Reload();
        Assert.False(new LicenseUtil().NeedToShowIt);
    }

    /// <summary>
    /// Each entry gives the Access table name, the element of the XML store its rows come from, and
    /// its columns. "Col=El" fills Access column Col from child element El; a bare name is used on
    /// both sides.
    /// </summary>
    static readonly (string table, string element, string columns)[] Tables =
    {
        ("tblCategory", "Category", "CategoryID CategoryName CategoryNameGerman Buyable"),
        ("tblTag", "Tag", "TagID=TagId TagGroupId=GroupId TagBitValue=ByteValue"),
        ("tblStoreItem", "StoreItem", "ItemID ItemName ItemNameDE ItemDescription ItemDescriptionDE ImageName ItemPrice PackageFileName Sims3PackFileName URLText=URL Discontinued NotStandAlone USSiteOnly IngameStoreOnly NotRecolorable NotShiftable Single SetOnly ReleaseDate Notes MinGameVersion GamePrice CreatedDate CategoryID"),
        ("tblTagToItem", "TagToItem", "TagID=TagId ItemID=ItemId"),
        ("tblDependantPackage", "DependantItem", "DependantPackageID ItemID ItemName ItemNameDE ImageName PackageTitle PackageID"),
        ("tblStoreSet", "StoreSet", "SetID SetName SetNameDE SetDescription SetDescriptionDE ImageName SetPrice PackageFileName Sims3PackFileName URLText=URL Discontinued USSiteOnly IngameStoreOnly IsCompilation Notes CreatedDate"),
        ("tblItemInSet", "ItemInSet", "ItemsInSetID ItemID SetID"),
    };

    /// <summary>The small store as an Access database, with an inventory table owning the chair.</summary>
    static string WriteAccessStore(string dir, XElement store)
    {
        var ds = new DataSet("Database");
        foreach (var (name, element, columns) in Tables)
        {
            // Example: "URLText=URL" becomes (col "URLText", el "URL"); "ItemID" has no '=', so
            // Last gives "ItemID" for both.
            var cols = columns.Split(' ').Select(c => c.Split('=')).Select(c => (col: c[0], el: c.Last())).ToArray();
            // One string array per store element, in column order; a missing child element casts
            // to null.
            var rows = store.Elements(element).Select(e => cols.Select(c => (string)e.Element(c.el)).ToArray()).ToArray();
            var t = ds.Tables.Add(name);
            for (int i = 0; i < cols.Length; i++)
            {
                var values = rows.Select(r => r[i]).Where(v => !string.IsNullOrEmpty(v)).ToArray();
                // The column type comes from the data: long if every non-empty value parses as
                // long, else bool if all parse as bool, else string, and string when the column
                // has no values. Example: "25" and "50" give long, "true" and "false" give bool.
                // TagBitValue, the third tblTag column, is always string.
                t.Columns.Add(cols[i].col, name == "tblTag" && i == 2 ? typeof(string)
                    : values.Length > 0 && values.All(v => long.TryParse(v, out _)) ? typeof(long)
                    : values.Length > 0 && values.All(v => bool.TryParse(v, out _)) ? typeof(bool) : typeof(string));
            }
            // Empty or missing values become DBNull, the database null.
            foreach (var r in rows)
                t.Rows.Add(r.Select(v => string.IsNullOrEmpty(v) ? DBNull.Value : (object)v).ToArray());
        }
        var inv = ds.Tables.Add("tblInventory");
        foreach (var (col, type) in new[] { ("StoreItemPersonalID", typeof(int)), ("ItemID", typeof(long)), ("Own", typeof(bool)), ("Rating", typeof(int)), ("Notes", typeof(string)), ("GiftedBy", typeof(string)), ("AmountPaid", typeof(double)) })
            inv.Columns.Add(col, type);
        // Item 1001 is the chair that the load test expects to be owned, rated 4 and gifted;
        // AmountPaid stays null.
        inv.Rows.Add(1, 1001, true, 4, "by the window", "Anna", DBNull.Value);
        string file = Path.Combine(dir, "store.accdb");
        // Written with its schema, so the OleDb connection used by the tests reads back the same
        // tables and column types.
        ds.WriteXml(file, XmlWriteMode.WriteSchema);
        // Overwrites the inventory sources file with this one database-backed source.
        new XElement("Sources", TestStore.El("InventorySource", "Filename", "", "Name", "Access inventory", "Tablename", "tblInventory", "Database", file))
            .Save(FileUtils.GetFullInventoriesSourcePath());
        // Makes the Access file the store data that the load and the migration read.
        Settings.Default.ELLATORStoreData = file;
        return file;
    }

    [Fact]
    public void StoreAndInventoryLoadFromAnAccessDatabase()
    {
        string dir = TestStore.NewBase();
        WriteAccessStore(dir, TestStore.Small());
        // An empty answer from the installation check means the store data passed.
        Assert.Equal("", Installation.TestStoreData());
        TestStore.Load();

        var store = ObjectPool.Instance().Store;
        Assert.Equal(new[] { "Chair", "Phone", "Shirt" }, store.Items.Select(i => i.Name));
        Assert.Single(store.Sets);
        // The one compilation counts three articles.
        Assert.Equal(3, Assert.Single(store.Compilations).CountArticles);
        Assert.Equal(2, TestStore.Item("Phone").GameTags.Count);
        var inventory = Assert.Single(store.Inventories);
        Assert.Equal("Access inventory", inventory.Name);
        Assert.True(TestStore.Item("Chair").OwnArticle);
        Assert.Equal(4, TestStore.Item("Chair").RatingOfArticle);
        Assert.Equal("Anna", TestStore.Item("Chair").Inventory.GiftedBy);
    }

    [Fact]
    public void AccessDatabaseWithoutCategoriesFailsTheInstallationCheck()
    {
        string dir = TestStore.NewBase();
        var store = TestStore.Small();
        // With no Category elements, tblCategory is written with no rows, and the check reports
        // that no data came back, naming the file.
        store.Elements("Category").Remove();
        string file = WriteAccessStore(dir, store);
        Assert.Equal(string.Format(TranslationManager.Translate("MSAccessDBNoDataReturned"), file), Installation.TestStoreData());
    }

    [Fact]
    public void AccessToXmlGivesTheSameStore()
    {
        string dir = TestStore.NewBase();
        string file = WriteAccessStore(dir, TestStore.Small());
        TestStore.Load();
        // Tag ids are sorted, so only which tags an item has is compared, not their order.
        string Describe() => string.Join("|", ObjectPool.Instance().Store.Items.Select(i => i.Name + ":" + string.Join(",", i.GameTags.Select(t => t.Id).OrderBy(id => id))))
            + "|" + string.Join(",", ObjectPool.Instance().Store.Sets.Select(s => s.Name + s.CountArticles))
            + "|" + string.Join(",", ObjectPool.Instance().Store.Compilations.Select(s => s.Name + s.CountArticles));
        string fromAccess = Describe();

        var migrate = new MigrateAccessToXMLCmd();
        // Error is the assertion message, shown when the migration fails.
        Assert.True(migrate.execute(), migrate.Error);
        Assert.Equal(FileUtils.GetDefaultXMLStoreDataFile(), migrate.ResultFile);
        Settings.Default.ELLATORStoreData = migrate.ResultFile;
        // Drops the loaded pool so that MLInitializeCmd loads again, now from the migrated XML
        // file.
        ObjectPool._instance = null;
        new MLInitializeCmd().execute();

        Assert.Equal(fromAccess, Describe());
        // Guards against both sides being equal yet missing tags: the chair's tag list must start
        // with 104.
        Assert.Contains("Chair:104", fromAccess);

        // a table the load needs is missing: the migration fails instead of writing part of the store
        var ds = new DataSet();
        ds.ReadXml(file, XmlReadMode.ReadSchema);
        // Removes one table the load needs and rewrites the file.
        ds.Tables.Remove("tblItemInSet");
        ds.WriteXml(file, XmlWriteMode.WriteSchema);
        Settings.Default.ELLATORStoreData = file;
        Assert.False(new MigrateAccessToXMLCmd().execute());
    }
}
