/*
 * Describes one inventory source: a display name, a file, a table and a database path, an autoload
 * flag and a numeric id. Instances come only from the two BuildValidSourceDesc factories. Ids come
 * from a static counter shared by every instance unless the caller supplies an id above 1000.
 */
using System.IO;

namespace GalreLia.DataAccessLayer
{
    public class InventorySourceDesc
    {
        /// <summary>
        /// Next id to hand out. It starts above 1000, so counter-assigned ids never fall in the
        /// range that the id constructor rejects.
        /// </summary>
        private static long _nextId = 1001;

        private InventorySourceDesc()
        {
            Id = _nextId;
            _nextId++;
            Name = "";
            Filename = "";
            Tablename = "";
            Database = "";
            AutoLoad = false;
        }

        /// <summary>
        /// The call to this() already takes a counter id. An id above 1000 then replaces it without
        /// moving the counter. A smaller id, for example 5, is dropped and a further counter id is
        /// taken.
        /// </summary>
        private InventorySourceDesc(long id)
            : this()
        {
            if (id > 1000)
            {
                Id = id;
            }
            else
            {
                Id = _nextId;
                _nextId++;
            }
        }

        public static InventorySourceDesc BuildValidSourceDesc()
        {
            return new InventorySourceDesc();
        }


        public static InventorySourceDesc BuildValidSourceDesc(long id, string name, string filename, string tablename, string database, bool autoload)
        {
            return new InventorySourceDesc(id)
            {
                Name = name,
                Filename = filename,
                Tablename = tablename,
                Database = database,
                AutoLoad = autoload
            };
        }

        public string Name { get; set; }
        public string Filename { get; set; }
        public string Tablename { get; set; }
        public string Database { get; set; }
        public bool AutoLoad { get; set; }
        public long Id { get; private set; }
        public bool SourceExists
        {
            // True when either path names an existing file. File.Exists returns false for empty or
            // null paths, so an empty string counts as absent.
            get { return File.Exists(Database) || File.Exists(Filename); }
        }
    }
}
