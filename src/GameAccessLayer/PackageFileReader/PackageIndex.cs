/*
 * Parses a package index that starts with a type word. The low four bits of that word say which of
 * the first four per-entry fields are stored once in a shared header. The header values follow,
 * then count entries that hold only the remaining fields. Each IndexEntry rebuilds the full
 * eight-field record from the shared and per-entry values and decodes it into typed properties.
 */
using System.Collections.Generic;
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader {
    public class PackageIndex {
        private const int NOF_FIELDS = 8;
        public List<IndexEntry> Entries { get; set; }
        int _GetNumberOfHeaderFields( uint indextype ) {
            int retval = 0;
            for( int i = 0 ; i < 4 ; i++ ) {
                // Only bits 0–3 are counted; for example, indextype 0x5 gives 2 header fields.
                if( (indextype & (1 << i)) != 0 ) {
                    retval++;
                }
            }
            return retval;
        }
        int _CalculateSizeInBytes( uint indextype ) {
            int header = _GetNumberOfHeaderFields( indextype );
            // Example: 10 entries with 2 header fields give ((10 × 6) + 2) × 4 = 248 bytes.
            return ((Entries.Count * (NOF_FIELDS - header)) + header) * 4;
        }
    
        public PackageIndex( Stream s, int pos, int size, int count ) {
            Entries = new List<IndexEntry>();
            // A position of 0 means there is no index, and Entries stays empty.
            if( pos == 0 ) {
                return;
            }
            BinaryReader r = new BinaryReader( s );
            s.Position = pos;
            uint indextype = r.ReadUInt32();
            int headerfields = _GetNumberOfHeaderFields( indextype );
            int[] header = new int[headerfields];
            int[] entry = new int[NOF_FIELDS - headerfields];

            for( int i = 0 ; i < header.Length ; i++ ) {
                header[i] = r.ReadInt32();
            }
            // Every entry reads only the fields that the header does not hold.
            for( int i = 0 ; i < count ; i++ ) {
                // The same entry array is reused for every record, which works because IndexEntry
                // copies the values out within its constructor.
                for( int j = 0 ; j < entry.Length ; j++ ) {
                    entry[j] = r.ReadInt32();
                }
                Entries.Add( new IndexEntry( indextype, header, entry ) );
            }
        }
        public class IndexEntry {
            public IndexEntry( uint indextype, int[] header, int[] entry ) {
                // Exactly eight 4-byte writes fill this 32-byte buffer: four flag-selected fields,
                // then the entry values left over after them.
                byte[] arr = new byte[32];
                MemoryStream ms = new MemoryStream( arr );
                BinaryWriter writer = new BinaryWriter( ms );
                int headerPos = 0;
                int entryPos = 0;

                // Bits 0–3 select type, group, instance high word and instance low word; with
                // indextype 0x1, for example, the type comes from header[0] and the group from
                // entry[0].
                writer.Write( ((indextype & 1) != 0) ? header[headerPos++] : entry[entryPos++] );
                writer.Write( ((indextype & 2) != 0) ? header[headerPos++] : entry[entryPos++] );
                writer.Write( ((indextype & 4) != 0) ? header[headerPos++] : entry[entryPos++] );
                writer.Write( ((indextype & 8) != 0) ? header[headerPos++] : entry[entryPos++] );
                for( ; entryPos < entry.Length ; entryPos++ ) {
                    writer.Write( entry[entryPos] );
                }
                BinaryReader reader = new BinaryReader( ms );


                ms.Position = 0;
                ResourceType = reader.ReadUInt32();
                ResourceGroup = reader.ReadUInt32();

                Instance = ((ulong)reader.ReadUInt32() << 32) + reader.ReadUInt32();
                ChunkOffset = reader.ReadUInt32();
                // The top bit of the size field is masked off, so FileSize is at most 0x7fffffff.
                FileSize = reader.ReadUInt32() & 0x7fffffff;
                MemSize = reader.ReadUInt32();
                Compressed = reader.ReadUInt16();
                Unknown2 = reader.ReadUInt16();
            }
            public uint ResourceType { get; set; }
            public uint ResourceGroup { get; set; }
            public ulong Instance { get; set; }
            public uint ChunkOffset { get; set; }
            public uint FileSize { get; set; }
            public uint MemSize { get; set; }
            public ushort Compressed { get; set; }
            public ushort Unknown2 { get; set; }

        }
    }
}
