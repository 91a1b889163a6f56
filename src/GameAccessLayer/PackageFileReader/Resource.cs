/*
 * Reads one resource's bytes from a package stream at the chunk offset its index entry gives.
 * Bytes are read directly when the stored and in-memory sizes are equal, and are decompressed
 * otherwise.
 */
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader
{
    public class Resource
    {
        public byte[] Data { get; private set; }

        public PackageIndex.IndexEntry IndexEntry { get; private set; }

        public Resource(Stream stream, PackageIndex.IndexEntry entry)
        {
            // Check if the entry is a valid one
            if (entry.ChunkOffset == 0xFFFFFFFF)
                return;

            // Entries that fail either check leave both Data and IndexEntry at their defaults.
            if (entry.FileSize == 1 && entry.MemSize == 0xFFFFFFFF)
                return;

            IndexEntry = entry;

            stream.Position = entry.ChunkOffset;

            //test for uncompressed data
            if (entry.MemSize == entry.FileSize)
            {
                var r = new BinaryReader(stream);
                Data = r.ReadBytes((int)entry.FileSize);
            }
            else
            {
                Data = Compression.UncompressStream(stream, (int)entry.FileSize, (int)entry.MemSize);
            }
        }
    }
}
