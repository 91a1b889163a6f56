using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Globalization;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.Utilities;
using GalreLia.GameAccessLayer.PackageFileReader;
using FieldIds = GalreLia.ModelLayer.Ontology.TagsDefinition.FieldIds;

namespace GalreLia.GameAccessLayer
{
	// GameObject is a facade on top of a group of underlying game resources contained in an sims3pack or raw disk storage

	public class GameObject : Subject
	{
		public class NameDeComparer : System.Collections.Generic.IComparer<GameObject>
		{
			#region IComparer<GameObject> Members
			
			public int Compare(GameObject x, GameObject y)
			{
				return string.Compare(x.NameDE, y.NameDE);
			}
			
			#endregion
		}
		
		public class NameEnComparer : System.Collections.Generic.IComparer<GameObject>
		{
			#region IComparer<GameObject> Members
			
			public int Compare(GameObject x, GameObject y)
			{
				return string.Compare(x.NameEN, y.NameEN);
			}
			
			#endregion
		}

		public GameObject()
		{
			// Create a list of descriptions * languages
			Descriptions = new List<GameObjectDescription>();

			Tags = new List<GameTagOntology>();
			UnknownTags = new List<GameTagOntology>();

			SubObjects = new ObservableCollection<GameObject>();
			ParentObjects = new List<GameObject>();

			AllImages = new List<BitmapSource>();

			IsSet = false;
			IsItem = false;

			PackageDate = System.DateTime.Today;
		}

		public bool MergeWithPackage(string path)
		{
			// This method updates the game object based on the
			// content of the specified package
			
			string _id = Package.GetPackageId(path);
			if (_id == null)
				return false;
			
			PackageId = _id;
			
			PackageFilename = FileUtils.StripPath(path);
			
			Package _pack = Package.Open(path);

			if (_pack == null)
				return false;

			// Order matters: names and descriptions from string tables come first so the XML
			// manifest, processed next, can overwrite them, and the image step runs last.
			_ProcessSTBL(_pack);
			_ProcessXML(_pack);
			_ProcessCASP(_pack);
			_ProcessOBJD(_pack);
			_ProcessPNG(_pack);
			
			return true;
		}
		
		private void _ProcessPNG(Package pack)
		{
			// Starts from the current image so that merging several packages keeps the largest
			// image seen across all of them.
			BitmapSource _image = Image;
			
			// Select the pngs of this package
			foreach (var rp in pack.DecodedResources) {
				var iRp = rp as PNGResource;
				if (iRp != null) {
					// No previous image yet, or the image from the package has a higher resolution : keep the bigger resolution image
					if (_image == null) {
						_image = iRp.PNG;
					} else if (_image.PixelHeight*_image.PixelWidth < iRp.PNG.PixelHeight * iRp.PNG.PixelWidth) {
						_image = iRp.PNG;
					}
					
					// Add the image to the list of all images
					AllImages.Add(iRp.PNG);
				}
			}
			
			Image = _image;
		}

		private void _ProcessSTBL(Package pack)
		{
			// Select the stbls of this package				
			foreach (var rp in pack.DecodedResources) {
				var stbl = rp as STBLResource;
				if (stbl != null && stbl.Items.Count == 2) {
					// Get the right item in the description table
					var d = Descriptions.FirstOrDefault(g => g.Language == stbl.Language);
					if (d == null) {
						d = new GameObjectDescription();
						d.Language = stbl.Language;
						Descriptions.Add(d);
					}
					
					// Examine the sizes of the strings and assign the smallest one as
					// the name and the bigger one as the description
					
					// the name is generally the shortest string
					var n1 = stbl.Items.ElementAt(0);
					var t1 = n1.Value;
					var n2 = stbl.Items.ElementAt(1);
					var t2 = n2.Value;
					
					// A name and description pair is assumed; the shorter string becomes the name
					// unless it is empty, e.g. lengths 40 and 12 give the 12-character one as
					// name, but 40 and 0 keep the first as name.
					if (t1.Length > t2.Length && t2.Length > 0) {
						d.Name = t2;
						d.Description = t1;
					} else {
						d.Description = t2;
						d.Name = t1;
					}
					
					// Languages are compared lower-cased, so "en-US" and "en-us" both feed the
					// English shortcut properties.
					if (stbl.Language.ToLower() == LANG_DE_DE) {
						NameDE = d.Name;
						DescriptionDE = d.Description;	
					}
					if (stbl.Language.ToLower() == LANG_EN_US) {
						NameEN = d.Name;
						DescriptionEN = d.Description;	
					}
					
				}
			}
		}

		private void _ProcessXML(Package pack)
		{
			// Recover the XML Manifest for the object
			XMLResource doc = (XMLResource)pack.DecodedResources.FirstOrDefault(dr => (dr is XMLResource) && ((XMLResource)dr).PackageManifest != null);
			
			if (doc == null)
				return;
			
			// Package id has to be set already, no check here
			
			if (doc.PackageManifest.AssetVersion != null)
				AssetVersion = doc.PackageManifest.AssetVersion;
			
			PackageType = doc.PackageManifest.PackageType;
			
			PackageSubType = doc.PackageManifest.PackageSubtype;
			
			// Build the file names from the package title
			if (doc.PackageManifest.PackageTitle != null) {
				// Dashes, underscores and spaces are removed, so "My Sofa-Set_1" gives
				// "MySofaSet1" plus the extension.
				string _sim3packfilename = doc.PackageManifest.PackageTitle.Replace("-", "").Replace("_", "").Replace(" ", "");
				Sims3PackFilename = _sim3packfilename + FileUtils.GetSims3PackExtension();
				ImageFilename = _sim3packfilename + ".png";
			}

			// If there is information in the manifest, use it to replace the original value for the game version
			if (doc.PackageManifest.GameVersion != null)
				GameVersion = doc.PackageManifest.GameVersion;
			
			// Add the descriptions from the XML file even if the default descriptions have not been updated 
			
			// Recover the local descriptions
			foreach (var desc in doc.PackageManifest.LocalizedDescription) {
				if (desc.LocalizedDescription != null) {
					GameObjectDescription g = Descriptions.FirstOrDefault(g1 => g1.Language == desc.Language);
					if (g == null) {
						g = new GameObjectDescription();
						g.Language = desc.Language;
						Descriptions.Add(g);
					}
					g.Description = desc.LocalizedDescription;
					if (g.Language.ToLower() == LANG_DE_DE)
						DescriptionDE = g.Description;
					else if (g.Language.ToLower() == LANG_EN_US)
						DescriptionEN = g.Description;
				}
			}
			
			foreach (var desc in doc.PackageManifest.LocalizedName) {
				if (desc.LocalizedName != null) {
					GameObjectDescription g = Descriptions.FirstOrDefault(g1 => g1.Language == desc.Language);
					if (g == null) {
						g = new GameObjectDescription();
						g.Language = desc.Language;
						Descriptions.Add(g);
					}
					g.Name = desc.LocalizedName;
					if (g.Language.ToLower() == LANG_DE_DE)
						NameDE = g.Name;
					else if (g.Language.ToLower() == LANG_EN_US)
						NameEN = g.Name;
				}
			}

			// MinGameVersion is the game version required by the package
			if (doc.PackageManifest.MinGameVersion != null)
				RequiredGameVersion = doc.PackageManifest.MinGameVersion;
			
			if (doc.PackageManifest.PackageDate != null)
			{
				DateTime date;
				// The date is parsed with en-US rules whatever the user's locale; on failure the
				// previous value, by default today, is kept.
				bool _success = System.DateTime.TryParse(doc.PackageManifest.PackageDate, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out date);
				if (_success)
					PackageDate = date;
			}
			
			if (doc.PackageManifest.PackageTitle != null)
				PackageTitle = doc.PackageManifest.PackageTitle;
			
			// This has to match
			if (doc.PackageManifest.PackageId != null) {
				// Throws rather than returning false when the manifest names another package,
				// after fields of this object have already been overwritten.
				if (doc.PackageManifest.PackageId != PackageId)
					throw new Exception("MergeWithPackage - no match for package id");
			}
			
			if (doc.PackageManifest.MetaTags != null)
				_ProcessMetaTags(doc.PackageManifest.MetaTags);
		}
		
		private void _ProcessMetaTags(GalreLia.GameAccessLayer.ReaderCommon.MetaTags MetaTags)
		{
			// Recover the xml metatags
			if (MetaTags.RoomCategory != null)
				_AddBitArrayTags(MetaTags.RoomCategory, FieldIds.RoomCategories);
			
			if (MetaTags.BuyRoomSubCategory != null)
				_AddBitArrayTags(MetaTags.BuyRoomSubCategory, FieldIds.RoomSubCategories);

			if (MetaTags.BuildCategory != null)
				_AddBitArrayTags(MetaTags.BuildCategory, FieldIds.BuildCategories);
			
			if (MetaTags.Price != null)
			{
				// Price is stored as a float, we are converting it to an int
				float _price;
				// The manifest writes a decimal dot on every system; the cast truncates toward zero,
				// so "12.9" becomes 12.
				bool _success = float.TryParse(MetaTags.Price, NumberStyles.Float, CultureInfo.InvariantCulture, out _price);
				if (_success)
					PriceInGame = (int)_price;
			}
			
		}

		private void _ProcessOBJD(Package pack)
		{
			foreach (var rp in pack.DecodedResources) {
				var objd = rp as OBJDResource;
				if (objd != null) {
					// Every OBJD resource adds its tags; tags from several resources accumulate in
					// the same lists.
					_AddBitArrayTags(objd.BuildCategory, FieldIds.BuildCategories);
					_AddBitArrayTags(objd.FunctionCategory, FieldIds.FunctionCategories);
					_AddBitArrayTags(objd.FunctionSubCategory, FieldIds.FunctionSubCategories);
					_AddBitArrayTags(objd.FunctionSubCategory2, FieldIds.FunctionSubCategories2);
					_AddBitArrayTags(objd.ObjectType, FieldIds.ObjectTypes);
					_AddBitArrayTags(objd.ObjectType2, FieldIds.ObjectTypes2);
					_AddBitArrayTags(objd.RoomCategory, FieldIds.RoomCategories);
					_AddBitArrayTags(objd.RoomSubCategory, FieldIds.RoomSubCategories);
				}
			}
		}
		
		private void _ProcessCASP(Package pack)
		{
			// Select the caspresources of this object
			foreach (var rp in pack.DecodedResources) {
				var casp = rp as CASPResource;
				if (casp != null) {
					_AddBitArrayTags(casp.DataType, FieldIds.DataTypes);
					_AddBitArrayTags(casp.ClothingCategory, FieldIds.ClothingCategories);
					_AddBitArrayTags(casp.ClothingType, FieldIds.ClothingTypes);
					_AddBitArrayTags(casp.Ages, FieldIds.Ages);
					// Gender goes through uint first so a signed value is not sign-extended into
					// the upper 32 bits.
					_AddBitArrayTags((ulong)(uint)casp.Gender, FieldIds.Genders);
				}
			}
		}
		
		private void _AddBitArrayTags(string bytevalueString, FieldIds category)
		{
			// Extract the string (hex) into a byte, add it to the tags to search for
			ulong bytevalue = 0;
			// The first two characters are dropped unchecked, so the input must carry a
			// two-character prefix such as "0x"; a string shorter than two characters throws, and
			// unparsable hex is silently ignored.
			bool _success = ulong.TryParse(bytevalueString.Remove(0,2), System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytevalue);
			if (!_success)
				return;
			
			_AddBitArrayTags(bytevalue, category);
		}
				
		private void _AddBitArrayTags(ulong bytevalue, FieldIds category)
		{
			// Add all the tags
			ObjectPool.Instance().Tags.RetrieveTags(category, bytevalue, Tags, UnknownTags);
		}
		
		// Name -> NameEN and NameDE properties
		// Description -> DescriptionEN and DescriptionDE

		private const string LANG_EN_US = "en-us";
		private const string LANG_DE_DE = "de-de";

		public static NameEnComparer ENNameComparer = new NameEnComparer();
		public static NameDeComparer DENameComparer = new NameDeComparer();
		
		public string PackageType { get; set; }			// The type of asset (object, texture, patch, cas part) at the level of the gameobject
		public string PackageSubType { get; set; }
		public string NameEN { get; set; }
		public string NameDE { get; set; }
		public string DescriptionEN { get; set; }
		public string DescriptionDE { get; set; }

		public BitmapSource Image { get; private set; }
		public List<BitmapSource> AllImages { get; private set; } // All images of the package are stored here
		
		public List<GameObjectDescription> Descriptions { get; set; }

		public string PackageTitle { get; set; }

		public DateTime PackageDate { get; set; }

		public string PackageId { get; set; }

		public string AssetVersion { get; set; }
		public string GameVersion { get; set; }
		public string RequiredGameVersion { get; set; }

		public string Sims3PackFilename { get; set; }
		public string PackageFilename { get; set; } // The package matching the GameObject, the object may be a parent of a compound object based on multiple packages
		public string ImageFilename { get; set; }

		public int PriceInGame { get; set; }
		public List<GameTagOntology> Tags { get; private set; }

		public List<GameTagOntology> UnknownTags { get; private set; }

		// Every game object has a set of parent objects + a set of child objects, since every object
		// can be linked one by one to any kind of parent object
		 
		public void RelateToParent(GameObject parent)
		{
			// Both sides of the link are kept in step and duplicates are skipped, so calling this
			// twice with the same parent has no further effect.
			if (!parent.SubObjects.Contains(this))
				parent.SubObjects.Add(this);

			if (!ParentObjects.Contains(parent))
				ParentObjects.Add(parent);	
				
		}
		
		public ObservableCollection<GameObject> SubObjects { get; private set; }
		public List<GameObject> ParentObjects { get; private set; }
		
		public void SortChildrenRecursivelyByNameEN()
		{
			// Sorting a collection needs to recreate the collection from a list, so we don't have a sorter, we need to copy the collection into the list,
			// sort it and copy the sorted items back one by one into the collection
			
			List<GameObject> _list = new List<GameObject>(SubObjects);
			// Comparison uses NameEN with the current culture; objects with a null English name
			// sort first.
			_list.Sort(ENNameComparer);
			
			// The collection is cleared and refilled instead of replaced so that bindings to
			// SubObjects keep the same instance.
			SubObjects.Clear();
			foreach (var O in _list) {
				SubObjects.Add(O);
				
				O.SortChildrenRecursivelyByNameEN();
			}
		}

		#region Set/Items functions (old legacy code)
		
		private bool _isSet;
		private bool _isItem;
		private bool _isDependant;
		private bool _isRemoved;
		
		/// <summary>
		/// The four states are mutually exclusive; each setter clears the other three so exactly
		/// one flag is true afterwards.
		/// </summary>
		public void SetAsItem()
		{
			IsItem = true;
			
			IsSet = false;
			IsDependant = false;
			IsRemoved = false;
		}
		
		public void SetAsSet()
		{
			IsItem = false;
			
			IsSet = true;
			IsDependant = false;
			IsRemoved = false;
		}
		
		public void SetAsDependant()
		{
			IsItem = false;
			IsSet = false;
			
			IsDependant = true;
			IsRemoved = false;
		}
		
		public void SetAsRemoved()
		{
			IsItem = false;
			IsSet = false;
			IsDependant = false;
			
			IsRemoved = true;
		}
		
		public bool IsSet 
		{
			get { return _isSet; }
			private set 
			{ 
				_isSet = value;
				_PropertyChanged("IsSet");
			}
		}

		public bool IsItem 
		{
			get { return _isItem; }
			private set 
			{ 
				_isItem = value;
				_PropertyChanged("IsItem");
			}
		}

		public bool IsDependant 
		{
			get { return _isDependant; }
			private set 
			{ 
				_isDependant = value;
				_PropertyChanged("IsDependant");
			}
		}
		
		public bool IsRemoved 
		{
			get { return _isRemoved; }
			private set 
			{ 
				_isRemoved = value;
				_PropertyChanged("IsRemoved");
			}
		}
		
		#endregion
		
		#region Utility Methods
		
		// Find this object or a direct child object based on its package id
		public GameObject Find(string packageId)
		{
			// Searches only this object and its direct children, not deeper descendants.
			if (PackageId == packageId)
				return this;

			foreach (var k in SubObjects) {
				if (k.PackageId == packageId)
					return k;
			}

			return null;
		}

		public bool HasParentToBeInserted()
		{
			// Every gameobject is a legit object, there is no orphan category anymore
			return false;
		}
		
		#endregion

		#region PackageMake related fields
		
		// Descriptors
		private ArticleDirtyObserver _observer; // Dirty Observer is instantiated if there is an associated article
		private Article _article;

		// If false, the set or the item which is an ItemArticle will not be registered as a dependant
		private bool _saveAssociatedAsDependant;
		
		#endregion
		
		#region Model layer management
		
		public ArticleDirtyObserver DirtyObserver
		{
			get { return _observer; }
			private set
			{
				_observer = value;
				_PropertyChanged("DirtyObserver");
			}
		}
		
		// Kept on the GameObject for simplicity
		public Article AssociatedArticle 
		{ 
			get 
			{ 
				return _article; 
			}
			set 
			{ 
				_article = value;
				// Assigning a new article always creates a fresh observer, dropping any dirty
				// state tracked for the previous one.
				DirtyObserver = _article != null ? new ArticleDirtyObserver(_article) : null;
			}
		}

		public bool IsAssociatedArticleDirty 
		{
			get
			{
				if (DirtyObserver == null)
					return false;
				
				return DirtyObserver.IsDirty;
			}
			// Setting any value, true or false, marks the article as stored.
			set
			{
				if (DirtyObserver != null)
					DirtyObserver.StoredIt();
			}
		}

		// true if the associated article was never stored
		public bool IsAssociatedArticleNew
		{
			get
			{
				if (DirtyObserver == null)
					return false;
				
				return DirtyObserver.IsNew;
			}
		}
		
		private bool _IsNewItem
		{
			get
			{
				return (_article != null) && (_article is ItemArticle) && IsAssociatedArticleNew;
			}
		}

		public void AutoSetSaveAssociatedAsDependant()
		{
			// No associated article .. nothing to do
			if (AssociatedArticle == null)
				return;
			
			// An existing associated article stays a dependant if it is one, a new one becomes a dependant
			// if it has no real name
			string lower = (AssociatedArticle.Name ?? "").ToLower();
			// An empty name or the words "unknown" or "placeholder" in any letter case count as
			// having no real name.
			bool unknown = (String.IsNullOrWhiteSpace(lower) || lower == "unknown" || lower == "placeholder");
			bool existing = !DirtyObserver.IsNew;
			bool isDependant = _article is Dependant;
			
			// An existing article keeps dependant status only if it already is a Dependant; a new
			// one becomes a dependant only when unnamed.
			SaveAssociatedAsDependant = existing && isDependant || !existing && unknown;
		}

		public bool SaveAssociatedAsDependant 
		{ 
			get
			{
				return _saveAssociatedAsDependant;
			}
			set
			{
				// Only a new item can be saved as a dependant
				if (_IsNewItem)
				{
					_saveAssociatedAsDependant = value;
					
					_PropertyChanged("SaveAssociatedAsDependant");
				}
			}
		}
		
		#endregion
	}
	
	
	public class GameObjectDescription
	{
		public string Language { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
	}
}
