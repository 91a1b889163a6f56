/*
 * Maps objects to their inventory records and keeps the inventory's name and sources (file, table,
 * database). Each property setter stores the value and reports an original property change through
 * the BaseObject helpers. Name, FileName and TableName also report DisplayName, because
 * DisplayName is derived from them. A dirty-state change does the same, since DisplayName gets a
 * "* " prefix while the inventory is dirty.
 */
namespace GalreLia.ModelLayer.Inventory {
  using System.Collections.Generic;

  public class Inventory : BaseObject {
    public Inventory(string name)
      : base(GetNextId()) {
      Name = name;
    }

    /// <summary>
    /// The copy gets a fresh id, and its PersistentId stays 0. The dictionary is new, but it holds
    /// the same record objects as the source, so a change to a record shows up in both inventories.
    /// </summary>
    public Inventory(Inventory copyFrom)
      : base(GetNextId()) {
      Name = copyFrom.Name;
      FileName = copyFrom.FileName;
      TableName = copyFrom.TableName;
      Database = copyFrom.Database;
      AutomaticLoad = copyFrom.AutomaticLoad;
      _inventory = new Dictionary<BaseObject, InventoryRecord>(copyFrom.Records);
    }


    public bool HasInventoryRecord(BaseObject obj) {
      return _inventory.ContainsKey(obj);
    }

    /// <summary>
    /// Returns null for an object without a record instead of throwing.
    /// </summary>
    public InventoryRecord GetInventoryRecord(BaseObject obj) {
      if (!_inventory.ContainsKey(obj)) {
        return null;
      }
      return _inventory[obj];
    }

    /// <summary>
    /// Replaces any record already stored for the object and points the record back at that object
    /// through InventoryFor.
    /// </summary>
    public void SetInventoryRecord(BaseObject obj, InventoryRecord inventory) {
      _inventory[obj] = inventory;
      inventory.InventoryFor = obj;
    }

    /// <summary>
    /// Returns the live dictionary. Entries added through it skip SetInventoryRecord, so their
    /// InventoryFor is not set.
    /// </summary>
    public Dictionary<BaseObject, InventoryRecord> Records {
      get { return _inventory; }
    }

    Dictionary<BaseObject, InventoryRecord> _inventory = new Dictionary<BaseObject, InventoryRecord>();

    long _persistentId = 0;
    /// <summary>
    /// The empty-string defaults mean "not set" for the Length checks in HasTableSource,
    /// HasFileSource and DisplayName.
    /// </summary>
    string _name = "";
    string _filename = "";
    string _tablename = "";
    string _database = "";
    bool _automaticLoad = false;

    public long PersistentId {
      get {
        return _persistentId;
      }
      set {
        _persistentId = value;
        _OriginalPropertyChanged("PersistentId");
      }
    }
    public string Name {
      get {
        return _name;
      }
      set {
        _name = value;
        _OriginalPropertyChanged("Name");
        _DerivedPropertyChanged("DisplayName");
      }
    }
    public string FileName {
      get {
        return _filename;
      }
      set {
        _filename = value;
        _OriginalPropertyChanged("FileName");
        _DerivedPropertyChanged("DisplayName");
      }
    }
    public string TableName {
      get {
        return _tablename;
      }
      set {
        _tablename = value;
        _OriginalPropertyChanged("TableName");
        _DerivedPropertyChanged("DisplayName");
      }
    }
    public string Database {
      get {
        return _database;
      }
      set {
        _database = value;
        _OriginalPropertyChanged("Database");
      }
    }

    public bool HasTableSource {
      get { return _tablename.Length > 0; }
    }

    public bool HasFileSource {
      get { return _filename.Length > 0; }
    }

    public bool AutomaticLoad {
      get {
        return _automaticLoad;
      }
      set {
        _automaticLoad = value;
        _OriginalPropertyChanged("AutomaticLoad");
      }
    }

    protected override void OnDirtyChanged(BaseObject subject) {
      base.OnDirtyChanged(subject);
      _DerivedPropertyChanged("DisplayName");
    }

    /// <summary>
    /// Takes the first non-empty value of Name, TableName and FileName, falling back to a
    /// translated placeholder. For example, an empty Name, a TableName of "Shop" and a dirty
    /// inventory give "* Shop".
    /// </summary>
    public string DisplayName {
      get {
        string res = Name;
        if (res.Length == 0) {
          res = TableName;
        }
        if (res.Length == 0) {
          res = FileName;
        }
        if (res.Length == 0) {
          res = GalreLia.Utilities.TranslationManager.Translate("InventoryUnknown");
        }
        if (Dirty) {
          res = "* " + res;
        }
        return res;
      }
    }

  }
}
