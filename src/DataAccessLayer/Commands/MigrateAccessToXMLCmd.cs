/*
 * Moves data from the Access database into an XML store file. execute calls Start on an
 * AccessToXMLFactory and lets MSAccessDB.LoadAll fill it. It then saves the factory's XMLDoc to
 * the default XML data file path. Any exception makes execute return false and keeps the
 * exception's message in Error.
 */
using System;
using GalreLia.DataAccessLayer.MSAccess;
using GalreLia.Utilities;

namespace GalreLia.DataAccessLayer.Commands {
    public class MigrateAccessToXMLCmd {

        public MigrateAccessToXMLCmd() {
        }

        public String Error {
            get;
            private set;
        }
        public String ResultFile { get; private set; }

        public bool execute() {
            try {
                AccessToXMLFactory fac=new AccessToXMLFactory();
                fac.Start();
                MSAccessDB adb=new MSAccessDB();
                adb.LoadAll(fac);
                // ResultFile is set before Save, so it still holds the target path when saving
                // throws.
                ResultFile=FileUtils.GetDefaultXMLStoreDataFile();
                fac.XMLDoc.Save(ResultFile);
            } catch (Exception e) {
                Error=e.Message;
                return false;
            }
            return true;
        }

    }
}
