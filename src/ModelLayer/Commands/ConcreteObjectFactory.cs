/*
 * Builds the in-memory store model from calls made while a data source is read. Each Add method
 * for an entity creates the object, appends it to one of the caller's observable collections and
 * records it in a private id dictionary. The linking methods then resolve ids through those
 * dictionaries to connect items with categories, tags, dependants, sets, compilations, user data
 * and inventory records. Entities must therefore be added before any call that links them, since
 * an unknown id makes a link call return without effect. Null ids likewise make most methods
 * return silently.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer.Ontology;
using GalreLia.DataAccessLayer;
using System.Windows.Threading;


namespace GalreLia.ModelLayer.Commands
{
    public class ConcreteObjectFactory : IObjectFactory
    {
        /// <summary>
        /// The collections are stored by reference, so every object added here appears in the
        /// caller's collections and raises their change notifications. The id indexes start empty
        /// for each factory.
        /// </summary>
        public ConcreteObjectFactory( ObservableCollection<SetArticle> sets,
            ObservableCollection<ItemArticle> items,
            ObservableCollection<Dependant> dependants,
            ObservableCollection<CategoryOntology> categories,
            ObservableCollection<CompilationArticle> compilations,
            ObservableCollection<Inventory.Inventory> inventories,
            TagsDefinition tags )
        {
            _sets = sets;
            _items = items;
            _dependants = dependants;
            _categories = categories;
            _compilations = compilations;
            _inventories = inventories;
            _tags = tags;
        }


        /// <summary>
        /// Buyable may stay null. Each categoryId can be added only once: a repeat is first
        /// appended to _categories and then throws ArgumentException from the index Add.
        /// </summary>
        public void AddCategory( long? categoryId, string name, string nameDE, bool? buyable )
        {
            if( !categoryId.HasValue )
            {
                return;
            }

            CategoryOntology category = new CategoryOntology( categoryId.Value, name );

            category.NameGerman = nameDE;
            category.Buyable = buyable;

            _categories.Add( category );

            _indexCategory.Add( category.Id, category );
        }


        /// <summary>
        /// Creates nothing. It looks up an already defined tag by group field and bit value and
        /// gives it the database id, so that later AddTagToItem calls can find it. Any null
        /// argument, or a group and bit pair with no match, is ignored.
        /// </summary>
        public void AddTag( long? tagId, long? groupId, ulong? bitvalue )
        {
            if( !tagId.HasValue )
            {
                return;
            }
            if( !groupId.HasValue )
            {
                return;
            }
            if( !bitvalue.HasValue )
            {
                return;
            }

            // groupId is cast straight to the FieldIds enum without a range check.
            GameTagOntology tag = _tags.FindTag( (TagsDefinition.FieldIds)groupId.Value, bitvalue.Value );
            if( tag != null )
            {
                tag.Id = tagId.Value;
            }
        }


        /// <summary>
        /// name and germanName are trimmed, so they must be non-null; the other strings pass
        /// through as given. A repeated itemId throws from _indexItem.Add after the article has
        /// already been appended to _items.
        /// </summary>
        public void AddItem( long? itemId, string name, string germanName, string desc, string germanDesc, double? price,
            string imagePath, string packageFilenameString, string sims3packFilename, string url,
            bool? discontinued, bool? notStandAlone, bool? usSiteOnly, bool? inGameStoreOnly,
            bool? notRecolorable, bool? notShiftable, bool? single, bool? setOnly,
            string releaseDate, string notes, string minGameVer, float? gamePrice, DateTime createdDate )
        {
            if( !itemId.HasValue )
            {
                return;
            }

            ItemArticle article = new ItemArticle( itemId.Value, name.Trim() );
            article.Description = desc;
            article.DescriptionGerman = germanDesc;
            // setAll and setMore split the remaining fields between them. Their argument order
            // differs from this method's parameter order, so keep the positions matched when
            // editing.
            article.setAll( germanName.Trim(), imagePath, url, price, packageFilenameString, sims3packFilename,
                discontinued, usSiteOnly, inGameStoreOnly, notes, createdDate );
            article.setMore( notStandAlone, notRecolorable, notShiftable, setOnly, single, releaseDate, minGameVer, gamePrice );

            _items.Add( article );

            _indexItem.Add( article.Id, article );
        }


        /// <summary>
        /// Dependants are indexed by depId so that AddDependantItemToItem can attach them. A
        /// repeated depId throws from the index Add.
        /// </summary>
        public void AddDependantItem( long depId, string nameEN, string nameDE, string packageId, string packageName, string imageName )
        {
            Dependant dep = new Dependant( depId, nameEN );
            dep.NameGerman = nameDE;
            dep.PackageIdString = packageId;
            dep.PackageName = packageName;
            dep.ImagePath = imageName;

            _dependants.Add( dep );

            _indexDep.Add( dep.Id, dep );
        }


        /// <summary>
        /// Both ids must already be registered, otherwise nothing happens. The link is set in both
        /// directions: the item's Dependants list gains dep, and dep.Item points back to the item.
        /// </summary>
        public void AddDependantItemToItem( long depId, long itemId )
        {
            Dependant dep = null;
            bool foundDep = _indexDep.TryGetValue( depId, out dep );

            ItemArticle article = null;
            bool foundItem = _indexItem.TryGetValue( itemId, out article );

            if( foundDep && foundItem )
            {
                article.Dependants.Add( dep );
                dep.Item = article;
            }
        }


        /// <summary>
        /// Needs both the item and the category to be indexed already. The item's Category is
        /// overwritten on each call, and nothing here removes the item from an earlier category.
        /// </summary>
        public void AddItemToCategory( long? itemId, long? categoryId )
        {
            if( !categoryId.HasValue || !itemId.HasValue )
            {
                return;
            }

            CategoryOntology category = null;
            ItemArticle item = null;
            bool foundArticle = _indexItem.TryGetValue( itemId.Value, out item );
            bool foundCategory = _indexCategory.TryGetValue( categoryId.Value, out category );

            if( foundArticle && foundCategory )
            {
                // add to category
                category.AddArticle( item );
                item.Category = category;
            }
        }


        /// <summary>
        /// Finds the item by a linear scan of _items instead of _indexItem, so the item must be in
        /// that collection. The tag is resolved by the database id that AddTag assigned, and the
        /// article is then added to the item's tags, to the tag and to the tag's group.
        /// </summary>
        public void AddTagToItem( long itemId, long? tagId )
        {
            if( !tagId.HasValue )
            {
                return;
            }
            ItemArticle article = _items.FirstOrDefault( i => i.Id == itemId );
            if( article == null )
            {
                return;
            }

            GameTagOntology tag = null;
            GameTagGroupOntology group = null;
            _tags.FindTag( tagId.Value, out group, out tag );
            if( tag == null )
            {
                return;
            }

            article.GameTags.Add( tag );
            tag.AddArticle( article );
            group.AddArticle( article );
        }


        /// <summary>
        /// Replaces any earlier UserMemento on the item with one built from userData. An unknown
        /// itemId is ignored.
        /// </summary>
        public void AddItemUserData( long itemId, Dictionary<string, string> userData )
        {
            ItemArticle art = null;
            bool foundItem = _indexItem.TryGetValue( itemId, out art );
            if( foundItem )
            {
                art.UserMemento = new UserMemento( userData );
            }
        }


        /// <summary>
        /// Copies the source description onto a new Inventory and returns its position in
        /// _inventories. That index is the handle AddStoreItemPersonal expects.
        /// </summary>
        public int AddInventory( InventorySourceDesc source )
        {
            Inventory.Inventory inv = new Inventory.Inventory( source.Name );
            inv.TableName = source.Tablename;
            inv.Database = source.Database;
            inv.FileName = source.Filename;
            inv.AutomaticLoad = source.AutoLoad;
            inv.PersistentId = source.Id;

            _inventories.Add( inv );

            return _inventories.IndexOf( inv );
        }


        /// <summary>
        /// inventoryIndex is not range-checked and must come from AddInventory. Records is keyed by
        /// article, so a second record for the same item in one inventory is skipped, and the
        /// records after it still load.
        /// </summary>
        public void AddStoreItemPersonal( int inventoryIndex, long? itemPersonalId, long? itemId, bool? own, long? rating, string giftedBy, double? paidPrice, string notes )
        {
            if( !itemPersonalId.HasValue )
            {
                return;
            }
            if( !itemId.HasValue )
            {
                return;
            }

            ItemArticle article = null;
            bool foundArticle = _indexItem.TryGetValue( itemId.Value, out article );

            if( foundArticle && !_inventories[inventoryIndex].Records.ContainsKey( article ) )
            {
                // The record is keyed by the article and points back to it through InventoryFor.
                InventoryRecord rec = new InventoryRecord( itemPersonalId.Value );
                rec.setAll( rating, notes, own, giftedBy, paidPrice );

                _inventories[inventoryIndex].Records.Add( article, rec );
                rec.InventoryFor = article;
            }
        }


        /// <summary>
        /// Accepts any object and adds it only when it is an Inventory, setting its FileName first;
        /// other objects are ignored.
        /// </summary>
        private void addInventory( object inventory, string filename )
        {
            Inventory.Inventory inv = inventory as Inventory.Inventory;
            if( inv != null )
            {
                inv.FileName = filename;
                _inventories.Add( inv );
            }
        }


        /// <summary>
        /// Same pattern as AddItem, but for a set: name and germanName must be non-null for Trim,
        /// and a repeated setId throws from _indexSet.Add.
        /// </summary>
        public void AddSet( long? setId, string name, string germanName, string desc, string germanDesc,
            double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url,
            bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, DateTime createdDate )
        {
            if( !setId.HasValue )
            {
                return;
            }
            SetArticle set = new SetArticle( setId.Value, name.Trim() );
            set.DescriptionGerman = germanDesc;
            set.Description = desc;
            set.setAll( germanName.Trim(), imagePath, url, price, packageFilenameString, sims3packFilename,
                discontinued, USSiteOnly, InGameStoreOnly, notes, createdDate );
            _sets.Add( set );

            _indexSet.Add( set.Id, set );
        }


        /// <summary>
        /// Resolves setOrCompId against both the set index and the compilation index, and a set
        /// wins. If the id exists in both, for example set 7 and compilation 7, the item goes only
        /// into set 7. An unknown item or container id does nothing.
        /// </summary>
        public void AddItemInSetOrCompilation( long? itemInSetId, long? itemId, long? setOrCompId )
        {
            if( !itemId.HasValue || !setOrCompId.HasValue )
            {
                return;
            }
            SetArticle set = null;
            ItemArticle item = null;
            CompilationArticle comp = null;
            bool foundItem = _indexItem.TryGetValue( itemId.Value, out item );
            bool foundSet = _indexSet.TryGetValue( setOrCompId.Value, out set );
            bool foundComp = _indexCompilation.TryGetValue( setOrCompId.Value, out comp );

            if( foundItem && foundSet )
            {
                // add to set
                set.AddItem( item );
                item.AddParent( set );
            }
            else if( foundItem && foundComp )
            {
                // add to compilation
                comp.AddItem( item );
                item.AddParent( comp );
            }
        }


        /// <summary>
        /// Like AddItemUserData, but for sets; unknown ids are ignored.
        /// </summary>
        public void AddSetUserData( long setId, Dictionary<string, string> userData )
        {
            SetArticle set = null;
            bool foundSet = _indexSet.TryGetValue( setId, out set );
            if( foundSet )
            {
                set.UserMemento = new UserMemento( userData );
            }
        }


        /// <summary>
        /// Mirrors AddSet for compilations, which get their own index so that
        /// AddItemInSetOrCompilation can tell the two apart.
        /// </summary>
        public void AddCompilation( long? compilationId, string name, string germanName, string desc, string germanDesc,
            double? price, string imagePath, string packageFilenameString, string sims3packFilename, string url,
            bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, DateTime createdDate )
        {
            if( !compilationId.HasValue )
            {
                return;
            }
            CompilationArticle comp = new CompilationArticle( compilationId.Value, name.Trim() );
            comp.DescriptionGerman = germanDesc;
            comp.Description = desc;
            comp.setAll( germanName.Trim(), imagePath, url, price, packageFilenameString, sims3packFilename,
                discontinued, USSiteOnly, InGameStoreOnly, notes, createdDate );
            _compilations.Add( comp );

            _indexCompilation.Add( comp.Id, comp );
        }


        /// <summary>
        /// Replaces the compilation's UserMemento; unknown ids are ignored.
        /// </summary>
        public void AddCompilationUserData( long compilationId, Dictionary< string, string > userData )
        {
            CompilationArticle comp = null;
            bool foundComp = _indexCompilation.TryGetValue( compilationId, out comp );
            if( foundComp )
            {
                comp.UserMemento = new UserMemento( userData );
            }
        }


        #region Data Declarations

        /// <summary>
        /// Caller-owned collections received in the constructor; the factory only appends to them.
        /// </summary>
        ObservableCollection<CategoryOntology>          _categories;
        TagsDefinition                                  _tags;
        ObservableCollection<Inventory.Inventory>       _inventories;
        ObservableCollection<ItemArticle>               _items;
        ObservableCollection<SetArticle>                _sets;
        ObservableCollection<CompilationArticle>        _compilations;
        ObservableCollection<Dependant>                 _dependants;

        /// <summary>
        /// Id lookups filled by the Add methods and read by the linking methods. They are the
        /// reason entities must be added before they are linked.
        /// </summary>
        Dictionary<long, ItemArticle>                   _indexItem = new Dictionary<long, ItemArticle>();
        Dictionary<long, Dependant>                     _indexDep = new Dictionary<long, Dependant>();
        Dictionary<long, SetArticle>                    _indexSet = new Dictionary<long, SetArticle>();
        Dictionary<long, CompilationArticle>            _indexCompilation = new Dictionary<long, CompilationArticle>();
        Dictionary<long, CategoryOntology>              _indexCategory = new Dictionary<long, CategoryOntology>();

        #endregion
    }
}
