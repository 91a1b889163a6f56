/*
 * Finds Sims3PackIndex entries that have no matching file under DownloadPath and reports them.
 * OnPrepare copies the store's index into _s3packs. The background run walks the folder tree and
 * removes each key that a file name matches. It then turns every article under the remaining keys
 * into an S3PNotFoundItem, writes these as semicolon-separated lines to DestinationFile and raises
 * NotFoundItems. InspectedItem reports the file being checked, and the folder walk and the row
 * building end early on a stop request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;
using System.Diagnostics;

namespace GalreLia.ModelLayer.Commands {
    public class CheckSims3PackFilesCommand:BackgroundCommand {
        private const String SEPARATOR="; ";

        /// <summary>
        /// Written for every visited file during the background walk; volatile makes each write
        /// visible to reads on other threads.
        /// </summary>
        private volatile String _inspectedItem="";
        private String _downloadPath="";
        private String _destinationFile="";

        /// <summary>
        /// Maps a file name key to the articles that reference it. Keys are removed as matching
        /// files are found, so after the walk it holds only what was not found.
        /// </summary>
        private Dictionary<String,List<Article>> _s3packs=new Dictionary<string,List<Article>>();

        public CheckSims3PackFilesCommand() {
            NotFoundItems=new List<S3PNotFoundItem>();
        }

        public String InspectedItem {
            get {
                return _inspectedItem;
            }
            set {
                _inspectedItem=value;
                CallbackStateAsync("InspectedItem");
            }
        }

        public List<S3PNotFoundItem> NotFoundItems {
            get;
            private set;
        }


        public String DownloadPath {
            get {
                return _downloadPath;
            }
            set {
                _downloadPath=value;
                _PropertyChanged("DownloadPath");
            }
        }

        public String DestinationFile {
            get {
                return _destinationFile;
            }
            set {
                _destinationFile=value;
                _PropertyChanged("DestinationFile");
            }
        }

        /// <summary>
        /// Returns false without starting anything when DownloadPath is not an existing directory,
        /// and an empty string also fails this test. Otherwise it starts the command through
        /// DoExecute and returns true.
        /// </summary>
        public bool execute() {
            if (!Directory.Exists(DownloadPath)) {
                return false;
            }
            DoExecute();
            return true;
        }

        protected override void OnPrepare() {
            // A copy, so removing found keys leaves the store's index intact, while the article
            // lists themselves are shared.
            _s3packs=new Dictionary<string,List<Article>>(ObjectPool.Instance().Store.Sims3PackIndex);
            // When stopped here, the previous NotFoundItems are kept rather than cleared.
            if (IsStopRequested) {
                return;
            }
            NotFoundItems.Clear();
        }

        protected override void OnBackgroundRun() {
            _CheckDirectory(DownloadPath);
            if (IsStopRequested) {
                return;
            }
            _ProcessRemainingItems();
            _WriteToFile();
            // A new list, so a view bound to the plain list reads it again.
            NotFoundItems=new List<S3PNotFoundItem>(NotFoundItems);
            CallbackStateAsync("NotFoundItems");
        }

        /// <summary>
        /// Depth-first walk: every subdirectory is fully processed before the files of the current
        /// folder, and the stop check after each entry ends the whole recursion. An empty path
        /// returns at once.
        /// </summary>
        private void _CheckDirectory(String path) {
            if (path.Length==0) {
                return;
            }

            foreach (String dir in Directory.EnumerateDirectories(path)) {
                _CheckDirectory(dir);
                if (IsStopRequested) {
                    return;
                }
            }

            foreach (String file in Directory.EnumerateFiles(path)) {
                _CheckFile(file);
                if (IsStopRequested) {
                    return;
                }
            }
        }

        private void _CheckFile(String path) {
            InspectedItem=path;
            FileInfo fi=new FileInfo(path);
            // The lookup key is the file name with its extension and with underscores and spaces
            // removed. For example, "My_Set 01.sims3pack" becomes "MySet01.sims3pack". Several
            // files with the same key remove it once.
            string name=fi.Name.Replace("_","");
            name=name.Replace(" ","");
            if (_s3packs.ContainsKey(name)) {
                _s3packs.Remove(name);
            }
        }

        private void _ProcessRemainingItems() {
            foreach(var listitem in _s3packs) {
                foreach (Article art in listitem.Value) {
                    CompositeArticle cart=null;
                    // The first direct parent supplies the parent name, and an article with no
                    // parents gets an empty one. A key listing three articles yields three rows.
                    if(art.DirectParents.Count>0) {
                        cart=art.DirectParents[0];
                    }
                    string parentName=cart!=null ? cart.Name_EN_DE : "";
                    string articleName=art.Name_EN_DE;
                    string s3packname=listitem.Key;

                    var item=new S3PNotFoundItem(parentName,articleName,s3packname);
                    NotFoundItems.Add(item);
                    if (IsStopRequested) {
                        return;
                    }
                }
            }
        }

        private void _WriteToFile() {
            try {
            // Each row joins the parent, article and file name with "; ", as in "Set; Chair;
            // Chair.sims3pack". The finished file is then handed to Process.Start.
            TextWriter tw=new StreamWriter(DestinationFile);
            foreach(S3PNotFoundItem item in NotFoundItems) {
                tw.WriteLine(item.ParentName+SEPARATOR+item.ArticleName+SEPARATOR+item.S3PFilename);
            }
            tw.Flush();
            tw.Close();
            Process.Start(DestinationFile);
            }catch (Exception) {
                // not essential, don't care
            }
        }


        /// <summary>
        /// One report row. The constructor's set argument becomes ParentName, and each setter
        /// raises a change notification so that bound views update.
        /// </summary>
        public class S3PNotFoundItem:Subject {
            private String _parentName="";
            private String _artName="";
            private String _s3pFile="";

            public S3PNotFoundItem(String set,String item,String s3pname) {
                _parentName=set;
                _artName=item;
                _s3pFile=s3pname;
            }

            public String ParentName {
                get {
                    return _parentName;
                }
                set {
                    _parentName=value;
                    _PropertyChanged("ParentName");
                }
            }

            public String ArticleName {
                get {
                    return _artName;
                }
                set {
                    _artName=value;
                    _PropertyChanged("ArticleName");
                }
            }

            public String S3PFilename {
                get {
                    return _s3pFile;
                }
                set {
                    _s3pFile=value;
                    _PropertyChanged("S3PFilename");
                }
            }

        }

    }
}
