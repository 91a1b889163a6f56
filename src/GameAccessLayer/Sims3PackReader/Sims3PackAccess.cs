/*
 * Turns a Sims3Pack file into a Sims3Pack object. The XML manifest is deserialized with
 * XmlSerializer, its raw text is kept on the object, and the bytes of each packaged file it lists
 * are attached to that file's entry. Every read goes through _ReadBytes, which rejects a length
 * larger than what remains in the stream.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GalreLia.GameAccessLayer.Sims3PackReader
{
    public class Sims3PackAccess
    {
        public Sims3PackAccess()
        {

        }

        /// <summary>
        /// Reads a Sims3Pack file: a length-prefixed leading block, a length-prefixed XML manifest,
        /// then the embedded files. The stream is closed also when an exception is thrown.
        /// </summary>
        public Sims3Pack ReadPackageFile(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                BinaryReader br = new BinaryReader(fs);

                string xml = _ExtractXML(br);

                Sims3Pack pack = _ParseXML(xml);
                pack.Xml = xml;

                _ReadSubPackages(pack, fs, br);

                br.Close();
                return pack;
            }
        }

        /// <summary>
        /// Skips the leading block and the UInt16 that follows it, and leaves the stream just past
        /// the manifest, which is where _ReadSubPackages starts reading.
        /// </summary>
        private string _ExtractXML(BinaryReader br)
        {
            int len = br.ReadInt32();
            byte[] fbytes = _ReadBytes(br, len);

            UInt16 two = br.ReadUInt16(); //2
            Int32 xmllen = br.ReadInt32(); //4
            byte[] xmlbytes = _ReadBytes(br, xmllen);

            return Encoding.UTF8.GetString(xmlbytes);
        }

        private Sims3Pack _ParseXML(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Sims3Pack));
            XmlReaderSettings settings = new XmlReaderSettings();
            // No DTD is processed and no external resource is fetched while the manifest is
            // parsed.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;

            try
            {
                return (Sims3Pack)serializer.Deserialize(XmlReader.Create(new StringReader(xml), settings));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Contents are read back to back from the current position in manifest order. Offset and
        /// Length are parsed with long.Parse and int.Parse, which throw FormatException for
        /// non-numeric text.
        /// </summary>
        public void _ReadSubPackages(Sims3Pack pack, FileStream fs, BinaryReader br)
        {
            long offset;
            int length;

            foreach (PackagedFile pf in pack.PackagedFiles)
            {
                offset = long.Parse(pf.Offset);
                length = int.Parse(pf.Length);

                pf.FileContent = _ReadBytes(br, length);
            }
        }

        /// <summary>
        /// For example, a count of 500 with 300 bytes left throws EndOfStreamException before
        /// anything is read.
        /// </summary>
        private static byte[] _ReadBytes(BinaryReader br, int count)
        {
            Stream s = br.BaseStream;
            if (count < 0 || count > s.Length - s.Position)
            {
                throw new EndOfStreamException();
            }
            return br.ReadBytes(count);
        }
    }
}
