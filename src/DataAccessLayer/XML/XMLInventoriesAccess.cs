/*
 * Reads and writes inventory XML files, one file per inventory source, each with an Inventory root
 * holding a Name and any number of InventoryRecord children. Loading walks
 * InventorySources.InventoryLoadList, registers each inventory with the factory, and passes its
 * records on under the id the factory returned. Saving pulls inventories and their records from
 * the serializer, writes one file per inventory and then clears that inventory's dirty state. Both
 * directions catch every exception and report it as false.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace GalreLia.DataAccessLayer.XML {
	internal class XMLInventoriesAccess : XMLBaseAccess {
        public XMLInventoriesAccess() {			
		}

		public void LoadInventories(IObjectFactory factory) {
			foreach(InventorySourceDesc invs in InventorySources.InventoryLoadList) {
				// Sources with an empty filename are skipped. A source whose file does not exist
				// yet is still registered with the factory, but it gets no records.
				if(invs.Filename.Length != 0) {
					if(!invs.SourceExists) {
						factory.AddInventory(invs);
					}
					else {
						LoadInventory(invs, factory);
					}
				}
			}
		}
		/// <summary>
		/// With a null factory the file is only parsed and invs.Name is updated, and nothing is
		/// registered. Returns false if the source is missing or anything throws.
		/// </summary>
		public bool LoadInventory(InventorySourceDesc invs, IObjectFactory factory = null) {
			if(!invs.SourceExists)
				return false;

			try {
				XDocument xdoc = XDocument.Load(invs.Filename);
				XElement XInventory = xdoc.Element("Inventory");

				string inventoryName = _GetStringValue(XInventory, "Name");
				invs.Name = inventoryName;
				// The id stays 0 only when no factory is given, and then it is never used.
				int inventoryId = 0;
				if(factory != null)
					inventoryId = factory.AddInventory(invs);

				var items = from ir in XInventory.Elements("InventoryRecord") select ir;

				foreach(var item in items) {
					long? Id = _GetLongValue(item, "Id");
					long? ItemId = _GetLongValue(item, "ItemId");
					bool? Own = _GetBoolValue(item, "Own");
					long? Rating = _GetLongValue(item, "Rating");
					string Note = _GetStringValue(item, "Note");
					string GiftedBy = _GetStringValue(item, "GiftedBy");
					double? AmountPaid = _GetDoubleValue(item, "AmountPaid");

					if(factory != null)
						factory.AddStoreItemPersonal(inventoryId, Id, ItemId, Own, Rating, GiftedBy, AmountPaid, Note);
				}
			}
			catch(Exception)
			{
				// Records added before the failure stay in the factory.
				return false;
			}
			
			return true;
		}

		public bool SaveInventories(IObjectSerializer serializer) {
			try {
				var inventories = serializer.GetInventories();

				foreach(var inv in inventories) {
					InventorySourceDesc invDesc = serializer.FillInventoryData(inv);
					// don't save temporary inventories
					if(invDesc.Filename.Length == 0)
						continue;

					XDocument xdoc = new XDocument();
					XElement XInventory = new XElement("Inventory");
					xdoc.Add(XInventory);

					XElement XInventoryName = new XElement("Name", invDesc.Name);
					XInventory.Add(XInventoryName);

					var items = serializer.GetInventoryRecords(inv);
					foreach(var item in items) {
						XElement XInventoryRecord = new XElement("InventoryRecord");
						XInventory.Add(XInventoryRecord);
						#region For each element of InventoryRecord we add xml element
						long? Id = null;
						long? ItemId = null;
						bool? Own;
						long? Rating = null;
						string GiftedBy = "";
						string Note = "";
						double? AmountPaid = null;
						// Own needs no initial value because the call must assign every out
						// parameter. For the same reason, the other initial values are always
						// overwritten.
						serializer.FillStoreItemPersonalData(item, out Id, out ItemId, out Own, out Rating, out GiftedBy, out AmountPaid, out Note);

						// A null value yields an empty element, so a null Id is written as an
						// empty Id element. LoadInventory finds elements by name, so their order
						// here does not matter to it.
						XElement XGeneric = new XElement("Id", Id);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("ItemId", ItemId);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("Own", Own);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("Rating", Rating);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("GiftedBy", GiftedBy);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("Note", Note);
						XInventoryRecord.Add(XGeneric);
						XGeneric = new XElement("AmountPaid", AmountPaid);
						XInventoryRecord.Add(XGeneric);
						#endregion
					}
					// The dirty state is cleared only after the file is saved. If Save throws, the
					// method returns false and later inventories are not written.
					xdoc.Save(invDesc.Filename);
					serializer.ClearDirty(inv);
				}
			}
			catch(Exception) {
				return false;
			}
			return true;
		}

	}
}
