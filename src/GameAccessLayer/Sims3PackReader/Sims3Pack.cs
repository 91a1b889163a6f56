/*
 * Object model that XmlSerializer maps onto a Sims3Package manifest. Attributes and elements bind
 * to string properties, and the helper classes below carry the localized texts and the entries for
 * each packaged file. Every class keeps a public parameterless constructor, which XmlSerializer
 * needs in order to create instances. Values such as lengths, offsets and versions stay strings,
 * so callers must parse them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using GalreLia.GameAccessLayer.ReaderCommon;

namespace GalreLia.GameAccessLayer.Sims3PackReader
{
	[XmlRootAttribute( "Sims3Package" )]
	public class Sims3Pack
	{
		public Sims3Pack()
		{
		}

		/// <summary>
		/// Excluded from serialization, so XmlSerializer neither fills nor writes it.
		/// </summary>
		[XmlIgnore]
		public string Xml { get; set; }

		[XmlAttribute( "Type" )]
		public string Type { get; set; }

		[XmlAttribute( "SubType" )]
		public string SubType { get; set; }

		[XmlElement( "ArchiveVersion" )]
		public string ArchiveVersion { get; set; }

		[XmlElement( "CodeVersion" )]
		public string CodeVersion { get; set; }

		[XmlElement( "GameVersion" )]
		public string GameVersion { get; set; }

		[XmlElement( "DisplayName" )]
		public string DisplayName { get; set; }

		[XmlElement( "Description" )]
		public string Description { get; set; }

		[XmlElement( "PackageId" )]
		public string PackageId { get; set; }

		[XmlElement( "Date" )]
		public string Date { get; set; }

		[XmlElement( "AssetVersion" )]
		public string AssetVersion { get; set; }

		/// <summary>
		/// XmlElement on a list binds each repeated PackagedFile element directly under the root,
		/// with no wrapper element.
		/// </summary>
		[XmlElement( "PackagedFile" )]
		public List<PackagedFile> PackagedFiles { get; set; }

		[XmlElement( "MinReqVersion" )]
		public string MinReqVersion { get; set; }

		/// <summary>
		/// XmlArray with XmlArrayItem expects a LocalizedNames wrapper holding LocalizedName
		/// children, unlike PackagedFiles.
		/// </summary>
		[XmlArray( "LocalizedNames" )]
        [XmlArrayItem( "LocalizedName" )]
		public List<LocalName> LocalizedName { get; set; }

		[XmlArray( "LocalizedDescriptions" )]
		[XmlArrayItem( "LocalizedDescription" )]
		public List<LocalDescription> LocalizedDescription { get; set; }
	}


	public class LocalName
	{
		public LocalName() { }

		/// <summary>
		/// XmlText binds the element's inner text, and the language comes from its attribute.
		/// </summary>
		[XmlText]
		public string LocalizedName { get; set; }

		[XmlAttribute( "Language" )]
		public string Language { get; set; }
	}


	public class LocalDescription
	{
		public LocalDescription() { }

		[XmlText]
		public string LocalizedDescription { get; set; }

		[XmlAttribute( "Language" )]
		public string Language { get; set; }
	}


	public class PackagedFile
	{
		public PackagedFile() { }

		[XmlElement( "Name" )]
		public string Name { get; set; }

		[XmlElement( "Length" )]
		public string Length { get; set; }

		[XmlElement( "Offset" )]
		public string Offset { get; set; }

		[XmlElement( "Crc" )]
		public string Crc { get; set; }

		[XmlElement( "Guid" )]
		public string Guid { get; set; }

		[XmlElement( "ContentType" )]
		public string ContentType { get; set; }

		/// <summary>
		/// The element name is the lowercase metatags, and XML name matching is case-sensitive.
		/// </summary>
		[XmlElement( "metatags" )]
		public MetaTags MetaTags { get; set; }

		/// <summary>
		/// Not mapped, so deserialization leaves it null.
		/// </summary>
		[XmlIgnore]
		public byte[] FileContent { get; set; }
	}
}
