/*
 * Base for decoded package resources; it keeps the resource type from the index entry and offers
 * two static helpers for reading length-prefixed strings.
 */
using System.Text;
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader {
    public class DecodedResource {
        public DecodedResource( Resource res ) {
            ResourceType = res.IndexEntry.ResourceType;
        }

        public uint ResourceType { get; private set; }
        public static string ReadCompleteString( BinaryReader r ) {
            byte capacity = r.ReadByte();
            if( capacity == 0 ) {
                return string.Empty;
            }
            // With bit 0x80 set, the length is either the next byte (when 0x40 is also set) or the
            // low six bits; for example, 0x85 reads 5 ASCII bytes.
            if( (capacity & 0x80) != 0 ) {
                if( (capacity & 0x40) != 0 ) {
                    capacity = r.ReadByte();
                }
                else {
                    capacity = (byte)(capacity & 0x3f);
                }
                return Encoding.ASCII.GetString( r.ReadBytes( capacity ) );
            }
            if( capacity == 0x40 ) {
                capacity = (byte)(capacity + r.ReadByte());
            }
            return "";
        }
        public static string Read7BitString( Stream s ) {
            // ReadString reads a 7-bit encoded byte length and decodes that many bytes as
            // big-endian UTF-16.
            BinaryReader reader = new BinaryReader( s, Encoding.BigEndianUnicode );
            return reader.ReadString();
        }
    }
}
