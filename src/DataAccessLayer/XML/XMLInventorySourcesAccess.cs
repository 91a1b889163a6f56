/*
 * Reads and writes the XML list of inventory sources at the path from
 * FileUtils.GetFullInventoriesSourcePath, filling and saving the InventorySources collection.
 * LoadInventorySources adds one description per InventorySource element and marks each one
 * AutoLoad. SaveInventorySources writes back only the AutoLoad descriptions, so loaded entries
 * survive a save. UpdateInventorySources merges data from a serializer into the same collection.
 * Both file methods report any exception as false instead of throwing it.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace GalreLia.DataAccessLayer.XML {
    using GalreLia.ModelLayer;
    using GalreLia.ModelLayer.Inventory;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.Utilities;

    class XMLInventorySourcesAccess : XMLBaseAccess {
        public XMLInventorySourcesAccess() {
        }

        public bool LoadInventorySources() {
            string filename = FileUtils.GetFullInventoriesSourcePath();
            try {
                XDocument xdoc = XDocument.Load( filename );
                // If the root element is not named Sources, Element returns null and the next line
                // throws, which the catch turns into false.
                XElement elSources = xdoc.Element( "Sources" );
                var sources = from invsource in elSources.Elements( "InventorySource" )
                              select invsource;
                foreach(XElement source in sources) {
                    InventorySourceDesc invSource = InventorySourceDesc.BuildValidSourceDesc();

                    invSource.Filename = _GetStringValue(source, "Filename");
                    invSource.Name = _GetStringValue(source, "Name");
                    invSource.Tablename = _GetStringValue(source, "Tablename");
                    invSource.Database = _GetStringValue(source, "Database");
                    invSource.AutoLoad = true;
                    // Entries added before an exception stay in InventorySources even though the
                    // method then returns false.
                    InventorySources.Add(invSource);
                }
            }
            catch( Exception ) {
                return false;
            }
            return true;
        }


        public void UpdateInventorySources( IObjectSerializer serializer ) {
            var inventories = serializer.GetInventories();
            foreach( object obj in inventories ) {
                // The serializer turns each object from GetInventories into an inventory
                // description, which is handed to Update one at a time.
                InventorySources.Update( serializer.FillInventoryData( obj ) );
            }
        }
    

        public bool SaveInventorySources() {
            string filename = FileUtils.GetFullInventoriesSourcePath();
            try {
                XDocument xdoc = new XDocument();
                XElement elSources = new XElement( "Sources" );
                xdoc.Add( elSources );
                foreach( InventorySourceDesc isrc in InventorySources.InventoryLoadList ) {
                    if( isrc.AutoLoad ) {
                        XElement elInvSource = new XElement( "InventorySource" );
                        elSources.Add( elInvSource );
                        XElement el = null;

                        el = new XElement( "Filename", isrc.Filename );
                        elInvSource.Add( el );

                        el = new XElement( "Name", isrc.Name );
                        elInvSource.Add( el );

                        el = new XElement( "Tablename", isrc.Tablename );
                        elInvSource.Add( el );

                        el = new XElement( "Database", isrc.Database );
                        elInvSource.Add( el );

                        el = new XElement( "Id", isrc.Id );
                        elInvSource.Add( el );
                    }
                }
                // The whole tree is built in memory before this call, so an error while building
                // leaves the existing file untouched; Save replaces the file's previous content.
                xdoc.Save( filename );
            }
            catch( Exception ) {
                return false;
            }
            return true;
        }
    }
}
