/*
 * Recognises object-definition resources by the type id in their index entry and parses the binary
 * payload into price, category and object-type values. Factory is the only way to build one: it
 * returns null for any other type, and otherwise the private constructor passes the resource to
 * the base class and then runs _Load. _Load walks the data strictly in order with a BinaryReader
 * and reads past every field it does not keep, because the layout has no markers to resync on. The
 * version and zTabOrder values read early decide which optional fields exist further on. The
 * nested Skippers class consumes the variable-length material list.
 */
using System;
using System.IO;


namespace GalreLia.GameAccessLayer.PackageFileReader
{
    /**
     * OBJD resources contain details of a game object.
     **/
    public class OBJDResource : DecodedResource
    {
        /// <summary>
        /// Type id that a resource's index entry must carry for Factory to accept it.
        /// </summary>
        private const uint _ResourceTypeId = 0x319E4F1D;

        /// <summary>
        /// Returns null, not an exception, for any resource whose type id differs. A matching
        /// resource is parsed at once, so a truncated payload surfaces here as the
        /// EndOfStreamException that BinaryReader throws.
        /// </summary>
        public static DecodedResource Factory( Resource res )
        {
            if( !_IsOBJDResource( res ) )
            {
                return null;
            }
            return new OBJDResource( res );
        }

        private static bool _IsOBJDResource( Resource res )
        {
            return (res.IndexEntry.ResourceType == _ResourceTypeId);
        }

        private OBJDResource( Resource res )
            : base( res )
        {
            _Load( res );
        }


        public float InGamePrice { get; private set; }

        public uint RoomCategory { get; private set; }
        public UInt64 RoomSubCategory { get; private set; }
        public uint BuildCategory { get; private set; }

        public uint ObjectType { get; private set; }
        public uint ObjectType2 { get; private set; }

        public uint FunctionCategory { get; private set; }
        public UInt64 FunctionSubCategory { get; private set; }
        public UInt64 FunctionSubCategory2 { get; private set; }


        private void _Load( Resource res )
        {
            // The reader starts at offset 0 of res.Data and each read below advances it, so
            // reordering, adding or removing any read shifts every later field.
            MemoryStream ms = new MemoryStream( res.Data );
            ms.Position = 0;
            BinaryReader bin = new BinaryReader( ms );

            // version gates three optional fields: the class-name string from 22, ObjectType2 from
            // 26 and the second function subcategory from 28. For version 26, for example,
            // ObjectType2 is read but FunctionSubCategory2 stays 0.
            uint version = bin.ReadUInt32();
            uint unk1 = bin.ReadUInt32();

            long offsetToMatListTable = ms.Position;
            UInt32 offsetToMatListData = bin.ReadUInt32();
            // The material list has no fixed size, so it is consumed entry by entry, and the
            // stream must end exactly after it for the next field to line up.
            Skippers.skipMaterialList( bin );

            if( version >= 22 )
            {
                /*string zClassName = */Read7BitString( ms );
            }
            uint zTabOrder = bin.ReadUInt32();

            UInt64 propertiesVarBitValue = bin.ReadUInt64();
            UInt64 buildPropertiesVarBitValue = bin.ReadUInt64();

            /*string modifiedBy = */Read7BitString( ms );
            /*string invalidStudioTool = */Read7BitString( ms );
            InGamePrice = bin.ReadSingle();
            /*float initialInGamePrice = */bin.ReadSingle();
            /*float maxPriceMultiplier = */bin.ReadSingle();
            /*byte unk_11 = */bin.ReadByte();
            /*UInt64 simCategory =*/bin.ReadUInt64();

            /*byte aSymmetricThumbnail = */bin.ReadByte();
            /*float maybe_ditheringHeight = */bin.ReadSingle();
            /*uint unk_13 = */bin.ReadUInt32();
            /*byte maybe_colorPolicy =*/bin.ReadByte();
            /*byte unk_15 =*/bin.ReadByte();
            /*uint unk_16 =*/bin.ReadUInt32();

            // Nested gates on zTabOrder: below 13 nothing extra is read, at 13 one byte, at 14 two
            // bytes, and at 15 or more two bytes plus a uint.
            if( zTabOrder >= 13 )
            {
                /*byte unk_17 =*/bin.ReadByte();
                if( zTabOrder >= 14 )
                {
                    /*byte unk_18 =*/bin.ReadByte();
                    if( zTabOrder >= 15 )
                    {
                        /*uint unk_20 =*/bin.ReadUInt32();
                    }
                }
            }

            /*uint category_id =*/bin.ReadUInt32();
            // ObjectType follows the discarded category_id. Below version 26 ObjectType2 is set to
            // 0 rather than read.
            ObjectType = bin.ReadUInt32();
            if( version >= 26 )
            {
                ObjectType2 = bin.ReadUInt32();
            }
            else
            {
                ObjectType2 = 0;
            }
            uint unk_19 = bin.ReadUInt32();
            uint unk_21 = bin.ReadUInt32();
            uint unk_22 = bin.ReadUInt32();
            uint unk_23 = bin.ReadUInt32();

            // The count is a single byte, so there are 0 to 255 entries. Each entry is four
            // singles plus two uints, 24 bytes, so a count of 2 skips 48 bytes.
            int bone_entries_tab_size = bin.ReadByte();
            for( int i = 0; i < bone_entries_tab_size; i++ )
            {
                for( int j = 0; j < 4; j++ )
                {
                    /*float unk_24 =*/bin.ReadSingle();
                }

                /*uint bone_id =*/bin.ReadUInt32();
                /*uint function_category =*/bin.ReadUInt32();
            }

            byte unk_26 = bin.ReadByte();
            uint unk_66 = bin.ReadUInt32();
            uint unk_67 = bin.ReadUInt32();
            uint roomCategory = bin.ReadUInt32();


            uint funCategory = bin.ReadUInt32();
            UInt64 funSubCategory = bin.ReadUInt64();
            // Before version 28 this field is absent from the data, so nothing is read and the
            // value is 0.
            UInt64 funSubCategory2 = version >= 28 ? bin.ReadUInt64() : 0;

            UInt64 roomSubCategory = bin.ReadUInt64();
            uint bugCategory = bin.ReadUInt32();

            // The locals were read in stream order, with the function values before the room
            // subcategory, and are only now copied to the properties. bugCategory becomes
            // BuildCategory.
            RoomCategory = roomCategory;
            FunctionCategory = funCategory;
            FunctionSubCategory = funSubCategory;
            FunctionSubCategory2 = funSubCategory2;
            RoomSubCategory = roomSubCategory;
            BuildCategory = bugCategory;
        }


        /// <summary>
        /// Read-and-discard helpers for the material list. Each leaves the reader just past the
        /// structure it consumes and returns nothing.
        /// </summary>
        private class Skippers
        {
            static public void skipMaterialList( BinaryReader r )
            {
                // Each entry holds a flag byte, an extra uint only when the flag is not 1, then 14
                // bytes of fixed fields (uint, ushort, two uints), a material block, a TGI list
                // and a trailing uint.
                uint structureCount = r.ReadUInt32();
                for( int i = 0; i < structureCount; i++ )
                {
                    int hasMatString = r.ReadByte();
                    if( hasMatString != 1 )
                    {
                        uint result_u = r.ReadUInt32();
                    }
                    /*uint unknown_level =*/r.ReadUInt32();
                    /*ushort unknown_b =*/r.ReadUInt16();
                    /*uint unknown_c =*/r.ReadUInt32();
                    /*uint unknown_d =*/r.ReadUInt32();
                    skipMaterialBlock( r );
                    skipTGIList( r );
                    /*uint tile_details_id =*/r.ReadUInt32();
                }
            }


            /// <summary>
            /// Recursive. After its own flag, two strings and the named type-coded values, a block
            /// holds submatlist_count child blocks in the same format, so the nesting depth follows
            /// the data.
            /// </summary>
            static public void skipMaterialBlock( BinaryReader r )
            {
                /*byte flag =*/r.ReadByte();
                /*string matName =*/DecodedResource.ReadCompleteString( r );
                /*string matClass =*/DecodedResource.ReadCompleteString( r );

                uint vector_int_count = r.ReadUInt32();
                for( int i = 0; i < vector_int_count; i++ )
                {
                    /*string name =*/DecodedResource.ReadCompleteString( r );
                    skipTypeCode( r );
                }

                uint submatlist_count = r.ReadUInt32();
                for( int i = 0; i < submatlist_count; i++ )
                {
                    skipMaterialBlock( r );
                }
            }


            static public void skipTGIList( BinaryReader r )
            {
                // Each TGI entry is a fixed 16 bytes, two uints and a ulong, so a count of 3 skips
                // 48 bytes.
                uint tgiCount = r.ReadUInt32();
                for( int i = 0; i < tgiCount; i++ )
                {
                    /*uint type =*/r.ReadUInt32();
                    /*uint group =*/r.ReadUInt32();
                    /*ulong inst =*/r.ReadUInt64();
                }
            }

            static public void skipTypeCode( BinaryReader r )
            {
                // The leading byte selects the payload: 1 is a string, 2 is four raw bytes, 3 and
                // 7 are one byte, and 4 to 6 are one to three singles. Any other value reads
                // nothing after the type byte, so parsing continues at the next byte.
                int u_type = r.ReadByte();
                switch( u_type )
                {
                    case 1:
                        DecodedResource.ReadCompleteString( r );
                        break;

                    case 2:
                        r.ReadBytes( 4 );
                        break;

                    case 3:
                        r.ReadByte();
                        break;

                    case 4:
                        r.ReadSingle();
                        break;

                    case 5:
                        r.ReadSingle();
                        r.ReadSingle();
                        break;

                    case 6:
                        r.ReadSingle();
                        r.ReadSingle();
                        r.ReadSingle();
                        break;

                    case 7:
                        r.ReadByte();
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
