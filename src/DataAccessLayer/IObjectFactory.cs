/*
 * Declares the calls that receive parsed store records: categories, tags, items, sets,
 * compilations, dependant items, inventories, and the links and user data between them. Most
 * record fields are nullable, so a caller can pass null for any value it lacks. Link methods take
 * only ids, which tie together records added through the other methods. AddInventory returns an
 * int that AddStoreItemPersonal takes back as its inventoryIndex, so each personal record is
 * attached to an inventory that was added earlier.
 */
using System;
using System.Collections.Generic;
using GalreLia.DataAccessLayer;

namespace GalreLia.DataAccessLayer
{
    public interface IObjectFactory
    {
        void AddCategory(long? categoryId, string name, string nameDE, bool? buyable);
        /// <summary>
        /// A tag has its own id, the id of its group and an unsigned 64-bit value, and each of the
        /// three may be null.
        /// </summary>
        void AddTag(long? tagId, long? groupId, ulong? bitvalue);
        /// <summary>
        /// Only createdDate is a non-nullable value type. The release date, notes and minimum game
        /// version are passed as raw strings, not parsed values.
        /// </summary>
        void AddItem(long? itemId, string name, string germanName, string desc, string germanDesc, double? price,
            string imagePath, string packageFilenameString, string sims3packFilename, string url,
            bool? discontinued, bool? notStandAlone, bool? USSiteOnly, bool? InGameStoreOnly,
            bool? notRecolorable, bool? notShiftable, bool? single, bool? setOnly,
            String releaseDate, String notes, String minGameVer, float? gamePrice, DateTime createdDate);
        void AddItemToCategory(long? itemId, long? categoryId);
        /// <summary>
        /// The user data arrives as property-name and value string pairs, the same shape that
        /// IObjectSerializer.FillUserData produces.
        /// </summary>
        void AddItemUserData(long itemId, Dictionary<string, string> userData);
        void AddTagToItem(long itemId, long? tagId);
        void AddDependantItem(long depId, string nameEN, string nameDE,
            string packageId, string packageName, string imageName);
        void AddDependantItemToItem(long depId, long itemId);

        // user inventory
        int AddInventory(InventorySourceDesc source);
        /// <summary>
        /// inventoryIndex is the value returned by AddInventory for the inventory that owns this
        /// record.
        /// </summary>
        void AddStoreItemPersonal(int inventoryIndex, long? itemPersonalId, long? itemId, bool? own, long? rating,
            string giftedBy, double? paidPrice, string notes);


        void AddSet(long? setId, string name, string germanName, string desc, string germanDesc, double? price,
            string imagePath, string packageFilenameString, string sims3packFilename, string url,
            bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly, string notes, DateTime createdDate);
        /// <summary>
        /// One call serves both sets and compilations, so setOrCompId can name either kind.
        /// </summary>
        void AddItemInSetOrCompilation(long? itemInSetId, long? itemId, long? setOrCompId);
        void AddSetUserData(long setId, Dictionary<string, string> userData);

        void AddCompilation(long? compilationId, string name, string germanName, string desc, string germanDesc, double? price, 
            string imagePath, string packageFilenameString, string sims3packFilename, string url, 
            bool? discontinued, bool? USSiteOnly, bool? InGameStoreOnly,
            string notes, DateTime createdDate);
        void AddCompilationUserData(long compilationId, Dictionary<string, string> userData);
    }
}
