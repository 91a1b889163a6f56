/*
 * Holds the inventory sources in one static, process-wide list, matched by Id, and can write a
 * default sources XML file. Add appends without checking for duplicates. Update either overwrites
 * the fields of a matching entry or appends the new one. Remove drops a match if there is one. The
 * file helpers only touch the path returned by FileUtils.GetFullInventoriesSourcePath; nothing
 * here loads that file into the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using GalreLia.Utilities;
using GalreLia.Properties;


namespace GalreLia.DataAccessLayer
{
    class InventorySources
    {
        public static List<InventorySourceDesc> InventoryLoadList = new List<InventorySourceDesc>();

        /// <summary>
        /// Negative, so it can never equal an id produced by InventorySourceDesc, which yields only
        /// ids above 1000.
        /// </summary>
        public static long DEFAULT_INVENTORY_ID = -111;

        public static void CreateDefaultInventorySourcesFile()
        {
            string inventoriesfile = FileUtils.GetFullInventoriesSourcePath();
            XDocument doc = new XDocument();
            // Writes one InventorySource element that points at the default inventory file, with a
            // translated name and empty Tablename and Database. No Id or AutoLoad element is
            // written. Save replaces any existing file.
            doc.Add(new XElement("Sources",
                    new XElement("InventorySource",
                    new XElement("Filename", FileUtils.GetFullInventoryPath(FileUtils.GetDefaultInventoryFileName())), 
                    new XElement("Name", TranslationManager.Translate("InventorySourceDefaultName")),
                    new XElement("Tablename", ""),
                    new XElement("Database", ""))));
            doc.Save(inventoriesfile);
        }

        public static bool Contains(long id)
        {
            foreach (InventorySourceDesc source in InventoryLoadList)
            {
                if (source.Id == id)
                    return true;
            }
            return false;
        }

        public static void Add(InventorySourceDesc source)
        {
            InventoryLoadList.Add(source);
        }

        public static void Update(InventorySourceDesc source)
        {
            InventorySourceDesc desc = null;
            // The loop does not stop at the first hit, so with duplicate ids the last matching
            // entry is the one updated.
            foreach (InventorySourceDesc isource in InventoryLoadList)
            {
                if (isource.Id == source.Id)
                {
                    desc = isource;
                }
            }
            if (desc == null)
            {
                // No match: the caller's object itself goes into the list, so later changes to
                // that object show up in the list.
                InventoryLoadList.Add(source);
            }
            else
            {
                // Match: the stored object keeps its identity and Id, and only the five editable
                // fields are copied across.
                desc.Name = source.Name;
                desc.Filename = source.Filename;
                desc.Tablename = source.Tablename;
                desc.Database = source.Database;
                desc.AutoLoad = source.AutoLoad;
            }
        }

        public static void Remove(long id)
        {
            InventorySourceDesc desc = null;
            // As in Update, the last entry with this id wins, so only one of several duplicates is
            // removed per call. An unknown id changes nothing.
            foreach (InventorySourceDesc isource in InventoryLoadList)
            {
                if (isource.Id == id)
                {
                    desc = isource;
                }
            }
            if (desc != null)
            {
                InventoryLoadList.Remove(desc);
            }
        }

        public static bool ExistsInventorySourcesFile()
        {
            string inventoriesfile = FileUtils.GetFullInventoriesSourcePath();
            return File.Exists(inventoriesfile);
        }
    }
}
