namespace GalreLia.ModelLayer.Articles
{
    using GalreLia.ModelLayer.Ontology;

    /// <summary>
    /// Marker that encapsulates an article (item, set compilation) for GUI browsing use.
    /// </summary>
    public class ArticleMarker : BaseObject
    {
        #region Fields and Constants

        /// <summary>
        /// The article that is handled with this marker article. 
        /// </summary>
        private readonly Article _article;

        /// <summary>
        /// The parent article, only needed for sets (items/compilations that are chosen to belong to a set.
        /// </summary>
        private readonly Article _parent;

        /// <summary>
        /// Flag that indicates if the marker is set.
        /// </summary>
        private bool _isMarked;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ArticleMarker"/> class.
        /// </summary>
        /// <param name="article">
        /// The article that is embedded.
        /// </param>
        /// <param name="parent">
        /// The parent article, needed for sets.
        /// </param>
        public ArticleMarker(Article article, Article parent)
            : base(BaseObject.GetNextId())
        {
            // Parent may be null; it is only meaningful when the marker is used inside a set.
            this._article = article;
            this._parent = parent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the article.
        /// </summary>
        public Article Article
        {
            get
            {
                return this._article;
            }
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public Article Parent
        {
            get
            {
                return this._parent;
            }
        }

        /// <summary>
        /// Gets the composite article.
        /// </summary>
        private CompositeArticle CompositeArticle
        {
            get
            {
                return this._article as CompositeArticle;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is marked.
        /// </summary>
        public bool IsMarked
        {
            get
            {
                return this._isMarked;
            }

            set
            {
                this._isMarked = value;
                // Raises the change notification even when the value is unchanged.
                this._OriginalPropertyChanged("IsMarked");
            }
        }

        public string Name_EN_DE
        {
            get
            {
                return this._article.Name_EN_DE;
            }
        }

        public string Description_EN_DE
        {
            get
            {
                return this._article.Description_EN_DE;
            }
        }

        public string ImageFullPath
        {
            get
            {
                return this._article.ImageFullPath;
            }
        }

        public int ArticleSortTypeId
        {
            get
            {
                return this._article.ArticleSortTypeId;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the marked article is owned or not.
        /// </summary>
        public bool? OwnArticle
        {
            get 
            {
                // Ownership and rating are read and written straight on the wrapped article, so
                // the marker holds no state of its own for them.
                return this._article.OwnArticle; 
            }
            
            set
            {
                this._article.OwnArticle = value;
            }
        }

        public long? CountArticles
        {
            get
            {
                // The count and percent properties return null for plain items, letting bound
                // views show them as empty instead of zero.
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.CountArticles;
                }

                return null;
            }
        }

        public long? CountStandaloneArticles
        {
            get
            {
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.CountStandaloneArticles;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the total number of owned articles.
        /// </summary>
        public long? CountOwnedArticles
        {
            get
            {
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.CountOwnedArticles;
                }

                return null;
            }
        }

        public long? CountOwnedStandaloneArticles
        {
            get
            {
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.CountOwnedStandaloneArticles;
                }

                return null;
            }
        }
        
        public double? PercentOwnedStandaloneArticles
        {
            get
            {
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.PercentOwnedStandaloneArticles;
                }

                return null;
            }
        }       

        /// <summary>
        /// Gets or sets the rating of the article, ranging from 0% to 100%.
        /// </summary>
        public long? RatingOfArticle
        {
            get
            {
                return this._article.RatingOfArticle;
            }

            set
            {
                this._article.RatingOfArticle = value;
            }
        }

        /// <summary>
        /// Gets the average rating (for compositions only).
        /// </summary>
        public double? AverageRating
        {
            get
            {
                if (this.CompositeArticle != null)
                {
                    return this.CompositeArticle.AverageRating;
                }

                return null;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// When ownership changes, every property derived from ownership is re-announced so
        /// bindings on the marker refresh too.
        /// </summary>
        protected override void OnOwnChanged(BaseObject subject)
        {
            base.OnOwnChanged(subject);
            this._DerivedPropertyChanged("CountOwnedArticles");
            this._DerivedPropertyChanged("CountOwnedStandaloneArticles");
            this._DerivedPropertyChanged("OwnArticle");
            this._DerivedPropertyChanged("PercentOwnedStandaloneArticles");
        }

        /// <summary>
        /// A rating change affects both the article's own rating and a composite's average, so both
        /// are re-announced.
        /// </summary>
        protected override void OnRatingChanged(BaseObject subject)
        {
            base.OnRatingChanged(subject);
            this._DerivedPropertyChanged("RatingOfArticle");
            this._DerivedPropertyChanged("AverageRating");
        }
        #endregion
    }
}
