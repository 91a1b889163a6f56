/*
 * Loads and saves per-object user data as an XML file with three sections, Items, Sets and
 * Compilations, each holding BaseObject elements. Loading turns each BaseObject into an id plus a
 * name-to-text dictionary and hands it to the matching factory method. Saving asks the serializer
 * for the objects of each kind and writes only those that report user data. Once the file is
 * written, it clears their dirty state. Both directions use the same user data path and report
 * failure by returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows;

using GalreLia.Utilities;

namespace GalreLia.DataAccessLayer.XML
{
    internal class XMLUserDataAccess : XMLBaseAccess
    {
        #region Constructor

        public XMLUserDataAccess()
            : base()
        {
        }

        #endregion

        #region IXmlUserDataAccess Members

        public bool LoadUserData(IObjectFactory factory)
        {
            // Any exception, including a missing file or section, returns false. Sections already
            // handed to the factory before the failure stay handed over.
            try
            {
                XDocument doc;
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (var reader = XmlReader.Create(FileUtils.GetFullUserDataPath(), settings))
                {
                    doc = XDocument.Load(reader);
                }

                // A missing UserData, Items, Sets or Compilations element gives null here, which
                // throws once its elements are read.
                var userData = doc.Element("UserData");

                var items = userData.Element("Items");
                // The sections are read in the same order SaveUserData writes them. Each call
                // passes the factory method to invoke once per record.
                _LoadUserDataFor(items, factory.AddItemUserData);

                var sets = userData.Element("Sets");
                _LoadUserDataFor(sets, factory.AddSetUserData);

                var compilations = userData.Element("Compilations");
                _LoadUserDataFor(compilations, factory.AddCompilationUserData);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every child except Id becomes one dictionary entry keyed by element name. For example,
        /// for
        /// &lt;BaseObject&gt;&lt;Id&gt;7&lt;/Id&gt;&lt;Color&gt;red&lt;/Color&gt;&lt;/BaseObject&gt;
        /// the factory receives 7 and {Color: red}.
        /// </summary>
        private void _LoadUserDataFor(XElement objects, Action<long, Dictionary<string, string>> factoryMethod)
        {
            var userObjects = from bo in objects.Elements("BaseObject")
                              select bo;
            foreach (var uo in userObjects)
            {
                var id = _GetLongNotNullValue(uo, "Id");
                var data = new Dictionary<string, string>();
                foreach (var element in uo.Elements())
                {
                    if ((element.Name != "Id")&&(element.Value != null))
                    {
                        // Two children with the same name make Dictionary.Add throw, so
                        // LoadUserData returns false for the whole file.
                        data.Add(element.Name.ToString(), element.Value);
                    }                 
                }
                factoryMethod (id, data);
            }
        }

        public bool SaveUserData(IObjectSerializer serializer)
        {
            try
            {
                XDocument doc = new XDocument();
                XElement container = new XElement("UserData");
                doc.Add(container);
                XElement items = new XElement("Items");
                container.Add(items);

                var allItems = serializer.GetItemsWithUserData();
                _WriteUserDataRecords(items, allItems, serializer);

                //Sets
                XElement sets = new XElement("Sets");
                container.Add(sets);

                var allSets = serializer.GetSetsWithUserData();
                _WriteUserDataRecords(sets, allSets, serializer);

                //Compilations
                XElement compilations = new XElement("Compilations");
                container.Add(compilations);

                var allCompilations = serializer.GetCompilationsWithUserData();
                _WriteUserDataRecords(compilations, allCompilations, serializer);

                // The file is written only after all three sections are built, so a failure while
                // building leaves the old file untouched, and the dirty flags are cleared only
                // once it is saved.
                doc.Save(FileUtils.GetFullUserDataPath());
                // The three collections are enumerated a second time here and HasUserData is
                // checked again, so only objects that still report user data are cleared. The
                // collections must yield the same objects on both passes for the cleared flags to
                // match what was written.
                foreach (var objects in new[] { allItems, allSets, allCompilations })
                {
                    foreach (object obj in objects)
                    {
                        if (serializer.HasUserData(obj))
                        {
                            serializer.ClearDirty(obj);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Objects without user data get no BaseObject at all, so a section can be empty. Each
        /// written object gets an Id element followed by one element per dictionary entry.
        /// </summary>
        private void _WriteUserDataRecords(XElement container, System.Collections.IEnumerable objects, IObjectSerializer serializer)
        {
            XElement baseObject;

            foreach (object obj in objects)
            {
                //only write object if there is User Data that needs to be stored.
                if (serializer.HasUserData(obj))
                {
                    baseObject = new XElement("BaseObject");
                    container.Add(baseObject);

                    long id = 0;
                    Dictionary<string, string> data = null;
                    serializer.FillUserData(obj, out id, out data);
                    XElement entry = new XElement("Id", id);
                    baseObject.Add(entry);

                    //Per entry of the user data add an element
                    foreach (var kvp in data)
                    {
                        // Dictionary keys become element names. A key that is not a valid XML name
                        // makes the XName conversion throw, so SaveUserData returns false before
                        // anything is saved. A key named Id would be written but skipped again on
                        // load.
                        entry = new XElement(kvp.Key, kvp.Value);
                        baseObject.Add(entry);
                    }
                }
            }
        }

        #endregion

    }
}
