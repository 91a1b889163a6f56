/*
 * Reads the store catalogue and the personal inventories out of Access databases over OLE DB and
 * hands every row to an IObjectFactory, which builds the model from them. LoadAll drives the
 * private loaders, each of which runs a SELECT through _Load and turns each column into a typed
 * value with the _Get…Value helpers, where DBNull becomes null, an empty string or
 * DateTime.MinValue. The catalogue always comes from the installed database file, while each
 * inventory may name its own database file and table. TestConnection is a separate check that
 * reports problems as a translated message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;

using GalreLia.Utilities;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer.Commands;

namespace GalreLia.DataAccessLayer.MSAccess
{
    /// <summary>
    /// This class if for accessing or modifying the MS Access database.
    /// </summary>
    public class MSAccessDB
    {
        /// <summary>
        /// Both prefixes select the ACE OLE DB 12.0 provider; _Load appends the installed store
        /// path to the first and an inventory's own database path to the second.
        /// </summary>
        private static string _MSAccConnStoreBaseStr = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
        private static string _MSAccConnInventoryBaseStr = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";

        public MSAccessDB()
        {

        }

        /// <summary>
        /// Returns an empty string when tblCategory can be read and has at least one row, otherwise
        /// a translated message: with the database path for an empty or table-less result, or with
        /// the exception text. It does its own query instead of using _Load, so no exception leaves
        /// this method.
        /// </summary>
        public static string TestConnection()
        {
            string error = "";

            DataSet ds = new DataSet();
            string connStr = _MSAccConnStoreBaseStr + Installation.GetInstalledAccessDBFile();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                using (OleDbDataAdapter a = new OleDbDataAdapter("Select * from tblCategory", conn))
                {
                    conn.Open();
                    a.Fill(ds);

                    conn.Close();
                }
                if (ds.Tables.Count == 0)
                {
                    error = String.Format(TranslationManager.Translate("MSAccessDBCannotRead"), Installation.GetInstalledAccessDBFile());
                }
                else if (ds.Tables[0].Rows.Count == 0)
                {
                    error = String.Format(TranslationManager.Translate("MSAccessDBNoDataReturned"), Installation.GetInstalledAccessDBFile());
                }
            }
            catch (Exception ex)
            {
                error = String.Format(TranslationManager.Translate("MSAccessDBException"), ex.Message);
            }

            return error;
        }

        /// <summary>
        /// Only removes the entry from InventorySources; no table or database file is touched here.
        /// </summary>
        public void RemoveInventory(long id)
        {
            InventorySources.Remove(id);
        }

        /// <summary>
        /// The loaders run in a fixed order so that every link row reaches the factory after the
        /// rows it refers to: categories and tags, then items with their category, tag links,
        /// dependants, sets with their item links, and inventories last.
        /// </summary>
        public void LoadAll(IObjectFactory factory)
        {
            _LoadBaseData(factory);
            _LoadItems(factory);
            _LoadTagToItems(factory);
            _LoadDependants(factory);
            _LoadSets(factory);
            _LoadInventories(factory);
        }
        //---

        /// <summary>
        /// Load all categories and tags from the access database.
        /// </summary>
        private void _LoadBaseData(IObjectFactory factory)
        {
            // An empty database argument makes _Load read from the installed store file.
            DataSet categories = _Load("Select * from tblCategory", "");

            long? catID;
            string categoryName, categoryNameDE;
            bool? buyable;
            foreach (DataRow row in categories.Tables[0].Rows)
            {
                catID = _GetLongValue(row["CategoryID"]);
                categoryName= _GetStringValue(row["CategoryName"]);
                categoryNameDE = _GetStringValue(row["CategoryNameGerman"]);
                buyable = _GetBoolValue(row["Buyable"]);
                factory.AddCategory(catID, categoryName, categoryNameDE, buyable);
            }

            // The same DataSet variable is reused for the tag table.
            categories = _Load("Select * from tblTag", "");

            long? tagID, tagGroupId;
            ulong tagValUl;
            bool parseSuccess;
            ulong? tagVal;
            foreach (DataRow row in categories.Tables[0].Rows)
            {
                tagID = _GetLongValue(row["TagID"]);
                tagGroupId = _GetLongValue(row["TagGroupId"]);
                // TagBitValue is parsed as text, so a NULL column (read as "") or text that is not
                // an unsigned integer, such as "-1" or "abc", gives a null tag value, while "16"
                // gives 16.
                parseSuccess = ulong.TryParse(_GetStringValue(row["TagBitValue"]), out tagValUl);
                tagVal = (!parseSuccess) ? null : (ulong?)tagValUl;
                factory.AddTag(tagID, tagGroupId, tagVal);
            }
        }

        private void _LoadItems(IObjectFactory factory)
        {
            DataSet items = _Load("Select * from tblStoreItem", "");

            long? id;
            string name;
            string nameDE;
            string descr;
            string descrDE;
            double? price;
            string img;
            string pkgFile;
            string s3PkFile;
            string url;
            bool? discontinued;
            bool? notStandAlone;
            bool? USSiteOnly;
            bool? ingameOnly;
            bool? notRecolorable;
            bool? notShiftable;
            bool? single;
            bool? setOnly;
            string releaseDate;
            string notes;
            string minVer;
            float? gamePrice;
            DateTime createdDate;
            // Each row produces one AddItem call and one AddItemToCategory call; the category link
            // is made even when CategoryID is NULL, with catId null.
            foreach (DataRow row in items.Tables[0].Rows)
            {
                id = _GetLongValue(row["ItemID"]);
                name = _GetStringValue(row["ItemName"]);
                nameDE = _GetStringValue(row["ItemNameDE"]);
                descr = _GetStringValue(row["ItemDescription"]);
                descrDE = _GetStringValue(row["ItemDescriptionDE"]);
                img = _GetStringValue(row["ImageName"]);
                price = _GetDoubleValue(row["ItemPrice"]);
                pkgFile = _GetStringValue(row["PackageFileName"]);
                s3PkFile = _GetStringValue(row["Sims3PackFileName"]);
                url = _GetURLValue(row["URLText"]);
                discontinued = _GetBoolValue(row["Discontinued"]);
                notStandAlone = _GetBoolValue(row["NotStandAlone"]);
                USSiteOnly = _GetBoolValue(row["USSiteOnly"]);
                ingameOnly = _GetBoolValue(row["IngameStoreOnly"]);
                notRecolorable = _GetBoolValue(row["NotRecolorable"]);
                notShiftable = _GetBoolValue(row["NotShiftable"]);
                single = _GetBoolValue(row["Single"]);
                setOnly = _GetBoolValue(row["SetOnly"]);
                releaseDate = _GetStringValue(row["ReleaseDate"]);
                notes = _GetStringValue(row["Notes"]);
                minVer = _GetStringValue(row["MinGameVersion"]);
                gamePrice = _GetFloatValue(row["GamePrice"]);
                createdDate = _GetDateValue(row["CreatedDate"]);

                factory.AddItem(id, name, nameDE, descr, descrDE, 
                    price, img, pkgFile, s3PkFile, url, discontinued,
                    notStandAlone, USSiteOnly, ingameOnly, notRecolorable, notShiftable, single, setOnly,
                    releaseDate, notes, minVer, gamePrice, createdDate);

                //Now assign categories
                long? catId = _GetLongValue(row["CategoryID"]);
                factory.AddItemToCategory(id, catId);
            }
        }

        private void _LoadTagToItems(IObjectFactory factory)
        {
            DataSet data = _Load("Select * from tblTagToItem", "");

            long? tagId, itemId;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                tagId  = _GetLongValue(row["TagID"]); 
                itemId = _GetLongValue(row["ItemID"]);
                
                // Link rows without an ItemID are dropped; a NULL TagID is still passed on as
                // null.
                if (itemId.HasValue)
                {
                    factory.AddTagToItem(itemId.Value, tagId);
                }
            }
        }

        private void _LoadDependants(IObjectFactory factory)
        {
            DataSet data = _Load("Select * from tblDependantPackage", "");

            long? dependantId, itemId;
            string name;
            string nameDE;
            string img;
            string packageTitle;
            string packageId;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                dependantId = _GetLongValue(row["DependantPackageID"]);
                itemId = _GetLongValue(row["ItemID"]);
                name = _GetStringValue(row["ItemName"]);
                nameDE = _GetStringValue(row["ItemNameDE"]);
                img = _GetStringValue(row["ImageName"]);
                packageTitle = _GetStringValue(row["PackageTitle"]);
                packageId = _GetStringValue(row["PackageID"]);

                // Rows without a DependantPackageID are skipped entirely. AddDependantItem runs
                // once per row, so a dependant listed in several rows is passed once for each, and
                // the item link is added only when ItemID is present.
                if (dependantId.HasValue)
                {
                    factory.AddDependantItem(dependantId.Value, name, nameDE, packageId, packageTitle, img);
                    if (itemId.HasValue)
                    {
                        factory.AddDependantItemToItem(dependantId.Value, itemId.Value);
                    }
                }
            }
        }

        private void _LoadSets(IObjectFactory factory)
        {
            DataSet data = _Load("Select * from tblStoreSet", "");

            long? id;
            string name;
            string nameDE;
            string descr;
            string descrDE;
            double? price;
            string img;
            string pkgFile;
            string s3PkFile;
            string url;
            bool? discontinued;
            bool? USSiteOnly;
            bool? ingameOnly;
            bool? isCompilation;
            string notes;
            DateTime createdDate;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                id = _GetLongValue(row["SetID"]);
                name = _GetStringValue(row["SetName"]);
                nameDE = _GetStringValue(row["SetNameDE"]);
                descr = _GetStringValue(row["SetDescription"]);
                descrDE = _GetStringValue(row["SetDescriptionDE"]);
                img = _GetStringValue(row["ImageName"]);
                price = _GetDoubleValue(row["SetPrice"]);
                pkgFile = _GetStringValue(row["PackageFileName"]);
                s3PkFile = _GetStringValue(row["Sims3PackFileName"]);
                url = _GetURLValue(row["URLText"]);
                discontinued = _GetBoolValue(row["Discontinued"]);
                USSiteOnly = _GetBoolValue(row["USSiteOnly"]);
                ingameOnly = _GetBoolValue(row["IngameStoreOnly"]);
                isCompilation = _GetBoolValue(row["IsCompilation"]);
                notes = _GetStringValue(row["Notes"]);
                createdDate = _GetDateValue(row["CreatedDate"]);

                // A NULL IsCompilation counts as a plain set; only true makes the row a
                // compilation.
                if(isCompilation == false || isCompilation == null)
                {
                    factory.AddSet(id, name, nameDE, descr, descrDE,
                        price, img, pkgFile, s3PkFile, url, discontinued,
                        USSiteOnly, ingameOnly, notes, createdDate);
                }
                else
                {
                    factory.AddCompilation(id, name, nameDE, descr, descrDE,
                        price, img, pkgFile, s3PkFile, url, discontinued,
                        USSiteOnly, ingameOnly, notes, createdDate);
                }
            }
            //Hook up items now

            data = _Load("Select * from tblItemInSet", "");
            // Junction rows are read after every set and compilation has been added and are passed
            // on unfiltered, NULL ids included, to the one factory call that serves both kinds.
            long? junctionId, itemId, setId;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                junctionId = _GetLongValue(row["ItemsInSetID"]);
                itemId = _GetLongValue(row["ItemID"]);
                setId = _GetLongValue(row["SetID"]);

                factory.AddItemInSetOrCompilation(junctionId, itemId, setId);
            }
        }

        private void _LoadInventories(IObjectFactory factory)
        {
            DataSet data;
            int inventoryIx;

            long? storeItemPersonalID;
            long? itemID;
            bool? own;
            long? rating;
            string notes;
            string whoGifted;
            double? amountPaid;
            
            // Entries with an empty table name or whose source is reported as missing are skipped
            // without any call to the factory.
            foreach (InventorySourceDesc inv in InventorySources.InventoryLoadList)
            {
                if (inv.Tablename.Length == 0 || inv.SourceExists == false)
                {
                    continue;
                }
                // The table name is wrapped in brackets so names with spaces work, and any ']' is
                // removed first so the name cannot close the bracket early, e.g. "My ]Inv" becomes
                // "[My Inv]".
                data = _Load("Select * from [" + inv.Tablename.Replace("]", "") + "]", inv.Database);

                // The inventory is registered only when the query produced a table; a table with
                // no rows still registers it, with no store items.
                if (data.Tables.Count == 0)
                {
                    continue;
                }

                // The index returned by AddInventory ties every following store item row to this
                // inventory.
                inventoryIx = factory.AddInventory(inv);
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    storeItemPersonalID = _GetLongValue(row["StoreItemPersonalID"]);
                    itemID = _GetLongValue(row["ItemID"]);
                    own = _GetBoolValue(row["Own"]);
                    // Rating is read as Int32 and widened to long?, so a stored value outside the
                    // Int32 range makes Convert.ToInt32 throw OverflowException.
                    rating = _GetIntValue(row["Rating"]);
                    notes = _GetStringValue(row["Notes"]);
                    whoGifted = _GetStringValue(row["GiftedBy"]);
                    amountPaid = _GetDoubleValue(row["AmountPaid"]);
                    factory.AddStoreItemPersonal(inventoryIx, storeItemPersonalID, itemID, own, rating, whoGifted, amountPaid, notes);
                }
            }
        }

        /// <summary>
        /// Opens a new connection on each call and disposes it before returning. A non-empty
        /// database path selects that file with the inventory prefix; an empty one selects the
        /// installed store file. All callers except _LoadInventories read Tables[0] without
        /// checking that it exists.
        /// </summary>
        private DataSet _Load(string sql, string database = "")
        {
            DataSet ds = new DataSet();
            string connStr = "";
            if (database.Length > 0)
            {
                connStr = _MSAccConnInventoryBaseStr + database;
            }
            else
            {
                connStr = _MSAccConnStoreBaseStr + Installation.GetInstalledAccessDBFile();
            }
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                using (OleDbDataAdapter a = new OleDbDataAdapter(sql, conn))
                {
                    conn.Open();
                    a.Fill(ds);

                    conn.Close();
                }
            }
            catch (Exception)
            {
                // Errors are rethrown unchanged to the caller, so LoadAll passes them on as well.
                throw;
            }

            return ds;
        }

        /// <summary>
        /// The helpers share one rule: DBNull becomes null (an empty string for the string
        /// readers), and anything else goes through Convert, which throws when the value cannot be
        /// converted.
        /// </summary>
        private int? _GetIntValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            return Convert.ToInt32(value);
        }

        private double? _GetDoubleValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            return Convert.ToDouble(value);
        }

        private float? _GetFloatValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            // The value is converted to double and then narrowed, so digits beyond float precision
            // are lost, e.g. 1.23456789 becomes about 1.2345679f.
            return (float)Convert.ToDouble(value);
        }

        private String _GetStringValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return "";
            }
            return Convert.ToString(value);
        }

        private bool? _GetBoolValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            // Convert.ToBoolean maps numeric columns by zero or non-zero, so -1 gives true and 0
            // gives false.
            return Convert.ToBoolean(value);
        }

        private long? _GetLongValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            return Convert.ToInt64(value);
        }

        private String _GetURLValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                return "";
            }
            // Only leading and trailing '#' characters are removed: "#abc#" becomes "abc", but
            // "a#b#" becomes "a#b".
            return Convert.ToString(value).Trim(new char[] { '#' });
        }

        private DateTime _GetDateValue(Object value)
        {
            if (Convert.IsDBNull(value))
            {
                // A NULL date comes back as DateTime.MinValue because the return type is not
                // nullable, so every item or set without a date carries that value.
                return DateTime.MinValue;
            }
            return Convert.ToDateTime(value);
        }
    }
}
