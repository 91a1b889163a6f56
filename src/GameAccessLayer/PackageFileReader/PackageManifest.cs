/*
 * Defines the classes that XmlSerializer maps to a package manifest document. PackageManifest
 * corresponds to the root "manifest" element. It has four attributes and a set of child elements,
 * all read as strings. It also holds lists of localized names and descriptions, a dependency list
 * of package ids, and a metatags element. LocalName and LocalDescription each carry the element's
 * text plus a "language" attribute. Every class has a parameterless constructor, which
 * XmlSerializer needs to create instances.
 */
namespace GalreLia.GameAccessLayer.PackageFileReader {
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using ReaderCommon;

  /// <summary>
  /// Every value, including versions, dates and flags, is kept as the raw string from the XML.
  /// Nothing is parsed or range-checked during deserialization.
  /// </summary>
  [XmlRoot("manifest")]
  public class PackageManifest {
    public PackageManifest(){}

    [XmlAttribute("version")]
    public string Version { get; set; }

    [XmlAttribute("packagetype")]
    public string PackageType { get; set; }

    [XmlAttribute("packagesubtype")]
    public string PackageSubtype { get; set; }

    [XmlAttribute("paidcontent")]
    public string PaidContent { get; set; }

    [XmlElement("gameversion")]
    public string GameVersion { get; set; }

    [XmlElement("packagedate")]
    public string PackageDate { get; set; }

    [XmlElement("packageid")]
    public string PackageId { get; set; }

    [XmlElement("packagetitle")]
    public string PackageTitle { get; set; }

    [XmlElement("packagedesc")]
    public string PackageDescription { get; set; }

    [XmlElement("assetversion")]
    public string AssetVersion { get; set; }

    [XmlElement("thumbnail")]
    public string ThumbnailId { get; set; }

    [XmlElement("mingamever")]
    public string MinGameVersion { get; set; }

    [XmlElement("epFlags")]
    public string EPFlags { get; set; }

    /// <summary>
    /// Expects a wrapper element, for example localizednames containing several localizedname
    /// elements, each with a language attribute and text.
    /// </summary>
    [XmlArray("localizednames")]
    [XmlArrayItem("localizedname")]
    public List<LocalName> LocalizedName { get; set; }

    [XmlArray("localizeddescriptions")]
    [XmlArrayItem("localizeddescription")]
    public List<LocalDescription> LocalizedDescription { get; set; }

    /// <summary>
    /// Each packageid child of dependencylist becomes one string in this list.
    /// </summary>
    [XmlArray("dependencylist")]
    [XmlArrayItem("packageid")]
    public List<string> DependencyList { get; set; }

    [XmlElement("metatags")]
    public MetaTags MetaTags { get; set; }

  }

  public class LocalName {
    public LocalName(){}

    /// <summary>
    /// The element's inner text maps to this property.
    /// </summary>
    [XmlText]
    public string LocalizedName { get; set; }

    [XmlAttribute("language")]
    public string Language { get; set; }

  }
  public class LocalDescription {
    public LocalDescription(){}

    [XmlText]
    public string LocalizedDescription { get; set; }

    [XmlAttribute("language")]
    public string Language { get; set; }

  }
}
