/*
 * Reads a DBPF package file and sorts its resources into decoded and not-decoded groups. Open
 * creates an empty Package, opens the file read-only and passes the stream to _Load. _Load checks
 * the four-byte magic, reads the fixed header, and builds the PackageIndex and one Resource per
 * index entry from that same stream. Each resource that has data is offered to every registered
 * factory. Resources that no factory accepts are grouped by resource type. Open disposes the
 * stream as soon as _Load returns.
 */
namespace GalreLia.GameAccessLayer.PackageFileReader {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.IO;
  using ReaderCommon;

  public class Package {
    public Package () {}

    /// <summary>
    /// Each resource is passed to every factory here, in this order. A resource can therefore add
    /// several DecodedResources if more than one factory returns a non-null result.
    /// </summary>
    static List<Func<Resource, DecodedResource>> _factories = new List<Func<Resource, DecodedResource>>() {
      CASPResource.Factory,
      XMLResource.Factory,
      STBLResource.Factory,
      PNGResource.Factory,
      OBJDResource.Factory
    };

    const int recommendedApiVersion = 1;
    const string magic = "DBPF";
    const int major = 2;
    const int minor = 0;

    PackageIndex Index { get; set; }
    public List<Resource> Resources { get; private set; }
    public List<DecodedResource> DecodedResources { get; private set; }
    public Dictionary<uint, List<Resource>> NotDecodedResources { get; private set; }
    public List<uint> NotDecodedResourcesIndex { get; private set; }
    public byte[] Magic { get; set; }
    public int Major { get; set; }
    public int Minor { get; set; }
    public byte[] Unknown1 { get; set; }
    public byte[] Unknown2 { get; set; }
    public byte[] Unknown3 { get; set; }
    public byte[] Unknown4 { get; set; }
    public int IndexCount { get; set; }
    public int IndexSize { get; set; }
    public int IndexVersion { get; set; }
    public int IndexPosition { get; set; }

    /// <summary>
    /// Returns the file name without its path and extension when the file has the package
    /// extension, and null for any other file.
    /// </summary>
    public static string GetPackageId(string file) {
      if (!GalreLia.Utilities.FileUtils.HasExtension(file, GalreLia.Utilities.FileUtils.GetPackageExtension())) {
        return null;
      }
      string name = GalreLia.Utilities.FileUtils.StripPath(file);
      return GalreLia.Utilities.FileUtils.StripExtension(name);
    }

    public static Package Open(string packageFile) {
      Package package = new Package();
      using (FileStream stream = new FileStream(packageFile, FileMode.Open, FileAccess.Read)) {
        package._Load(stream);
      }
      return package;
    }

    void _Load(Stream stream) {
      BinaryReader reader = new BinaryReader(stream);
      Magic = reader.ReadBytes(4);
      // Casts each raw byte to a char, so the check compares the first four bytes against the
      // ASCII letters "DBPF".
      string mag = ((char)Magic[0]).ToString() + (char)Magic[1] + (char)Magic[2] + (char)Magic[3];
      if (mag != magic) {
        throw new Exception("package not readable: " + mag);
      }
      Major = reader.ReadInt32();
      Minor = reader.ReadInt32();
      // The header is read at fixed offsets: magic 0–3, Major 4–7, Minor 8–11, Unknown1 12–35,
      // IndexCount 36–39, Unknown2 40–43, IndexSize 44–47, Unknown3 48–59, IndexVersion 60–63,
      // IndexPosition 64–67 and Unknown4 68–95. That makes 96 bytes in all.
      Unknown1 = reader.ReadBytes(24);
      IndexCount = reader.ReadInt32();
      Unknown2 = reader.ReadBytes(4);
      IndexSize = reader.ReadInt32();
      Unknown3 = reader.ReadBytes(12);
      IndexVersion = reader.ReadInt32();
      IndexPosition = reader.ReadInt32();
      // A zero position field at offset 64 falls back to the four bytes kept from offset 40. Those
      // bytes are interpreted as an Int32.
      if (IndexPosition==0) {
        IndexPosition = BitConverter.ToInt32(Unknown2, 0);
      }
      Unknown4 = reader.ReadBytes(28);
      Index = new PackageIndex(stream, IndexPosition, IndexSize, IndexCount);
      Resources = new List<Resource>();
      foreach (var entry in Index.Entries) {
        Resources.Add(new Resource(stream, entry));
      }
      DecodedResources = new List<DecodedResource>();
      NotDecodedResources = new Dictionary<uint,List<Resource>>();
      NotDecodedResourcesIndex = new List<uint>();
      foreach (var res in Resources) {
        // A deleted entry has no data and nothing to decode.
        if (res.Data == null) {
          continue;
        }
        // This flag becomes true if any factory accepted the resource. Only resources that every
        // factory rejected reach the grouping below.
        bool isDecoded = false;
        foreach (var factory in _factories) {
          var dec = factory.Invoke(res);
          if (dec!=null) {
            DecodedResources.Add(dec);
            isDecoded = true;
          }
        }
        if (!isDecoded) {
          uint id = res.IndexEntry.ResourceType;
          if (!NotDecodedResources.ContainsKey(id)) {
            NotDecodedResources.Add(id, new List<Resource>());
          }
          NotDecodedResources[id].Add(res);
          // This list keeps each unrecognised resource type once, in the order it was first met,
          // alongside the dictionary keyed by the same type.
          if (!NotDecodedResourcesIndex.Contains(id)) {
            NotDecodedResourcesIndex.Add(id);
          }
        }
      }

    }






  }
}
