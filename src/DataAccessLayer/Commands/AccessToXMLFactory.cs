/*
 * Builds an in-memory XML document of store data. Start creates an XDocument with a StoreData
 * root. Each Add call then appends one element holding one child per value, and the caller reads
 * the finished tree from XMLDoc. Start must run first, because every Add writes under the root it
 * creates. Category ids and dependant links are nested into the item or dependant added just
 * before, so those calls must directly follow their owner. Tag links and set memberships are
 * separate root-level records and need no such order.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;
using System.Xml.Linq;

namespace GalreLia.DataAccessLayer.Commands
{
    class AccessToXMLFactory : IObjectFactory
    {
        /// <summary>
        /// Both are null until Start runs, and every Add method appends its record under _root.
        /// </summary>
        private XDocument _xdoc;
        private XElement _root;

        /// <summary>
        /// The most recent StoreItem element and its id, which AddItemToCategory uses to nest
        /// category ids. Both start out null.
        /// </summary>
        private XElement _lastItem;
        private long? _lastItemId = null;

        /// <summary>
        /// The most recent DependantItem element and its id, which AddDependantItemToItem uses to
        /// nest item ids.
        /// </summary>
        private XElement _lastDependant;
        private long? _lastDependantId = null;

        public AccessToXMLFactory()
        {
        }

        public XDocument XMLDoc
        {
            // Returns null until Start has been called.
            get { return this._xdoc; }
        }

        /// <summary>
        /// Calling this again starts a new, empty document. The remembered last item and dependant
        /// from the earlier run are kept.
        /// </summary>
        public void Start()
        {
            this._xdoc = new XDocument();
            this._root = new XElement("StoreData");
            this._xdoc.Add(this._root);
        }

        public void AddCategory(long? categoryId, string name, string nameDE, bool? buyable)
        {
            XElement parent = new XElement("Category");
            this._root.Add(parent);

            // XElement writes a null value, including a nullable without a value, as an empty
            // element such as <CategoryID />. A bool? holding true becomes the text true.
            XElement xitem = new XElement("CategoryID", categoryId); parent.Add( xitem );
            xitem = new XElement("CategoryName", name); parent.Add(xitem);
            xitem = new XElement("CategoryNameGerman", nameDE); parent.Add(xitem);
            xitem = new XElement("Buyable", buyable); parent.Add(xitem);
        }

        public void AddTag(long? tagId, long? groupId, ulong? bitvalue)
        {
            // Tags are flat records under the root, not nested in any item. Items refer to them
            // through TagToItem records.
            XElement parent = new XElement("Tag");
            this._root.Add(parent);

            XElement xitem = new XElement("TagId", tagId); parent.Add(xitem);
            xitem = new XElement("GroupId", groupId); parent.Add(xitem);
            xitem = new XElement("ByteValue", bitvalue); parent.Add(xitem);
        }

        public void AddItem(long? itemId, string name, string germanName, string desc, string germanDesc, double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url, bool? discontinued, bool? notStandAlone, bool? USSiteOnly, bool? InGameStoreOnly, bool? notRecolorable, bool? notShiftable, bool? single, bool? setOnly, string releaseDate, string notes, string minGameVer, float? gamePrice, DateTime createdDate)
        {
            XElement parent = new XElement("StoreItem");
            this._root.Add(parent);

            // Children are written in this fixed order. Category ids are appended after
            // CreatedDate by later AddItemToCategory calls.
            XElement xitem = new XElement("ItemID", itemId); parent.Add(xitem);
            xitem = new XElement("ItemName", name); parent.Add(xitem);
            xitem = new XElement("ItemNameDE", germanName); parent.Add(xitem);
            xitem = new XElement("ItemDescription", desc); parent.Add(xitem);
            xitem = new XElement("ItemDescriptionDE", germanDesc); parent.Add(xitem);
            xitem = new XElement("ImageName", imagePath); parent.Add(xitem);
            xitem = new XElement("ItemPrice", price); parent.Add(xitem);
            xitem = new XElement("PackageFileName", packageFilenameString); parent.Add(xitem);
            xitem = new XElement("Sims3PackFileName", sims3packFilename); parent.Add(xitem);
            xitem = new XElement("URL", url); parent.Add(xitem);
            xitem = new XElement("Discontinued", discontinued); parent.Add(xitem);
            xitem = new XElement("NotStandAlone", notStandAlone); parent.Add(xitem);
            xitem = new XElement("USSiteOnly", USSiteOnly); parent.Add(xitem);
            xitem = new XElement("IngameStoreOnly", InGameStoreOnly); parent.Add(xitem);
            xitem = new XElement("NotRecolorable", notRecolorable); parent.Add(xitem);
            xitem = new XElement("NotShiftable", notShiftable); parent.Add(xitem);
            xitem = new XElement("Single", single); parent.Add(xitem);
            xitem = new XElement("SetOnly", setOnly); parent.Add(xitem);
            xitem = new XElement("ReleaseDate", releaseDate); parent.Add(xitem);
            xitem = new XElement("Notes", notes); parent.Add(xitem);
            xitem = new XElement("MinGameVersion", minGameVer); parent.Add(xitem);
            xitem = new XElement("GamePrice", gamePrice); parent.Add(xitem);
            // XElement writes DateTime content in XML (ISO 8601) date-time form.
            xitem = new XElement("CreatedDate", createdDate); parent.Add(xitem);

            // Remembered so that the AddItemToCategory calls that follow attach to this item.
            _lastItemId = itemId;
            _lastItem = parent;
        }

        public void AddItemToCategory(long? itemId, long? categoryId)
        {
            // This is lifted equality on nullables, so the ids must match, and two nulls also
            // count as equal. Example: after AddItem(5, ...), AddItemToCategory(5, 2) and
            // AddItemToCategory(5, 7) add CategoryID 2 and 7 to item 5. AddItemToCategory(4, 2) is
            // ignored because item 4 is not the last one added.
            if(!(_lastItemId == itemId))
                return;

            XElement parent = this._lastItem;

            XElement xitem = new XElement("CategoryID", categoryId); parent.Add(xitem);
        }

        public void AddTagToItem(long itemId, long? tagId)
        {
            // A link without a tag id is dropped instead of being written with an empty TagId.
            if(!tagId.HasValue)
                return;

            // Unlike categories, tag links are separate root-level records, so they can be written
            // before or after the item they name.
            XElement parent = new XElement("TagToItem");
            this._root.Add(parent);

            XElement xitem = new XElement("ItemId", itemId); parent.Add(xitem);
            xitem = new XElement("TagId", tagId.Value); parent.Add(xitem);
        }

        public void AddDependantItem( long depId, string nameEN, string nameDE, string packageId, string packageName, string imageName ) {
            XElement parent = new XElement("DependantItem");
            this._root.Add(parent);

            XElement xitem = new XElement("DependantID", depId); parent.Add(xitem);
            xitem = new XElement("DependantName", nameEN); parent.Add(xitem);
            xitem = new XElement("DependantNameDE", nameDE); parent.Add(xitem);
            xitem = new XElement("PackageId", packageId); parent.Add(xitem);
            xitem = new XElement("PackageName", packageName); parent.Add(xitem);
            xitem = new XElement("ImageName", imageName); parent.Add(xitem);

            // Remembered so that following AddDependantItemToItem calls with the same depId add
            // ItemID children here.
            this._lastDependant = parent;
            this._lastDependantId = depId;
        }

        public void AddDependantItemToItem(long depId, long itemId)
        {
            // Compares a long with a long?. Before any dependant is added, _lastDependantId is
            // null, the values are unequal and the call does nothing. A mismatched id is ignored
            // the same way. One dependant can collect several ItemID children.
            if( this._lastDependantId != depId )
                return ;

            XElement parent = this._lastDependant;

            XElement xitem = new XElement("ItemID", itemId); parent.Add(xitem);

        }

        /// <summary>
        /// Sets and compilations share the StoreSet element shape, and only IsCompilation tells
        /// them apart. The id goes under SetID in both cases. Unlike items, nothing is remembered
        /// here for later nesting.
        /// </summary>
        private void _AddComposite(long? setId, string name, string germanName, string desc, string germanDesc, double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url, bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, bool isCompilation, DateTime createdDate)
        {

            XElement parent = new XElement("StoreSet");
            this._root.Add(parent);

            XElement xitem = new XElement("SetID", setId); parent.Add(xitem);
            xitem = new XElement("SetName", name); parent.Add(xitem);
            xitem = new XElement("SetNameDE", germanName); parent.Add(xitem);
            xitem = new XElement("SetDescription", desc); parent.Add(xitem);
            xitem = new XElement("SetDescriptionDE", germanDesc); parent.Add(xitem);
            xitem = new XElement("SetPrice", price); parent.Add(xitem);
            xitem = new XElement("ImageName", imagePath); parent.Add(xitem);
            xitem = new XElement("PackageFileName", packageFilenameString); parent.Add(xitem);
            xitem = new XElement("Sims3PackFileName", sims3packFilename); parent.Add(xitem);
            xitem = new XElement("URL", url); parent.Add(xitem);
            xitem = new XElement("Discontinued", discontinued); parent.Add(xitem);
            xitem = new XElement("USSiteOnly", USSiteOnly); parent.Add(xitem);
            xitem = new XElement("IngameStoreOnly", InGameStoreOnly); parent.Add(xitem);
            xitem = new XElement("Notes", notes); parent.Add(xitem);
            xitem = new XElement("IsCompilation", isCompilation); parent.Add(xitem);
            xitem = new XElement("CreatedDate", createdDate); parent.Add(xitem);
        }

        public void AddSet(long? setId, string name, string germanName, string desc, string germanDesc, double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url, bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, DateTime createdDate)
        {
            this._AddComposite(setId, name, germanName, desc, germanDesc, price, imagePath, packageFilenameString, sims3packFilename, url, discontinued, USSiteOnly, InGameStoreOnly, notes, false, createdDate);
        }

        /// <summary>
        /// Same as AddSet, but the record is marked with IsCompilation true.
        /// </summary>
        public void AddCompilation(long? compilationId, string name, string germanName, string desc, string germanDesc, double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url, bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, DateTime createdDate)
        {
            this._AddComposite(compilationId, name, germanName, desc, germanDesc, price, imagePath, packageFilenameString, sims3packFilename, url, discontinued, USSiteOnly, InGameStoreOnly, notes, true, createdDate);
        }

        public void AddItemInSetOrCompilation(long? itemInSetId, long? itemId, long? setOrCompId)
        {
            // This membership record sits at the root level. The same SetID element holds either a
            // set or a compilation id, so the record itself does not say which kind of container
            // it is.
            XElement parent = new XElement("ItemInSet");
            this._root.Add(parent);

            XElement xitem = new XElement("ItemsInSetID", itemInSetId); parent.Add(xitem);
            xitem = new XElement("ItemID", itemId); parent.Add(xitem);
            xitem = new XElement("SetID", setOrCompId); parent.Add(xitem);
        }

        public void AddItemUserData( long itemId, Dictionary<string,string> userData ) {

        }

        public void AddCompilationUserData(long compilationId, Dictionary<string, string> userData)
        {
        }

        public void AddSetUserData(long setId, Dictionary<string, string> userData)
        {
        }

        public int AddInventory(InventorySourceDesc source)
        {
            return 0;
        }

        public void AddStoreItemPersonal(int inventoryIndex, long? itemPersonalId, long? itemId, bool? own, long? rating, string giftedBy, double? paidPrice, string notes)
        {
        }
    }
    
}
