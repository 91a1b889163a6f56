/*
 * Reads the store catalogue from one XML file and passes its records into an IObjectFactory.
 * LoadStore parses the file with DTD processing off and takes the StoreData root. It then hands
 * the root to seven private loaders in a fixed sequence: categories, tags, items, tag-to-item
 * links, dependant items, sets and compilations, then item-in-set links. Each loader walks one
 * kind of direct child element, reads its fields through the base class value helpers and calls
 * one or two factory methods per element. Any exception during the load makes LoadStore return
 * false.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GalreLia.Utilities;

namespace GalreLia.DataAccessLayer.XML
{
    /// <summary>
    /// Loading and Storing of the Store structure.
    /// </summary>
    internal class XMLStoreAccess : XMLBaseAccess
    {
        #region Constructor
        public XMLStoreAccess()
            : base()
        {
        }
        #endregion

        public string TestXMLFile()
        {
            return "";
        }
        #region IXMLStoreAccess Members

        /// <summary>
        /// Reads in the ELLATOR.XML file containing the Shared Content and loads
        /// it into the passed IObjectFactory
        /// </summary>
        /// <param name="factory">The object factory where the Store records
        /// should be loaded</param>
        /// <returns>True on Success, False on Failure/Error</returns>
        public bool LoadStore(IObjectFactory factory , string file = "" )
        {
            // The whole read sits in one try block, so a missing file, malformed XML or an
            // exception from a loader or from the factory all yield false. Factory calls made
            // before the failure are not undone here, so the factory can be left partly filled.
            try
            {
                // An empty file argument, which is the default, selects the installed store data
                // path. Any other string is used as given, and a null argument throws on Length,
                // which also returns false.
                if (file.Length == 0)
                {
                    file = Installation.GetInstalledXMLStoreDataPath();
                }
                XDocument doc;
                // Ignoring DTDs and clearing the resolver means declared entities and external
                // resources are not fetched while the document is parsed.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                // The reader is disposed as soon as XDocument.Load has built the tree, so the file
                // is not held open while the factory is being filled.
                using (var reader = XmlReader.Create(file, settings))
                {
                    doc = XDocument.Load(reader);
                }

                // Only direct children of the StoreData root are visited. If the root element has
                // another name, root is null and the first loader throws, so LoadStore returns
                // false.
                var root = doc.Element("StoreData");
                // Each record kind is loaded before the link records that name it. Categories and
                // tags come before items, items before their tag and dependant links, and both
                // items and sets before the ItemInSet rows.
                _LoadCategories(factory, root);
                _LoadTags(factory, root);
                _LoadStoreItem(factory,root);
                _LoadItemTag(factory, root);
                _LoadDependant(factory, root);
                _LoadStoreSet(factory, root);
                _LoadItemInSet(factory, root);
             }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private void _LoadCategories(IObjectFactory factory, XElement root)
        {
            // Every direct Category child becomes one category. Its id and Buyable flag go to the
            // factory exactly as the helpers return them, with no null check here.
            var sets = from cat in root.Elements("Category")
                       select cat;
            foreach (var a in sets)
            {
                var id = _GetLongValue(a, "CategoryID");
                var name = _GetStringValue(a, "CategoryName");
                var germanName = _GetStringValue(a, "CategoryNameGerman");
                var buyable = _GetBoolValue(a, "Buyable");
                factory.AddCategory(id, name, germanName, buyable);
            }
        }

        private void _LoadTags(IObjectFactory factory, XElement root)
        {
            var sets = from t in root.Elements("Tag")
                       select t;
            foreach (var a in sets)
            {
                var tagid = _GetLongValue(a, "TagId");
                var grpid = _GetLongValue(a, "GroupId");
                var byteval = _GetULongValue(a, "ByteValue");
                factory.AddTag(tagid, grpid, byteval);
            }
        }


        /// <summary>
        ///  
		///<TagToItem>
		///	<TagId>0</TagId>
		///	<ItemId>3599023158</ItemId>
		///	</TagToItem>
        ///
		///<Tag>
		///	<TagId>0</TagId>
		///	<GroupId>843427732</GroupId>
		///	<ByteValue>UnDefined</ByteValue>
		///	</Tag>
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="root"></param>
        private void _LoadItemTag(IObjectFactory factory, XElement root)
        {
            // Each TagToItem row links one tag to one item. The sample in the summary shows a row
            // whose TagId is zero.
            var sets = from t2i in root.Elements("TagToItem")
                        select t2i;
            foreach (var a in sets)
            {
                var tagid = _GetLongValue(a, "TagId");
                var itemid = _GetLongValue(a, "ItemId");

                // A row is passed on only when the helper yields a tag id. The item id is
                // unwrapped to its value, while the tag id is handed over still nullable.
                if (tagid != null)
                {
                    factory.AddTagToItem(itemid.Value, tagid);
                }
            }
        }


        /// <summary>
        /// <DependantItem>
        ///	<DependantID>28692589</DependantID>
        ///	<DependantName>Robot Lounge Pack</DependantName>
        ///	<DependantNameDE>Robot Lounge Pack</DependantNameDE>
        ///	<ImageName>7cfe5b23ace711b419090cac39803000_IMG.jpg</ImageName>
        ///	<PackageId>p_06ef9c32</PackageId>
        ///	<PackageName>Robot Lounge Pack</PackageName>
        ///	<ItemID>157559038041584</ItemID>
		///	</DependantItem>
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="root"></param>
        /// 
        private void _LoadDependant(IObjectFactory factory, XElement root)
        {
            var sets = from dep in root.Elements("DependantItem")
                       select dep;
            foreach (var a in sets)
            {
                var depid = _GetLongValue(a, "DependantID");
                var depname = _GetStringValue(a, "DependantName");
                var depnameger = _GetStringValue(a, "DependantNameDE");
                var imgname = _GetStringValue(a, "ImageName");
                var packid = _GetStringValue(a, "PackageId");
                var packname = _GetStringValue(a, "PackageName");
                // The dependant record is created before any link. It is linked to an item only
                // when the ItemID helper yields a value, so dependants without an item are still
                // kept. A null DependantID throws at Value and ends the whole load with false.
                factory.AddDependantItem(depid.Value, depname, depnameger, packid, packname, imgname);
                var itemid = _GetLongValue(a, "ItemID");
                if (itemid != null)
                {
                    factory.AddDependantItemToItem(depid.Value, itemid.Value);
                }
            }
        }

        private void _LoadStoreItem(IObjectFactory factory, XElement root)
        {
            // Each StoreItem becomes one item record followed by one category link. Most fields
            // are read as strings or flags, while the two prices use different numeric helpers.
            var items = from item in root.Elements("StoreItem")
                        select item;
            foreach (var a in items)
            {
                var id = _GetLongValue(a, "ItemID");
                var title = _GetStringValue(a, "ItemName");
                var germantitle = _GetStringValue(a, "ItemNameDE");
                var desc = _GetStringValue(a, "ItemDescription");
                var germandesc = _GetStringValue(a, "ItemDescriptionDE");
                var imgname = _GetStringValue(a, "ImageName");
                var price = _GetDoubleValue(a, "ItemPrice");
                var packfilename = _GetStringValue(a, "PackageFileName");
                var simpackfilename = _GetStringValue(a, "Sims3PackFileName");
                var url = _GetURLValue(a, "URL");
                var discontinued = _GetBoolValue(a, "Discontinued");
                var notstandalone = _GetBoolValue(a, "NotStandAlone");
                var ussiteonly = _GetBoolValue(a, "USSiteOnly");
                var ingamestoreonly = _GetBoolValue(a, "IngameStoreOnly");
                var notrecolorable = _GetBoolValue(a, "NotRecolorable");
                var notshiftable = _GetBoolValue(a, "NotShiftable");
                var single = _GetBoolValue(a,"Single");
                var setonly = _GetBoolValue(a,"SetOnly");
                var reldate = _GetStringValue(a,"ReleaseDate");
                var notes = _GetStringValue(a, "Notes");
                var minver = _GetStringValue(a, "MinGameVersion");
                var gameprice = _GetFloatValue(a, "GamePrice");
                // ReleaseDate stays a raw string while CreatedDate goes through the date helper,
                // so the two dates reach the factory in different forms.
                var created = _GetDateTimeValue(a, "CreatedDate");
                factory.AddItem(id, title, germantitle, desc, germandesc, price, imgname, packfilename, simpackfilename, url, 
                    discontinued, notstandalone, ussiteonly, ingamestoreonly, notrecolorable, notshiftable, single, setonly,reldate,
                    notes, minver, gameprice, created);
                // The category link is made after AddItem and uses the same id. The category id is
                // passed even when the helper returns null, leaving that case to
                // AddItemToCategory.
                var catid = _GetLongValue(a, "CategoryID");
                factory.AddItemToCategory(id, catid);
            }
        }

        private void _LoadStoreSet(IObjectFactory factory, XElement root)
        {
            var sets = from set in root.Elements("StoreSet")
                       select set;
            foreach (var a in sets)
            {
                // Sets and compilations share one element name and one field list. Only the
                // IsCompilation flag decides which factory method receives the record.
                var id = _GetLongValue(a, "SetID");
                var title = _GetStringValue(a, "SetName");
                var germantitle = _GetStringValue(a, "SetNameDE");
                var desc = _GetStringValue(a, "SetDescription");
                var germandesc = _GetStringValue(a, "SetDescriptionDE");
                var price = _GetDoubleValue(a, "SetPrice");
                var imgname = _GetStringValue(a, "ImageName");
                var packfilename = _GetStringValue(a, "PackageFileName");
                var simpackfilename = _GetStringValue(a, "Sims3PackFileName");
                var url = _GetURLValue(a, "URL");
                var discontinued = _GetBoolValue(a, "Discontinued");
                var ussiteonly = _GetBoolValue(a, "USSiteOnly");
                var ingamestoreonly = _GetBoolValue(a, "IngameStoreOnly");
                var notes = _GetStringValue(a,"Notes");
                var isCompilation = _GetBoolValue(a, "IsCompilation");
                var created = _GetDateTimeValue(a, "CreatedDate");




                // With IsCompilation true the record goes to AddCompilation. False, or a null
                // result from the helper, both lead to AddSet, so a set element with no usable
                // flag is stored as a plain set.
                if (isCompilation == false || !isCompilation.HasValue) // DIS IS C#, IT"LL be FALSE/TRUE/NULL
                {
                    factory.AddSet(id, title, germantitle, desc, germandesc, price, imgname, packfilename, simpackfilename, url, 
                        discontinued, ussiteonly, ingamestoreonly, notes, created);
                }
                else
                {
                    factory.AddCompilation(id, title, germantitle, desc, germandesc, price, imgname, packfilename, simpackfilename, url,
                        discontinued, ussiteonly, ingamestoreonly, notes, created);
                }
            }
        }

        private void _LoadItemInSet(IObjectFactory factory, XElement root)
        {
            var sets = from iis in root.Elements("ItemInSet")
                       select iis;

            foreach (var a in sets)
            {
                // A link row carries no marker saying whether SetID names a set or a compilation,
                // so that choice is left to AddItemInSetOrCompilation. Both sets and compilations
                // are loaded before this loader runs.
                var id = _GetLongValue(a, "ItemsInSetID");
                var itemid = _GetLongValue(a, "ItemID");
                var setid = _GetLongValue(a, "SetID");

                factory.AddItemInSetOrCompilation(id, itemid, setid);
            }
        }

        #endregion

    }
}
