/*
 * Defines a category of articles whose membership and display names both come from a pluggable
 * combination rule applied to a list of game tags. The constructor stores the tags and the rule
 * and then asks the rule for German and English names, so those names reflect only the tags passed
 * in at construction. AddMatchingArticles scans a collection and links each article the rule
 * accepts to this category in both directions. Four rule classes are provided, and each has a
 * shared static instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreLia.ModelLayer.Articles;
using System.Collections.ObjectModel;

namespace GalreLia.ModelLayer.Ontology
{
    public class TagOntology : OntologyItem
    {
        /// <summary>
        /// The base gets id -1 and an empty name, which _UpdateNames immediately replaces; later
        /// edits to Tags do not rename the category because names are computed only here.
        /// </summary>
        public TagOntology( ICombinationRule rule, params GameTagOntology[] tags): base(-1, "")
        {
            Tags = new List<GameTagOntology>(tags);
            Rule = rule;
            _UpdateNames();
        }

        public List<GameTagOntology> Tags{ get; private set; }
        public ICombinationRule Rule { get; private set; }

        /// <summary>
        /// None of the rule classes has fields, so one shared instance of each can serve every
        /// TagOntology.
        /// </summary>
        public static OneRule TheOneRule = new OneRule();
        public static AllRule TheAllRule = new AllRule();
        public static LastRule TheLastRule = new LastRule();
        public static NoTagRule TheNoTagRule = new NoTagRule();

        public interface ICombinationRule
        {
            bool Matches(Article art, List<GameTagOntology> tags);
            void Names(List<GameTagOntology> tags, out string nameDe, out string nameEn);
        }

        public class NoTagRule: ICombinationRule
        {
            public bool Matches(Article art, List<GameTagOntology> tags)
            {
                // Ignores the tag list entirely and tests art.Tags, not art.GameTags.
                return art.Tags.Count == 0;
            }
            public void Names(List<GameTagOntology> tags, out string nameDe, out string nameEn)
            {
                nameDe = "Artikel ohne Tags";
                nameEn = "Articles without Tags";
            }
        }

        public class AllRule: ICombinationRule
        {
            public bool Matches(Article art, List<GameTagOntology> tags)
            {
                // True when every listed tag is among the article's game tags; Intersect removes
                // duplicates, so a list holding the same tag twice can never match, and an empty
                // list matches every article because 0 == 0.
                return art.GameTags.Intersect(tags).Count() == tags.Count;
            }
            public void Names(List<GameTagOntology> tags, out string nameDe, out string nameEn)
            {
                nameDe = "";
                nameEn = "";
                foreach (var t in tags)
                {
                    nameDe = Utilities.StringUtil.ConcatenateTwoString(nameDe, t.NameGerman, " - " );
                    nameEn = Utilities.StringUtil.ConcatenateTwoString(nameEn, t.Name, " - ");
                }                
            }
        }

        public class OneRule : ICombinationRule
        {
            public bool Matches(Article art, List<GameTagOntology> tags)
            {
                // Only the first tag is tested; an empty list matches nothing and yields empty
                // names.
                if (tags.Count <= 0 ) return false;
                return (art.GameTags.Contains(tags[0]));
            }
            public void Names(List<GameTagOntology> tags, out string nameDe, out string nameEn)
            {
                nameDe = "";
                nameEn = "";
                if (tags.Count > 0 )
                {
                    nameDe = tags[0].NameGerman;
                    nameEn = tags[0].Name;
                }
            }
       }
      
        public class LastRule : ICombinationRule
        {
            public bool Matches(Article art, List<GameTagOntology> tags)
            {
                if (tags.Count <= 0) return false;
                // Selects on the last tag only, while Names joins the whole chain, so tags [A, B]
                // are named after both but match articles that carry B.
                return (art.GameTags.Contains(tags[tags.Count-1]));
            }

            public void Names(List<GameTagOntology> tags, out string nameDe, out string nameEn)
            {
                nameDe = "";
                nameEn = "";
                foreach (var t in tags)
                {
                    nameDe = Utilities.StringUtil.ConcatenateTwoString(nameDe, t.NameGerman, " - ");
                    nameEn = Utilities.StringUtil.ConcatenateTwoString(nameEn, t.Name, " - ");
                }
            }
        }

        public void AddMatchingArticles(ObservableCollection<ItemArticle> fromList)
        {
            foreach(var a in fromList)
            {
                if (Rule.Matches(a, Tags))
                {
                    AddArticle(a);
                    // Both directions are set: the category records the article, and the article
                    // records this category as one of its tags.
                    a.AddTag(this);
                }
            }
        }

        private void _UpdateNames()
        {
            string n, nEn;
            Rule.Names(Tags, out n, out nEn);
            NameGerman = n;
            Name = nEn;
        }

    }
}
