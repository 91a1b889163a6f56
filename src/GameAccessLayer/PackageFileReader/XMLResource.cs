/*
 * Decodes package resources whose type id is in a one-entry list into a PackageManifest. The
 * static Factory returns null for any other resource type, so callers can try several decoders in
 * turn. The constructor turns the raw bytes into a UTF-8 string, keeps it in XML, and deserializes
 * it with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalreLia.GameAccessLayer.PackageFileReader
{
    public class XMLResource : DecodedResource
    {
        public String XML { get; private set; }

        public PackageManifest PackageManifest { get; private set; }

        static bool _IsXMLResource(Resource res)
        {
            // The check uses only the resource type from the index entry, not the data.
            return _ResourceTypeId.Contains(res.IndexEntry.ResourceType);
        }

        public static DecodedResource Factory(Resource res)
        {
            if (!_IsXMLResource(res))
                return null;
            return new XMLResource(res);
        }

        // type id, that identifies this class
        static List<UInt32> _ResourceTypeId = new List<uint> {
            0x73E93EEB
        };

        public XMLResource(Resource res)
            : base(res)
        {
            // The manifest is parsed during construction, so bad XML makes the constructor throw.
            _Load(res);
        }

        private void _Load(Resource res)
        {
            XML = System.Text.Encoding.UTF8.GetString(res.Data);
            ReadXML(XML);
        }

        public void ReadXML(String xml)
        {
            // Create the XML serializer and deserialize the file..
            XmlSerializer deserializer = new XmlSerializer(typeof(PackageManifest));
            try
            {
                System.IO.TextReader reader = new System.IO.StringReader(xml);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are skipped and no resolver is set, so external references in the XML are
                // not fetched during deserialization.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;

                // Call the Deserialize method and cast to the object type.
                PackageManifest pkgman = (PackageManifest)deserializer.Deserialize(XmlReader.Create(reader, settings));
                // If deserialization yields null, PackageManifest keeps its earlier value, which
                // is null on the first load.
                if (pkgman != null)
                {
                    this.PackageManifest = pkgman;
                }
            }
            catch (Exception e)
            {
                // Every deserialization error is rethrown to the caller.
                throw e;
            }
        }

    }
}
