/*
 * Models one store article: its descriptive fields, its package file list, its tags and game tags,
 * and its links to composite articles that contain it or that it contains. Most setters store the
 * value and then call _OriginalPropertyChanged, plus _DerivedPropertyChanged for each dependent
 * property. ImagePath, Sims3PackFilename and Notes are read and written through the memento
 * helpers under a string key, so the user-override methods act on the same key. Ownership and
 * rating are not stored on the article: they go through the store's current inventory, found via
 * the ObjectPool singleton.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalreLia.ModelLayer.Inventory;
using GalreLia.ModelLayer.Ontology;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Articles {
    public class Article : NamedObject {

		/// <summary>
		/// Backing fields for the plain properties; the constructor fills the strings with "" and
		/// the flags with null, while _packageName stays null and _createdDate stays default until
		/// setAll or a setter runs.
		/// </summary>
		private string _imagePath;
        private string _url;
        private double? _price;
        private string _sims3PackFilename;
        private string _packageName;
        private string _releaseDate = "";
        private bool? _discontinued;
        private bool? _USSiteOnly;
        private bool? _ingameStoreOnly;
        private string _notes;
        private DateTime _createdDate;

        /// <summary>
        /// Parallel lists filled one entry each per AddPackageFileName call, so index i in both
        /// refers to the same package.
        /// </summary>
        private readonly List<string> _packageFilenames = new List<string>();
        private readonly List<string> _packageIds = new List<string>();
		
        public Article(long id, string name) : base(id, name)
        {
            NameGerman = "";
            _imagePath = "";
            _url = "";
            _price = null;
            _sims3PackFilename = "";
            _discontinued = null;
            _ingameStoreOnly = null;
            _USSiteOnly = null;
            _notes = "";
        }

        /// <summary>
        /// Direct field assignments here raise no change notifications; only PackageFilenameString
        /// goes through its setter, which rebuilds both package lists and notifies.
        /// </summary>
        public void setAll(string germanName, string image, string url, double? price, string packageFilenameString,
                           string s3pfilename, bool? discont, bool? usonly, bool? ingameonly, string notes, DateTime createdDate)
        {
            NameGerman = germanName;
            _imagePath = image;
            _url = url;
            _price = price;
            PackageFilenameString = packageFilenameString;
            _sims3PackFilename = s3pfilename;
            _discontinued = discont;
            _USSiteOnly = usonly;
            _ingameStoreOnly = ingameonly;
            _notes = notes;
            _createdDate = createdDate;
        }
        
        #region Properties
        
		public string ImageFullPath 
		{
			get 
			{
				return FileUtils.GetFullImagePath(ImagePath);
			}
		}

		/// <summary>
		/// Reads go through _GetMementoValue with the key "ImagePath" and the field, which is the
		/// same key used by HasUserImagePath, SetImagePathUser and ResetImagePathUser.
		/// </summary>
		public string ImagePath { 
			get {
				return _GetMementoValue("ImagePath", _imagePath);
			}
			set 
			{
				_SetMementoValue ("ImagePath", value, ref _imagePath);
				
				// ImageFullPath and HasUserImagePath are computed from this value, so they are
				// announced as changed too.
				_OriginalPropertyChanged("ImagePath");
				_DerivedPropertyChanged("ImageFullPath");
				_DerivedPropertyChanged("HasUserImagePath");
			} 
		}

		public bool HasUserImagePath {
			get {
				return (_HasMementoValue("ImagePath"));
			}
		}
		
		/// <summary>
		/// Stores the image path through _CreateMementoValue instead of the setter, then raises the
		/// same three notifications as the setter.
		/// </summary>
		public void SetImagePathUser(string imageFile)
		{
			_CreateMementoValue("ImagePath", imageFile);

			_OriginalPropertyChanged("ImagePath");
			_DerivedPropertyChanged("ImageFullPath");
			_DerivedPropertyChanged("HasUserImagePath");
		}

		/// <summary>
		/// Removes the "ImagePath" memento entry, which is what HasUserImagePath checks, and
		/// notifies the same three properties.
		/// </summary>
		public void ResetImagePathUser()
		{
			_RemoveMementoValue("ImagePath");

			_OriginalPropertyChanged("ImagePath");
			_DerivedPropertyChanged("ImageFullPath");
			_DerivedPropertyChanged("HasUserImagePath");

		}
		
        public string URL { 
        	
        	get {
        		return _url;
        	}
        	set {
				_url = value;
        		_OriginalPropertyChanged("URL");
        	}
        }

        public double? Price { 
        	
        	get {
        		return _price;
        	}
        	set {
				_price = value;
				_OriginalPropertyChanged("Price");
        	}
        }
        
        /// <summary>
        /// The filename gets the package extension if it lacks one, while the id is the name with
        /// its extension stripped, so one input yields two different strings.
        /// </summary>
        public void AddPackageFileName(string name)
        {
            _packageFilenames.Add(FileUtils.AddExtensionIfMissing(name, FileUtils.GetPackageExtension()));
            _packageIds.Add(FileUtils.StripExtension(name));
        }
        
        public IEnumerable<string> PackageFilenames {
        	get {
        		return _packageFilenames;
        	}
        }
        
        public IEnumerable<string> PackageIds {
        	get 
        	{
        		return _packageIds;
        	}
        }
        
        public string PackageFilenameString
        {
			get {
				string res = "";
				foreach (var name in PackageFilenames){
					// Joins the names with ", ", for example "a.package, b.package"; parsing
					// trims the space again.
					res = (res.Length>0) ? res+", "+name: name;
				}
				return res;
			}
			// Assigning PackageIdString already parses the value and notifies; the second parse is
			// harmless because _ParsePackageFilenames clears both lists before adding.
			set {
				PackageIdString = value;
				_ParsePackageFilenames(value);
			}
		}

        public string PackageIdString
        {
        	get {
				string res = "";
				foreach (var name in _packageIds){
					res = (res.Length>0) ? res+", "+name: name;
				}
				return res;
        	}
			set {
				_ParsePackageFilenames(value);
				// Set set.PackageFilenameString as well
				_OriginalPropertyChanged("PackageFilenameString");
				
				// ParsePackageFilenames changes now PackageFilenames and PackageIds so calling of PropertyChanged for those is enough, but we don't want to depend on the implementation, so we call again
				_DerivedPropertyChanged("PackageIdString");
				_DerivedPropertyChanged("PackageFilenames");
				_DerivedPropertyChanged("PackageIds");
			}
		}
        
		/// <summary>
		/// Splits on commas, trims each entry and skips empties, so "a.package, ,b" yields two
		/// packages; both lists are cleared first, so the result replaces the old contents.
		/// </summary>
		private void _ParsePackageFilenames(string value) {
			var filenames = value.Split (',');
			_packageFilenames.Clear();
			_packageIds.Clear();
			foreach (var entry in filenames) {
				var filename = entry.Trim();
				// empty string are possible because of old data, just skip them
				if (filename.Length > 0) {
					AddPackageFileName (filename);
				}
			}
		}

        public string Sims3PackFilename {
        	get {
				return _GetMementoValue("Sims3PackFilename", _sims3PackFilename);
        	}
        	set {
				_SetMementoValue("Sims3PackFilename", value, ref _sims3PackFilename);
        		_OriginalPropertyChanged("Sims3PackFilename");
        	}
        }

        public string PackageName { 
        	
        	get {
				return _packageName;
        	}
        	set {
				_packageName = value;
        		_OriginalPropertyChanged("PackageName");
        	}
        }
        
		/// <summary>
		/// Stores the Sims3Pack filename through _CreateMementoValue under the key the
		/// Sims3PackFilename getter reads.
		/// </summary>
		public void SetSims3PackFilenameUser(string s3pFilename) {
			_CreateMementoValue("Sims3PackFilename", s3pFilename);
			_OriginalPropertyChanged("Sims3PackFilename");
		}

		public string ReleaseDate
		{
			get
			{
				return _releaseDate;
			}
			set
			{
				_releaseDate = value;
				_OriginalPropertyChanged("ReleaseDate");
			}
		}

        public bool? Discontinued { 
        	
        	get {
				return _discontinued;
        	}
        	set {
				_discontinued = value;
        		_OriginalPropertyChanged("Discontinued");
        	}
        }

        public bool? USSiteOnly { 
        	
        	get {
				return _USSiteOnly;
        	}
        	set {
				_USSiteOnly = value;
        		_OriginalPropertyChanged("USSiteOnly");
        	}
        }

        public bool? IngameStoreOnly { 
 
        	get {
				return _ingameStoreOnly;
        	}
        	set {
				_ingameStoreOnly = value;
        		_OriginalPropertyChanged("IngameStoreOnly");
        	}
        }

        public string Notes {
            get {
				return _GetMementoValue("Notes", _notes);
			}
            set {
				// _CreateMementoValue runs with the current _notes before _SetMementoValue writes
				// the new value, so the key exists holding the old text before it is overwritten.
				_CreateMementoValue("Notes", _notes);
				_SetMementoValue("Notes", value, ref _notes);
				_OriginalPropertyChanged("Notes");
            }
        }

		public DateTime CreatedDate {

			get {
				return _createdDate;
			}
			set {
				_createdDate = value;
				_OriginalPropertyChanged("CreatedDate");
			}
		}

		/// <summary>
		/// Nothing is cached on the article: each access looks up the record in the store's current
		/// inventory, so switching inventories changes the result.
		/// </summary>
		public InventoryRecord Inventory {
			get {
				return ObjectPool.Instance().Store.CurrentInventory.GetInventoryRecord(this);
			}
			set {
				ObjectPool.Instance().Store.CurrentInventory.SetInventoryRecord(this, value);
			}
		}

		public bool HasInventory {
			
			get {
				return ObjectPool.Instance().Store.CurrentInventory.HasInventoryRecord(this);
			}
		}

		public bool? OwnArticle
		{
			get {
				if (!HasInventory) return null;
				return Inventory.Own;
			}
			
			// With no record yet, a new InventoryRecord is stored first; the following Inventory
			// getter then fetches that stored record, so Own lands on it.
			set {
				if (HasInventory) {
					Inventory.Own = value;
				}
				else {
					Inventory = new InventoryRecord(GetNextId());
					Inventory.Own = value;
				}
			}
		}

		/// <summary>
		/// A null (no inventory record) counts as not owned, as does false.
		/// </summary>
		public bool isOwned() {
			return (OwnArticle != null && (bool)OwnArticle);
		}

		public long? RatingOfArticle
		{
			get {
				if (!HasInventory) return null;
				return Inventory.Rating;
			}
			
			set {
				if (HasInventory) {
					Inventory.Rating = value;
				}
				else {
					// Same pattern as OwnArticle: create and store a record, then set Rating
					// through the fresh lookup.
					Inventory = new InventoryRecord(GetNextId());
					Inventory.Rating = value;
				}
			}
		}
		
		protected override void OnOwnChanged(BaseObject subject) {
			base.OnOwnChanged(subject);
			_DerivedPropertyChanged("OwnArticle"); // inform view that Own has changed
		}

		protected override void OnRatingChanged(BaseObject subject) {
			base.OnRatingChanged(subject);
			_DerivedPropertyChanged("RatingOfArticle"); // inform view that Rating has changed
		}

		/// <summary>
		/// The first matching type test wins, giving compilations 0, sets 1, items 2 and any other
		/// article 3.
		/// </summary>
		public int ArticleSortTypeId {
			get {
				if (this is CompilationArticle) {
					return 0;
				}

				if (this is SetArticle) {
					return 1;
				}

				if (this is ItemArticle) {
					return 2;
				}

				return 3;
			}
		}
        
        #endregion

		#region tags
		
		public ObservableCollection<TagOntology> Tags {
			get {
				return _tags;
			}
		}
		
		private readonly ObservableCollection<TagOntology> _tags = new ObservableCollection<TagOntology>();

		/// <summary>
		/// Duplicates are ignored; a tag already in the collection is not added again.
		/// </summary>
		public void AddTag(TagOntology tag) {
			if (!_tags.Contains(tag)) {
				_tags.Add(tag);
			}
		}

		/// <summary>
		/// Keeps the article's own tag order and adds each tag at most once, if any of the given
		/// groups contains it; with no groups the result is empty.
		/// </summary>
		public IEnumerable<TagOntology> GetTags(params TagGroupOntology[] groups) {
			var tagsfromGroups = new List<TagOntology>();
			foreach (var tag in Tags) {
				foreach (var group in groups) {
					if (@group.Tags.Contains(tag)) {
						tagsfromGroups.Add(tag);
						break; // no duplicates!
					}
				}
			}
			return tagsfromGroups;
		}

		private string _tagWarning = "";
		public string TagWarning {
			get {
				return _tagWarning;
			}
			set {
				_tagWarning = value;
				_OriginalPropertyChanged("TagWarning");
				_DerivedPropertyChanged("HasTagWarning");
			}
		}
		
		/// <summary>
		/// An empty warning string means no warning.
		/// </summary>
		public bool HasTagWarning {
			get {
				return _tagWarning.Length > 0;
			}
		}
		#endregion

		#region GameTags

		public ObservableCollection<GameTagOntology> GameTags {
			get {
				return _gameTags;
			}
		}

		private readonly ObservableCollection<GameTagOntology> _gameTags = new ObservableCollection<GameTagOntology>();

		/// <summary>
		/// Returns a lazy LINQ query over GameTags, so it reflects later changes and is evaluated
		/// only when enumerated.
		/// </summary>
		public IEnumerable<GameTagOntology> GetGameTags(TagsDefinition.FieldIds id) {
			return GameTags.Where(tag => tag.FieldId == id);
		}

		public IEnumerable<GameTagOntology> GetGameTags(params TagsDefinition.FieldIds[] ids) {
			return GameTags.Where(tag => ids.Contains(tag.FieldId));
			
		}

		/// <summary>
		/// With no ids given, nothing matches and the result is false.
		/// </summary>
		public bool HasGameTag(params TagsDefinition.FieldIds[] ids) {
			return GameTags.FirstOrDefault(tag => ids.Contains(tag.FieldId)) != null;
		}

		public void RemoveGameTags(TagsDefinition.FieldIds id) {
			// The matching tags are copied into a list first, because removing from GameTags while
			// enumerating the lazy query would fail; each tag's back link to this article is
			// removed as well.
			var tags = new List<GameTagOntology>(GetGameTags(id));
			foreach (var tag in tags) {
				GameTags.Remove(tag);
				tag.Articles.Remove(this);
			}
		}
		#endregion

		#region Storage for (CompositeArticles) -> Article relationship

		/// <summary>
		/// Direct collections hold only immediate children and parents, while _articles and
		/// _parents hold items and composites added via AddItem and AddParent; none of the Add
		/// methods check for duplicates.
		/// </summary>
		private readonly ObservableCollection<ArticleMarker> _directArticles = new ObservableCollection<ArticleMarker>();
		private readonly ObservableCollection<CompositeArticle> _directParents = new ObservableCollection<CompositeArticle>();
		private readonly ObservableCollection<ArticleMarker> _articles = new ObservableCollection<ArticleMarker>();
		private readonly ObservableCollection<CompositeArticle> _parents = new ObservableCollection<CompositeArticle>();

		public void AddDirectArticle(Article art) {
			_directArticles.Add(new ArticleMarker(art, this));
		}

		public ObservableCollection<ArticleMarker> DirectArticles {
			get {
				return _directArticles;
			}
		}

		public void AddDirectParent(CompositeArticle composite) {
			_directParents.Add(composite);
		}

		public ObservableCollection<CompositeArticle> DirectParents {
			get {
				return _directParents;
			}
		}
		
		public void AddItem(ItemArticle item) {
			_articles.Add(new ArticleMarker(item, this));
		}

		public ObservableCollection<ArticleMarker> AllItems {
			get {
				return _articles;
			}
		}

		public void AddParent(CompositeArticle parent) {
			_parents.Add(parent);
		}

		public ObservableCollection<CompositeArticle> AllParents {
			get {
				return _parents;
			}
		}
		
		/// <summary>
		/// Recurses through nested composites among the direct children; directOnly limits the
		/// search to the first level, and the recursive calls always search fully.
		/// </summary>
		public bool ContainsComposite(CompositeArticle set, bool directOnly = false) {
			foreach (var am in _directArticles) {
				var composite = am.Article as CompositeArticle; // is element a CompositeArticle
				if (composite != null) {
					if (composite == set) {
						return true;
					}
					// check children
					if (!directOnly && composite.ContainsComposite(set)){
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Recurses depth-first into every direct child, so a cycle in the hierarchy would recurse
		/// without end.
		/// </summary>
		public bool ContainsArticle(Article art) {
			foreach (var am in _directArticles) {
				var nested = am.Article;
				if (nested == art) {
					return true;
				}
				// there can't be a loop
				if (nested.ContainsArticle(art)){
					return true;
				}
			}
			return false;
		}
		
		#endregion
	}
}
