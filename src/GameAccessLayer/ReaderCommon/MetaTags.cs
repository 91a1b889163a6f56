using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace GalreLia.GameAccessLayer.ReaderCommon
{
    /// <summary>
    /// Metadata read from a game package file, mapped by XmlSerializer onto lower-case element
    /// names. Every field stays a string, so no value is parsed or checked on read.
    /// </summary>
    public class MetaTags
    {
        #region Properties

        /// <summary>
        /// Internal production name of the object.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Pricecost of used object in the Lot. This is the indicated value, not necessarly
        /// the actual value used.  This value is optional, and may be missing, invalid or incorrect
        /// </summary>
        [XmlElement("price")]
        public string Price { get; set; }

        /// <summary>
        /// Build mode creation category; carpentry, painting, etc.
        /// </summary>
        [XmlElement("objecttype")]
        public string ObjectType { get; set; }

        /// <summary>
        /// Relationship between the Function of the object and which Room Type
        /// it may be found within. Used in situations where the object could
        /// be for more than one room type
        /// </summary>
        [XmlElement("roomcategory")]
        public string RoomCategory { get; set; }

        /// <summary>
        /// Name of the Buy mode category of the object
        /// </summary>
        [XmlElement("buycategory")]
        public string BuyCategory { get; set; }

        /// <summary>
        /// Name of Buy subcategory
        /// </summary>
        [XmlElement("buysubcategory")]
        public string BuySubCategory { get; set; }

        /// <summary>
        /// Alternate Buy Subcategory if the Room is a bath or kitchen
        /// </summary>
        [XmlElement("buyroomsubcategory")]
        public string BuyRoomSubCategory { get; set; }

        /// <summary>
        /// Build Mode subcategory
        /// </summary>
        [XmlElement("buildcategory")]
        public string BuildCategory { get; set; }

        /// <summary>
        /// A comma separated series of values that define which kind of emotional icon 
        /// is displayed above sims who are using this object. It is used for objects
        /// with multiple funtions in regard to moods (e.g.: a bed that gives "rested"
        /// at one level, and "fine" at another, or "fine" and "bathroom" happiness)
        /// </summary>
        [XmlElement("moodleticonflag")]
        public string MoodletIconFlag { get; set; }

        /// <summary>
        /// A comma separated series of inexplicable values. They always relate to the
        /// MoodletIconFlag, being in set pairs of 3.
        /// </summary>
        [XmlElement("moodleticondegree")]
        public string MoodletIconDegree { get; set; }

        #endregion
    }
}
