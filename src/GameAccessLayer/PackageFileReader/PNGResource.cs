/*
 * Decodes package resources whose type id is in a fixed list into a frozen WPF bitmap. Factory
 * returns null for any other resource type. For a matching type it builds the object, and the
 * constructor decodes the bytes at once and exposes the first frame through PNG.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace GalreLia.GameAccessLayer.PackageFileReader
{
    public class PNGResource : DecodedResource
    {
        /// <summary>
        /// Resource type ids accepted as PNG images; the lookup is a linear Contains over this
        /// list.
        /// </summary>
        static List<uint> _ResourceTypeId = new List<uint>
        {
            0x0580A2CD, 0x0580A2CE, 0x0580A2CF,
            0x0580A2B4, 0x0580A2B5, 0x0580A2B6,
            0x0589DC44, 0x0589DC45, 0x0589DC46,
            0x05B17698, 0x05B17699, 0x05B1769A,
            0x05B1B524, 0x05B1B525, 0x05B1B526,
            0x0668F635, 0x2653E3C8, 0x2653E3C9, 0x2653E3CA, 
            0x2D4284F0, 0x2D4284F1, 0x2D4284F2,
            0x2E75C764, 0x2E75C765, 0x2E75C766, 0x2E75C767, 
            0x2F7D0004, 0x5DE9DBA0, 0x5DE9DBA1, 0x5DE9DBA2, 
            0x626F60CC, 0x626F60CD, 0x626F60CE, 
            0x6B6D837D, 0x6B6D837E, 0x6B6D837F,
            0xD84E7FC5, 0xD84E7FC6, 0xD84E7FC7
        };
        static bool _IsPNGResource(Resource res)
        {
            return _ResourceTypeId.Contains(res.IndexEntry.ResourceType);
        }
        public static DecodedResource Factory(Resource res)
        {
            if (!_IsPNGResource(res))
            {
                return null;
            }
            return new PNGResource(res);
        }
        public PNGResource(Resource res) : base(res)
        {
           _Load(res);
         }

        void _Load(Resource res)
        {
            MemoryStream resStream = new MemoryStream(res.Data);
            resStream.Position = 0;
            // PreservePixelFormat keeps the pixel format stored in the data instead of converting
            // it.
            PngBitmapDecoder pngDecoder = new PngBitmapDecoder(resStream, BitmapCreateOptions.PreservePixelFormat,BitmapCacheOption.Default);
            // Only the first frame is used; the WriteableBitmap is a new bitmap built from that
            // frame.
            PNG = new WriteableBitmap(pngDecoder.Frames[0]);
            // Freezing makes the bitmap read-only, so it can be shared across threads.
            PNG.Freeze();
        }
        public BitmapSource PNG { get; private set; }
    }
}
