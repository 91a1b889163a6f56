using System;
using System.Linq.Expressions;
using System.Windows;
using System.Collections.Generic;

using Microsoft.Win32;
using GalreLia.ModelLayer.Sims3Store;

using GalreLia.DataAccessLayer.XML;
using GalreLia.DataAccessLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Inventory;
using GalreLia.Utilities;
using System.Collections;

namespace GalreLia.ModelLayer.Commands
{
    /// <summary>
    /// This Command saves all items in a local XML file.
    /// </summary>
    public class SaveAllCmd
    {
        public SaveAllCmd()
        {
        }

        /// <summary>
        /// Save the database.
        /// </summary>
        public bool execute()
        {
            XMLFacade facade = new XMLFacade();
            ConcreteSerializer serializer = new ConcreteSerializer(ObjectPool.Instance().Store);
            bool ret = facade.SaveAll(serializer);
            // The global dirty flag is cleared only after a successful save, so a failed save
            // still looks unsaved.
            if (ret)
                BaseObject.SomethingIsDirty = false;
            return ret;
        }
    }

    /// <summary>
    /// Adapter that hands the store's inventories, records and user data to the XML facade through
    /// untyped callbacks.
    /// </summary>
    internal class ConcreteSerializer : IObjectSerializer
    {
        private ModelLayer.Sims3Store.Store _store;

        public ConcreteSerializer(ModelLayer.Sims3Store.Store store)
        {
            this._store = store;
        }

        /// Return a list of inventories.
        public System.Collections.IEnumerable GetInventories()
        {
            return _store.Inventories;
        }

        /// <summary>
        /// The serializer calls this method to seralize all useful data of an inventory.
        /// </summary>
        /// <param name="inventory">An inventory from the list obtained by
        /// calling GetInventories. The implementer would do a cast.</param>
        public InventorySourceDesc FillInventoryData(object inventory)
        {
            // Objects that are not inventories yield null instead of throwing.
            var inv = inventory as ModelLayer.Inventory.Inventory;
            if (inv == null)
                return null;

            InventorySourceDesc srcDesc = InventorySourceDesc.BuildValidSourceDesc(
                    inv.PersistentId, inv.Name, inv.FileName, inv.TableName, inv.Database, inv.AutomaticLoad);
            // The descriptor may hold a different id from the one passed in, so it is copied back
            // to keep the inventory and the saved file in step.
            inv.PersistentId = srcDesc.Id;
            return srcDesc;
        }

        /// <summary>
        /// The serializer calls this method to serialize all records of an inventory.
        /// </summary>
        /// <param name="inventory">An inventory from the list obtained by
        /// calling GetInventories. The implementer would do a cast.</param>
        /// <returns>List of records. Each record will be handled by FillStoreItemPersonalData.</returns>
        public System.Collections.IEnumerable GetInventoryRecords(Object inventory)
        {
            var inv = inventory as ModelLayer.Inventory.Inventory;
            // Only the record values are returned; the dictionary keys are not saved.
            if (inv != null)
                return inv.Records.Values;
            return null;
        }

        /// <summary>
        /// The serializer calls this method to get the data of a record of an inventory
        /// ready for saving.
        /// </summary>
        /// <param name="inventoryRecord">An inventory item from the list obtained by
        /// calling GetInventoryRecords. The implementer would do a cast.</param>
        /// All other parameters are out parameters. They will be serialized.
        public void FillStoreItemPersonalData(Object inventoryRecord,
            out long? itemPersonalId, out long? itemId, out Boolean? own,
            out long? rating, out string giftedBy, out double? paidPrice, out string notes)
        {
            // A null or wrong-typed record gives null ids and flags and empty strings, never an
            // exception.
            var rec = inventoryRecord as InventoryRecord;

            itemPersonalId = rec != null ? (long?)rec.Id : null;
            // A record whose InventoryFor is null throws here.
            itemId = rec != null ? (long?)rec.InventoryFor.Id : null;
            own = rec != null ? rec.Own : null;
            rating = rec != null ? rec.Rating : null;
            giftedBy = rec != null ? rec.GiftedBy : "";
            notes = rec != null ? rec.Note : "";
            paidPrice = rec != null ? rec.AmountPaid : null;
        }

        /// <summary>
        /// This method is called by the save method after an item has been serialized.
        /// </summary>
        /// <param name="baseObj">Either an item, set or compilation.</param>
        public void ClearDirty(object baseObj)
        {
            BaseObject item = baseObj as BaseObject;
            if (item == null)
                return;
            item.ClearDirty();
        }

        /// <summary>
        /// After all items in a inventory have been proccessed, this method is called
        /// to get a list of all item objects (or descendents).
        /// </summary>
        /// <returns>List of all items in the store.</returns>
        public IEnumerable GetItemsWithUserData()
        {
            // Every item is returned; the serializer filters them through HasUserData.
            return _store.Items;
        }

        /// <summary>
        /// This method is called to get all sets that have been changed by a user
        /// and therfore have user changable data. 
        /// </summary>
        /// <returns>List of sets.</returns>
        public IEnumerable GetSetsWithUserData()
        {
            return _store.Sets;
        }

        /// <summary>
        /// This method is called to get all compilations that have been changed by a user
        /// and therefore have user changable data.
        /// </summary>
        /// <returns>List of compilations.</returns>
        public IEnumerable GetCompilationsWithUserData()
        {
            return _store.Compilations;
        }

        /// <summary>
        /// This method is called to test if a item, set or compilation has
        /// any data that changed by the user.
        /// </summary>
        /// <param name="baseObj">Either an item, set or compilation.</param>
        /// <returns>True if it has. All other items will be skipped.</returns>
        public bool HasUserData(Object baseObj)
        {
            // Only objects with a UserMemento are written; all others are skipped.
            BaseObject item = baseObj as BaseObject;
            if (item == null)
                return false;
            return item.UserMemento != null;
        }

        /// <summary>
        /// If an object (item, set or compilation) has been marked by UserMemento
        /// this method is called to get the id and the data for serialization.
        /// </summary>
        /// <param name="baseObj">Either an item, set or compilation.</param>
        /// <param name="objId">Out: the id of the object.</param>
        /// <param name="userdata">Out: List of pairs of property name and property value.
        /// This data will be saved.</param>
        public void FillUserData(object baseObj, out long objId, out Dictionary<string, string> userdata)
        {
            // Unlike the other callbacks, this one throws on a wrong type, so it must only follow
            // a true HasUserData.
            BaseObject item = baseObj as BaseObject;
            if (item == null)
                throw new Exception("FillArticleUserData called for a none base object");

            objId = item.Id;
            // UserMemento is assumed non-null here, which HasUserData has already checked.
            userdata = item.UserMemento.GetAll();
        }
    }



}
