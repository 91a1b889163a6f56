/*
 * Decodes a string table resource into a map from 64-bit ids to text, plus a language tag taken
 * from the resource instance. Factory is the entry point: it returns null for any other resource
 * type. Otherwise the private constructor parses the data at once.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader {
    public class STBLResource : DecodedResource {
        private const uint _ResourceTypeId = 0x220557DA;

        public static DecodedResource Factory( Resource res ) {
            if( !_IsSTBLResource( res ) ) {
                return null;
            }
            return new STBLResource( res );
        }

        private static bool _IsSTBLResource( Resource res ) {
            return res.IndexEntry.ResourceType == _ResourceTypeId;
        }

        private STBLResource( Resource res )
            : base( res ) {
            _Load( res );
        }
        private void _Load( Resource res ) {
            BinaryReader r = new BinaryReader( new MemoryStream( res.Data ) );
            // The 17 header bytes are read in order only to move past them; of these values, only
            // the entry count is used below.
            uint magic = r.ReadUInt32();
            byte version = r.ReadByte();

            ushort compression = r.ReadUInt16();
            uint NofEntries = r.ReadUInt32();
            ushort unknown1 = r.ReadUInt16();
            uint stringlen = r.ReadUInt32();

            Items = new Dictionary<ulong, string>();
            for( int i = 0 ; i < NofEntries ; i++ ) {
                ulong itemid = r.ReadUInt64();
                int charCount = r.ReadInt32();
                // The count is in UTF-16 characters, so it may not exceed half the bytes left; for
                // example, with 10 bytes left at most 5 characters are accepted.
                if( charCount < 0 || charCount > (r.BaseStream.Length - r.BaseStream.Position) / 2 ) {
                    throw new EndOfStreamException();
                }
                string itemcont = Encoding.Unicode.GetString( r.ReadBytes( charCount * 2 ) );
                // When an id appears more than once, the first string is kept.
                if( !Items.ContainsKey( itemid ) ) {
                    Items.Add( itemid, itemcont ); 
                }
            }
            // The language index is the top byte of Instance; an instance starting with 0x07 maps
            // to fr-FR, and an index missing from the table gives an empty string.
            byte revLanguage = (byte)((res.IndexEntry.Instance >> (8 * 7)) & 0xff);
            Language = Languages.ContainsKey( revLanguage ) ? Languages[revLanguage] : "";
        }
        public Dictionary<ulong, string> Items { get; private set; }
        public string Language { get; private set; }

        private static Dictionary<int, string> Languages = new Dictionary<int, string>() {
            { 0, "en-US" }, { 1, "zh-CN" }, { 2, "zh-TW" }, { 3, "cs-CZ" }, { 4, "da-DK" }, { 5, "nl-NL" }, { 6, "fi-FI" }, { 7, "fr-FR" }, { 8, "de-DE" }, { 9, "el-GR" }, 
            { 10, "hu-HU" }, { 11, "it-IT" }, { 12, "ja-JP" }, { 13, "ko-KR" }, { 14, "no" }, { 15, "pl-PL" }, { 16, "pt-PT" }, { 17, "pt-BR" }, { 18, "ru-RU" }, { 19, "es-ES" }, 
            { 20, "es-MX" }, { 21, "sv-SE" }, { 22, "th-TH" } };
    }
}
