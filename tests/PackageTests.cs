/*
 * Builds package files in memory and on disk to test Package.Open and the RefPack decoder. RefPack
 * encodes data as literal blocks only. WritePackage writes a DBPF 2.0 header, the stored resource
 * data and an index with one entry per resource, patching the index position into the header once
 * it is known. One test opens a package with a raw string table, a compressed manifest and a
 * deleted entry under both index types. The other decodes a hand-made RefPack stream with an
 * overlapping copy and feeds the decoder broken streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalreLia.GameAccessLayer.PackageFileReader;
using Xunit;

public class PackageTests
{
    /// <summary>RefPack with literal blocks only, as shared/FORMATS.md describes them.</summary>
    static byte[] RefPack(byte[] data)
    {
        // Flag byte 0x10 carries neither the 4-byte-size bit nor the compressed-size bit, so three
        // big-endian size bytes follow 0xFB.
        var o = new List<byte> { 0x10, 0xFB, (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
        int pos = 0;
        // Blocks hold up to 112 bytes in multiples of 4. Example: 10 bytes give one 8-byte block
        // coded 0xE1, then the stop code 0xFE carrying the last 2 bytes.
        for (int block; (block = Math.Min(112, (data.Length - pos) / 4 * 4)) > 0; pos += block)
        {
            o.Add((byte)(0xE0 + block / 4 - 1));
            o.AddRange(data.Skip(pos).Take(block));
        }
        o.Add((byte)(0xFC + data.Length - pos));
        o.AddRange(data.Skip(pos));
        return o.ToArray();
    }

    /// <summary>A DBPF 2.0 file holding the given resources (type, instance, raw data, stored data).
    /// Index type 8 keeps the low instance word of the first resource once, in the index header;
    /// a resource with no stored data is a deleted entry.</summary>
    static void WritePackage(string file, uint indexType, params (uint type, ulong instance, byte[] data, byte[] stored)[] resources)
    {
        using var w = new BinaryWriter(File.Create(file));
        w.Write(Encoding.ASCII.GetBytes("DBPF"));
        w.Write(2); w.Write(0);
        w.Write(new byte[24]);
        // The entry count, then the index size: 4 bytes of index type plus 32 bytes per entry.
        w.Write(resources.Length);
        w.Write(0);
        w.Write(4 + 32 * resources.Length);
        w.Write(new byte[12]);
        w.Write(3);
        // The index position isn't known until the data is written, so its field is remembered and
        // patched at the end.
        long indexPosField = w.BaseStream.Position;
        w.Write(0);
        w.Write(new byte[28]);
        var offsets = new List<long>();
        foreach (var r in resources)
        {
            // A deleted entry writes no data and gets offset 0xFFFFFFFF.
            offsets.Add(r.stored.Length > 0 ? w.BaseStream.Position : 0xFFFFFFFF);
            w.Write(r.stored);
        }
        long index = w.BaseStream.Position;
        w.Write(indexType);
        // Type 8 moves the first resource's low instance word into the index header and leaves it
        // out of every entry.
        if (indexType == 8) w.Write((uint)resources[0].instance);
        for (int i = 0; i < resources.Length; i++)
        {
            var r = resources[i];
            w.Write(r.type); w.Write(0u); w.Write((uint)(r.instance >> 32));
            if (indexType != 8) w.Write((uint)r.instance);
            // The stored size with its high bit set, then the decoded size; the flag below is
            // 0xFFFF when the two differ, marking the data as compressed.
            w.Write((uint)offsets[i]); w.Write((uint)r.stored.Length | 0x80000000u); w.Write((uint)r.data.Length);
            w.Write(r.data.Length == r.stored.Length ? (ushort)0 : (ushort)0xFFFF); w.Write((ushort)1);
        }
        w.BaseStream.Position = indexPosField;
        w.Write((int)index);
    }

    public static (uint, ulong, byte[], byte[]) Manifest(string xml)
    {
        byte[] data = Encoding.UTF8.GetBytes(xml);
        // A manifest resource with instance 1, stored RefPack-compressed.
        return (0x73E93EEB, 1, data, RefPack(data));
    }

    [Fact]
    public void PackageOpenDecodesRawStringTableAndCompressedManifest()
    {
        var stbl = new MemoryStream();
        var w = new BinaryWriter(stbl);
        // A string table with one entry: key 0x1234 and the 5 UTF-16 characters of "Stuhl".
        w.Write(Encoding.ASCII.GetBytes("STBL")); w.Write((byte)2); w.Write((ushort)0); w.Write(1u); w.Write((ushort)0); w.Write(10u);
        w.Write(0x1234UL); w.Write(5); w.Write(Encoding.Unicode.GetBytes("Stuhl"));
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".package");
        // Both index types must give the full instance of the first resource.
        foreach (uint indexType in new uint[] { 0, 8 })
        {
            // The third entry repeats the table's type and instance but is deleted; only one
            // string table may be decoded.
            WritePackage(file, indexType, (0x220557DA, 0x0800000000000001UL, stbl.ToArray(), stbl.ToArray()),
                Manifest("<manifest version=\"3\" packagetype=\"object\"><packageid>0x0abc</packageid><packagetitle>Chair of the garden, a chair that stands in the garden</packagetitle>"
                    + "<localizednames><localizedname language=\"de-DE\">Gartenstuhl</localizedname></localizednames></manifest>"),
                (0x220557DA, 0x0800000000000001UL, new byte[0], new byte[0]));

            var package = Package.Open(file);
            // the file is closed again: nothing else holds it
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

            Assert.Equal(0x0800000000000001UL, package.Resources[0].IndexEntry.Instance);
            var table = Assert.Single(package.DecodedResources.OfType<STBLResource>());
            Assert.Equal("Stuhl", table.Items[0x1234]);
            Assert.Equal("de-DE", table.Language);
            var manifest = Assert.Single(package.DecodedResources.OfType<XMLResource>()).PackageManifest;
            Assert.Equal("0x0abc", manifest.PackageId);
            Assert.Equal("Chair of the garden, a chair that stands in the garden", manifest.PackageTitle);
            Assert.Equal("Gartenstuhl", manifest.LocalizedName.Single().LocalizedName);
        }
    }

    [Fact]
    public void RefPackCopiesOverlappingAndRejectsCorruptData()
    {
        byte[] example = { 0x10, 0xFB, 0x00, 0x00, 0x0C, 0x1B, 0x02, 0x61, 0x62, 0x63, 0xFC };
        var stream = new MemoryStream(example);
        // The literal "abc", then 9 bytes from 3 back: the copy overlaps what it writes and gives
        // abcabcabcabc.
        Assert.Equal("abcabcabcabc", Encoding.ASCII.GetString(Compression.UncompressStream(stream, example.Length, 12)));
        // The decoder leaves the stream open.
        Assert.True(stream.CanRead);

        // a copy from before the start of the output
        byte[] backTooFar = { 0x10, 0xFB, 0x00, 0x00, 0x0C, 0x1B, 0x05, 0x61, 0x62, 0x63, 0xFC };
        // Byte 0x05 makes the distance 6 while only 3 bytes exist.
        Assert.Throws<InvalidDataException>(() => Compression.UncompressStream(new MemoryStream(backTooFar), backTooFar.Length, 12));
        // no RefPack magic, and a stream that ends before its stop code
        Assert.Throws<InvalidDataException>(() => Compression.UncompressStream(new MemoryStream(new byte[] { 0x10, 0xFA, 0, 0, 1, 0xFD, 0x61 }), 7, 1));
        // Only 9 of the 11 bytes are read, so the 3-byte literal runs past the end of the input.
        Assert.Throws<InvalidDataException>(() => Compression.UncompressStream(new MemoryStream(example), 9, 12));
    }
}
