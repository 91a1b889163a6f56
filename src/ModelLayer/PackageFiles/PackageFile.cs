/*
 * Declares PackageFile as an empty model class whose only constructor chains to the object base.
 */
using System.Xml.Serialization;
using GalreLia.DataAccessLayer.XML;
using GalreLia.GameAccessLayer.ReaderCommon;

namespace GalreLia.ModelLayer.PackageFiles
{
    public class PackageFile
    {
        public PackageFile()
            : base()
        {
        }
    }
}
