using System;
using System.Text;
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader
{
    public class CASPResource : DecodedResource
    {
        private const UInt32 _ResourceTypeId = 0x034AEECB;
        
        /// <summary>
        /// Returns null for resources of any other type, so callers can try several decoders in
        /// turn.
        /// </summary>
        public static DecodedResource Factory(Resource res)
        {
            if(_IsCASPResource(res) == false)
            {
                return null;
            }
            return new CASPResource(res);
        }

        private static bool _IsCASPResource(Resource res)
        {
            return (res.IndexEntry.ResourceType == _ResourceTypeId);
        }
        /// <summary>
        /// Value known to be surveyed: 0x0D, 0x0B and 0x0A.
        /// </summary>
        public UInt32 Version { get; private set; }
        /// <summary>
        /// Value known to be surveyed: 5, 3, 1, 2, 6.
        /// </summary>
        public UInt32 ClothingCategory { get; private set; }
        /// <summary>
        /// Value known to be surveyed: 0x0100 - 0x0D2E.
        /// </summary>
        public UInt32 ClothingType { get; private set; }
        /// <summary>
        /// Value known to be surveyed: 0x0DBAD000.
        /// </summary>
        public UInt32 DataType { get; private set; }
        /// <summary>
        /// Bitfield. "003F";
        /// A minimum Teen item may not be worn for Teen, YA, Adult, Elder. It may not even be worn as baby when downloaded.
        /// A minimum Adult item may not be worn for Teen, YA, Adult, Elder.
        /// A minimum YA items may not be worn for Child, Teen, YA.
        /// A Child item may not be worn for Child.
        /// A minimum Child items may not be worn by toddlers.
        /// </summary>
        public byte Ages { get; private set; }
        /// <summary>
        /// Bitfield. Range 0-3 ("00" to "03");
        /// Male bit 40000000 (1) and/or Female bit 80000000 (2).
        /// both = 1 and 2.
        /// </summary>
        public int Gender { get; private set; }

        private CASPResource(Resource res) : base (res)
        {
            _Load(res);
        }

        private void _Load(Resource res)
        {
            MemoryStream data = new MemoryStream (res.Data);
			data.Position = 0;
			BinaryReader r = new BinaryReader (data);
			Version = r.ReadUInt32 ();

			UInt32 three = r.ReadUInt32 (); // always 3
				
			Int32 reslistcount = r.ReadInt32 (); // usually 1, sometimes 0. Jeans have 27.
			for (int i = 0; i < reslistcount; i++) {
				Int32 length = r.ReadInt32 ();
				// The length counts UTF-16 characters, so each one needs two bytes of what remains
				// in the stream.
				if (length < 0 || length > (data.Length - data.Position) / 2) {
					throw new EndOfStreamException ();
				}
				string resourcename = System.Text.Encoding.Unicode.GetString (r.ReadBytes (length * 2));
				UInt32 unused = r.ReadUInt32 (); // Never actually seen any bytes there ...
			}

            // This reader shares the same stream and position with r, so reads from either one
            // advance both.
            BinaryReader br = new BinaryReader(data, Encoding.BigEndianUnicode);
			string unk0 = br.ReadString ();  // typically ""
			float zero = r.ReadSingle(); // always 0

			byte lengthbyte = r.ReadByte ();

			this.ClothingType = r.ReadUInt32 ();
			this.DataType = r.ReadUInt32 ();
			this.Ages = r.ReadByte ();
			byte Gender = r.ReadByte();
            // Only the high nibble of the gender byte is kept. For example, 0x20 gives 2 (female)
            // and 0x30 gives 3 (both).
            this.Gender = (Gender >> 4);
            r.ReadUInt16();
            this.ClothingCategory = r.ReadUInt32();
        }
    }
}
