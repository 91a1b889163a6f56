/*
 * Provides string helpers for paths, extensions and file-dialog filters, plus the locations of the
 * application's data files. Most locations are built with ConcatenatePath on top of GetBasePath,
 * which reads the base-directory setting and falls back to a GalreLia folder under the user's
 * documents. Changing that setting therefore moves the default files with it. Paths are joined
 * with backslashes, and dialog filters use label|pattern pairs.
 */
using System;
using System.IO;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Commands;

namespace GalreLia.Utilities
{
    public class FileUtils
    {
        /// <summary>
        /// Joins the parts with exactly one backslash: "C:\Data" with "\x.xml" gives
        /// "C:\Data\x.xml", as does "C:\Data\" with "x.xml". All leading backslashes of file are
        /// removed, and path must be non-null.
        /// </summary>
        public static string ConcatenatePath( string path, string file )
        {
            string destination = path;
            if( !destination.EndsWith( "\\" ) )
            {
                destination += "\\";
            }
            destination += file.TrimStart( '\\' );

            return destination;
        }


        public static string GetPath( string filename )
        {
            return Path.GetDirectoryName( filename );
        }


        public static string StripPath( string filename )
        {
            return Path.GetFileName( filename );
        }


        public static string StripExtension( string filename )
        {
            return Path.GetFileNameWithoutExtension( filename );
        }


        /// <summary>
        /// Case-insensitive plain suffix test with no dot required. "notes.XML" with ".xml" is
        /// true, and "fooxml" with "xml" is also true.
        /// </summary>
        public static bool HasExtension( string filename, string extension )
        {
            return filename.ToUpper().EndsWith( extension.ToUpper() );
        }


        /// <summary>
        /// Path.ChangeExtension also replaces an existing extension: "a.txt" with ".xml" gives
        /// "a.xml", and "a" gives "a.xml".
        /// </summary>
        public static string AddExtensionIfMissing( string filename, string extension )
        {
            return Path.ChangeExtension( filename, extension );
        }


        /// <summary>
        /// Case-sensitive prefix removal that keeps a leftover separator, so "C:\A\b.txt" with base
        /// "C:\A" returns "\b.txt". Without a match the name is returned unchanged.
        /// </summary>
        public static string StripBasePath( string filename, string basePath )
        {
            string localFilename = filename;
            if( filename.StartsWith( basePath ) )
            {
                localFilename = filename.Substring( basePath.Length );
            }
            return localFilename;
        }
        
        /// <summary>
        /// Builds a filter from a semicolon list, adding a leading * where it is missing. For
        /// example, label "Data", extensions ".accdb;.xml" and includeAny give
        /// "Data|*.accdb;*.xml|" followed by the translated all-files label and "|*.*". An empty
        /// label reuses the raw extension list as the label. Null arguments count as empty, and
        /// with no extensions only the all-files pair can appear.
        /// </summary>
        public static string GetFileDialogFilterString( string filterLabel, string filterExtensions, bool includeAny )
        {
            string filter = "";
            if( filterLabel == null )
            {
                filterLabel = "";
            }
            if( filterExtensions == null )
            {
                filterExtensions = "";
            }
            if( filterExtensions.Length > 0 )
            {
                if( filterLabel.Length == 0 )
                {
                    filter = filterExtensions + "|";
                }
                else
                {
                    filter = filterLabel + "|";
                }
                string[] extensions = filterExtensions.Split( ';' );
                int count = 0;
                foreach( string ext in extensions )
                {
                    if( count > 0 )
                    {
                        filter += ";";
                    }
                    filter += ext.StartsWith( "*" ) ? ext : "*" + ext;
                    ++count;
                }
            }
            if( includeAny )
            {
                if( filter.Length > 0 )
                {
                    filter += "|";
                }
                filter += TranslationManager.Translate( "AAAllFileTypes" ) + "|*.*";
            }
            return filter;
        }

        // User Settings --------------------------------------------------------------------------

        private static string _defaultSubBasePath = "GalreLia";
        private static string _defaultImagesSubPath = "Images";
        private static string _defaultAccessFileName = "SimsStoreData.accdb";
        private static string _defaultStoreDataXMLName = "SimsStoreData.xml";
        private static string _defaultS3PExtension = ".Sims3Pack";
        private static string _defaultPFExtension = ".package";
        private static string _defaultELLATORExtension = ".ELLATORInventory";
        private static string _defaultUserDataFileName = "UserData.xml";
        private static string _defaultSearchDownloadLogName = "SearchDownload.txt";
        private static string _defaultInventorySourceFileName = "ELLATOR.Inventories";

        public static string GetBasePath()
        {
            // An empty setting falls back to the GalreLia folder under the user's documents.
            string basePath = GalreLia.Properties.Settings.Default.ELLATORStoreBaseDir;
            if( basePath.Length == 0 )
            {
                basePath = ConcatenatePath( System.Environment.GetFolderPath( Environment.SpecialFolder.Personal ), _defaultSubBasePath );
            }
            return basePath;
        }

        
        /// <summary>
        /// Always the Images folder under the base path, ignoring the image-directory setting that
        /// GetImageBasePath honours.
        /// </summary>
        public static string GetDefaultImageBasePath()
        {
            return ConcatenatePath( GetBasePath(), _defaultImagesSubPath );
        }


        /// <summary>
        /// Three cases. An empty setting gives base\Images. A setting that names an existing
        /// directory is used as it is. Anything else is appended to the base path, so "Pics"
        /// becomes base\Pics. Directory.Exists resolves a relative setting against the current
        /// working directory.
        /// </summary>
        public static string GetImageBasePath()
        {
            string imageBasePath = GalreLia.Properties.Settings.Default.ELLATORImagesBaseDir;
            if( imageBasePath.Length == 0 )
            {
                return ConcatenatePath( GetBasePath(), _defaultImagesSubPath );
            }
            if( Directory.Exists( imageBasePath ) )
            {
                return imageBasePath;
            }
            return ConcatenatePath( GetBasePath(), imageBasePath );
        }

        public static string GetFullImagePath( string imageFileName )
        {
            return ConcatenatePath( GetImageBasePath(), imageFileName );
        }

        public static string GetFullUserDataPath()
        {
            return ConcatenatePath( GetBasePath(), _defaultUserDataFileName );
        }

        public static string GetFullSearchDownloadLogPath()
        {
            return ConcatenatePath( GetBasePath(), _defaultSearchDownloadLogName );
        }

        public static string GetInventoryExtension()
        {
            return _defaultELLATORExtension;
        }

        public static string GetInventoryExtensionForFilter()
        {
            return "*" + _defaultELLATORExtension;
        }


        /// <summary>
        /// The translated default name with the inventory extension appended, without any
        /// directory.
        /// </summary>
        public static string GetDefaultInventoryFileName()
        {
            return TranslationManager.Translate( "FileUtilDefaultInventoryName" ) + GetInventoryExtension();
        }

        public static string GetFullInventoriesSourcePath()
        {
            return ConcatenatePath( GetBasePath(), _defaultInventorySourceFileName );
        }

        public static string GetFullInventoryPath( string invfile )
        {
            return ConcatenatePath( FileUtils.GetBasePath(), invfile );
        }

        /// <summary>
        /// The extension is removed only on a case-sensitive match with ".ELLATORInventory".
        /// </summary>
        public static string StripInventoryPathAndExtension( string filename )
        {
            // FileInfo.Name drops the directory part before the extension test.
            FileInfo fi = new FileInfo( filename );
            string result = fi.Name;
            if( result.EndsWith( FileUtils.GetInventoryExtension() ) )
            {
                result = result.Remove( result.Length - FileUtils.GetInventoryExtension().Length );
            }
            return result;
        }

        public static string GetFileDialogInventoryFilterString()
        {
            // Three filter pairs in fixed order: inventory files, xml files and all files.
            return TranslationManager.Translate( "AAInventoryFileType" ) + "|" + GetInventoryExtensionForFilter() + "|xml|*.xml|" + TranslationManager.Translate( "AAAllFileTypes" ) + "|*.*";
        }

        public static string GetSims3PackExtension()
        {
            return _defaultS3PExtension;
        }

        public static string GetPackageExtension()
        {
            return _defaultPFExtension;
        }

        public static string GetDefaultAccessDBFile()
        {
            return ConcatenatePath( GetBasePath(), _defaultAccessFileName );
        }

        public static string GetDefaultXMLStoreDataFile()
        {
            return ConcatenatePath( GetBasePath(), _defaultStoreDataXMLName );
        }


        /// <summary>
        /// Case-insensitive through HasExtension, as is IsXMLStoreData.
        /// </summary>
        public static bool IsAccessDBFile( string filename )
        {
            return HasExtension( filename, ".accdb" );
        }

        public static bool IsXMLStoreData( string filename )
        {
            return HasExtension( filename, ".xml" );
        }

        /// <summary>
        /// Semicolon-separated, in the format that GetFileDialogFilterString splits.
        /// </summary>
        public static string GetStoreDataExtensions()
        {
            return ".accdb;.xml";
        }


    }
}
