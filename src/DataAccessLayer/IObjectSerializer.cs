using System;
using System.Collections;
using System.Collections.Generic;

namespace GalreLia.DataAccessLayer
{
    /// <summary>
    /// The serializer passes each value obtained from one call back into the next, so implementers
    /// must cast it back to their own types.
    /// </summary>
    public interface IObjectSerializer
    {
        /// <summary>
        /// Return a list of inventories.
        /// </summary>
        IEnumerable GetInventories();

        /// <summary>
        /// Fill the data of the inventory, do nothing of the inventory does not suite it.
        /// </summary>
        InventorySourceDesc FillInventoryData(Object inventory);

        /// <summary>
        /// Return all inventory records for the given inventory
        /// </summary>
        IEnumerable GetInventoryRecords(Object inventory);

        /// <summary>
        /// Fill one inventory record ready for serialization. 
        /// </summary>
        void FillStoreItemPersonalData(Object inventoryRecord,
            out Nullable<long> itemPersonalId, out Nullable<long> itemId, out Nullable<Boolean> own,
            out Nullable<long> rating, out string giftedBy, out Nullable<double> paidPrice, out string notes);

        /// <summary>
        /// Return a list of items with user data 
        /// </summary>
        IEnumerable GetItemsWithUserData();

        /// <summary>
        /// Return a list of sets with user data 
        /// </summary>
        IEnumerable GetSetsWithUserData();

        /// <summary>
        /// Return a list of compilations with user data 
        /// </summary>
        IEnumerable GetCompilationsWithUserData();

        /// <summary>
        /// Serializer calls this method to test whether an item needs saving.
        /// </summary>
        /// <param name="baseObj">Can be an item, a set or a compilation.</param>
        bool HasUserData(Object baseObj);

        /// <summary>
        /// Serializer calls this method to get user data of an item
        /// </summary>
        /// <param name="baseObj">Can be an item, a set or a compilation.</param>
        /// <param name="objId">The id of the baseObj, out parameter</param>
        /// <param name="userdata">The value of all user changable fields.</param>
        void FillUserData(Object baseObj, out long objId, out Dictionary<string, string> userdata);

        /// <summary>
        /// Serializer calls this method after an item has been serialized.
        /// </summary>
        /// <param name="baseObj">Can be an item, a set or a compilation.</param>
        void ClearDirty(Object baseObj);
    }
}
