/*
 * Finds articles whose image file is missing. It scans the item, set and compilation collections
 * given to the constructor, in that order. Each article whose ImageFullPath is not an existing
 * file is added to FaultyImagesList. That list object is created once and refilled on every
 * execute, so anything bound to it sees each new result.
 */
using System.Collections.ObjectModel;
using System.IO;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Commands
{
    public class DetectImageFileErrorsCmd
    {
        private ObservableCollection<SetArticle> _sets;
        private ObservableCollection<ItemArticle> _items;
        private ObservableCollection<CompilationArticle> _comps;

        /// <summary>
        /// Note the parameter order: items come first, unlike the field order.
        /// </summary>
        public DetectImageFileErrorsCmd(ObservableCollection<ItemArticle> items,
                                        ObservableCollection<SetArticle> sets,
                                        ObservableCollection<CompilationArticle> comps)
        {
            _sets = sets;
            _items = items;
            _comps = comps;

            FaultyImagesList = new ObservableCollection<Article>();
        }

        public void execute()
        {   
            // Clears earlier results so that a repeated run does not list the same article twice.
            FaultyImagesList.Clear();
            foreach(ItemArticle art in _items)
            {
                _CheckFilePath(art);
            }
            foreach (SetArticle art in _sets)
            {
                _CheckFilePath(art);
            }
            foreach (CompilationArticle art in _comps)
            {
                _CheckFilePath(art);
            }
        }

        public ObservableCollection<Article> FaultyImagesList { get; private set; }

        private void _CheckFilePath(Article article)
        {
            string path = article.ImageFullPath;
            // File.Exists is false for a null or empty path, so an article with no image path is
            // reported as faulty.
            if (!File.Exists(path))
            {
                FaultyImagesList.Add(article);
            }
        }
    }
}
