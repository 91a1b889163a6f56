/*
 * Builds a named group of TagOntology entries out of GameTagOntology values in three ways: one tag
 * per single game tag, one per parent/child pair, or one per combination across several groups.
 * AddMatchingArticles then lets each tag gather articles from a list, and RemoveTagsWithNoArticles
 * drops the tags that gathered none. So the usual order is: add tags, match articles, then prune.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using GalreLia.Utilities;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Ontology
{
    public class TagGroupOntology : OntologyItem
    {
        #region Properties

        public List<TagOntology> Tags { get; private set; }
        #endregion
        #region Constructors

        /// <summary>
        /// The group always gets id -1 and the English name from the base, and starts with an empty
        /// Tags list.
        /// </summary>
        public TagGroupOntology(string nameEn, string nameDE)
            : base(-1, nameEn)
        {
            NameGerman = nameDE;
            Tags = new List<TagOntology>();
        }
        #endregion

        #region Methods
        public void AddTags(IEnumerable<GameTagOntology> gametags)
        {
            foreach (GameTagOntology tag in gametags)
            {
                AddTag(tag);
            }
        }

        /// <summary>
        /// Wraps one game tag in a tag that uses TagOntology.TheOneRule.
        /// </summary>
        public void AddTag(GameTagOntology gametag)
        {
            Tags.Add(new TagOntology(TagOntology.TheOneRule, new GameTagOntology[] { gametag }));
        }

        /// <summary>
        /// Makes one tag for each (parent, child) pair under the given rule, so a game tag with no
        /// ParentTags adds nothing, and one with two parents adds two tags.
        /// </summary>
        public void AddParentCombination(IEnumerable<GameTagOntology> gametags, TagOntology.ICombinationRule combinationRule)
        {
            foreach (GameTagOntology tag in gametags)
            {
                foreach (GameTagOntology parentTag in tag.ParentTags)
                {
                    Tags.Add(new TagOntology(combinationRule, new GameTagOntology[] { parentTag, tag }));
                }
            }
        }

        /// <summary>
        /// Counts through the positions like an odometer with the last group turning fastest. For
        /// groups of sizes 2 and 3, numTags is 6 and the order is
        /// (0,0),(0,1),(0,2),(1,0),(1,1),(1,2). An empty group makes numTags 0, so nothing is
        /// added. With no groups, one tag with an empty array is added.
        /// </summary>
        public void AddCarthesianTags(params IEnumerable<GameTagOntology>[] groups)
        {
            //create all items of carthesian product of the groups
            int numGroups = groups.Count();
            GameTagOntology[] currItems = new GameTagOntology[numGroups];
            int[] positions = new int[numGroups];
            int[] numItems = new int[numGroups];
            int numTags = 1;

            for (int i = 0; i < numGroups; i++)
            {
                numItems[i] = groups[i].Count();
                positions[i] = 0;
                numTags *= numItems[i];
            }

            TagOntology.ICombinationRule combinationRule = new TagOntology.AllRule();

            for (int j = 0; j < numTags; j++)
            {
                //fill tag
                for (int i = 0; i < numGroups; i++)
                {
                    currItems[i] = groups[i].ElementAt(positions[i]);
                }

                TagOntology newTag = new TagOntology(combinationRule, currItems);
                this.Tags.Add(newTag);

                //next item of combination
                int idx = numGroups;
                // Moves the rightmost position forward; when it reaches its group size it resets
                // to 0 and carries into the next group to the left.
                while (idx > 0)
                {
                    idx--;
                    positions[idx]++;
                    if (positions[idx] != numItems[idx])
                        break;
                    positions[idx] = 0;
                }
            }
        }

        public void AddMatchingArticles(ObservableCollection<ItemArticle> fromList)
        {
            foreach (TagOntology tag in this.Tags)
            {
                tag.AddMatchingArticles(fromList);
            }
        }

        /// <summary>
        /// Walks from the end so that RemoveAt never shifts an index that has not been checked yet.
        /// </summary>
        public void RemoveTagsWithNoArticles()
        {
            int i = this.Tags.Count;
            while (i > 0)
            {
                i--;
                if (Tags[i].Articles.Count == 0)
                    Tags.RemoveAt(i);
            }
        }
        #endregion
    }
}
