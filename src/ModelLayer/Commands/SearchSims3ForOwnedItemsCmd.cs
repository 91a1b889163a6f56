/*
 * Walks the download folder, and optionally the backup folder, on a background thread. It marks as
 * owned every article whose Sims3Pack or package file name appears in the store's file-name
 * indexes. OnPrepare fetches both indexes on the calling thread before OnBackgroundRun starts the
 * walk. Each file goes through _CheckFile, which looks the name up and passes matched articles to
 * _ProcessItem. The counter and InspectedItem setters raise state notifications from the worker
 * thread as the walk proceeds, and a stop request is honoured between files and directories.
 */
using System;
using System.Collections.Generic;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Commands;
using System.IO;
using GalreLia.Utilities;
using GalreLia.ModelLayer.Inventory;
using System.Windows;

namespace GalreLia.ModelLayer.Commands
{
    public class SearchSims3ForOwnedItemsCmd : BackgroundCommand 
    {
        private volatile int _nofCheckedFiles = 0;
        private volatile int _nofSims3PacksFound = 0;
        private volatile int _nofPackageFilesFound = 0;
        private volatile int _nofNewItemsOwned = 0;
        private volatile string _inspectedItem = "";
        private String _downloadPath = "";
        private String _backupPath = "";
        private bool _searchDCBackup = false;

        /// <summary>
        /// Holds files with a Sims3Pack or package extension that matched neither index; OnPrepare
        /// clears it so each run starts empty.
        /// </summary>
        private List<String> _filesNotFoundInIndex = new List<string>();
        /// <summary>
        /// Both maps go from a file name to the articles in that file, and OnPrepare replaces them
        /// with the store's indexes.
        /// </summary>
        private Dictionary<string, List<Article>> _s3packs = new Dictionary<string, List<Article>>();
        private Dictionary<string, List<Article>> _packfiles = new Dictionary<string, List<Article>>();
        
        public SearchSims3ForOwnedItemsCmd()
        {

        }

        public int NofCheckedFiles
        {
            get { return _nofCheckedFiles; }
            set { _nofCheckedFiles = value; CallbackStateAsync("NofCheckedFiles");  }
        }

        public int NofSims3PacksFound
        {
            get { return _nofSims3PacksFound; }
            set { _nofSims3PacksFound = value; CallbackStateAsync("NofSims3PacksFound"); }
        }

        public int NofPackageFilesFound
        {
            get { return _nofPackageFilesFound; }
            set { _nofPackageFilesFound = value; CallbackStateAsync("NofPackageFilesFound"); }
        }

        public int NofNewItemsOwned
        {
            get { return _nofNewItemsOwned; }
            set { _nofNewItemsOwned = value; CallbackStateAsync("NofNewItemsOwned"); }
        }

        public String InspectedItem
        {
            get { return _inspectedItem; }
            set { _inspectedItem = value; CallbackStateAsync("InspectedItem"); }
        }

        public bool SearchDCBackup
        {
            get { return _searchDCBackup; }
            set { _searchDCBackup = value; _PropertyChanged("SearchDCBackup"); }
        }

        public String DownloadPath
        {
            get { return _downloadPath; }
            set { _downloadPath = value; _PropertyChanged("DownloadPath"); }
        }

        public String BackupPath
        {
            get { return _backupPath; }
            set { _backupPath = value; _PropertyChanged("BackupPath"); }
        }

        public List<String> FilesNotFoundInIndex
        {
            get { return _filesNotFoundInIndex; }
        }

        /// <summary>
        /// Returns false without starting anything when DownloadPath does not exist. Otherwise it
        /// starts the background run and returns at once, before the search has finished.
        /// </summary>
        public bool execute()
        {
            if (!Directory.Exists(DownloadPath))
            {
                return false;
            }

            DoExecute();

            return true;
        }


        /// <summary>
        /// Runs on the calling thread before the worker starts, so the worker sees the store's
        /// indexes and an empty list. A stop request between steps leaves the later steps undone.
        /// </summary>
        protected override void OnPrepare()
        {
            _s3packs = ObjectPool.Instance().Store.Sims3PackIndex;
            if (IsStopRequested)
            {
                return;
            }
            _packfiles = ObjectPool.Instance().Store.PackageFileIndex;
            if (IsStopRequested)
            {
                return;
            }

            _filesNotFoundInIndex.Clear();
        }

        protected override void OnBackgroundRun()
        {
            _CheckDirectory(DownloadPath);
            if (IsStopRequested)
            {
                return;
            }
            
            if(SearchDCBackup)
            {
                _CheckDirectory(BackupPath);
            }
        }

        /// <summary>
        /// Depth-first: every subdirectory is searched before the files of the directory itself,
        /// and a stop request ends the walk after the current subtree or file. An empty path, such
        /// as an unset BackupPath, is skipped.
        /// </summary>
        private void _CheckDirectory(string path)
        {
            if (path.Length == 0)
            {
                return;
            }
            foreach(String dir in Directory.EnumerateDirectories(path))
            {
                _CheckDirectory(dir);
                if (IsStopRequested)
                    return;
            }

            foreach (String file in Directory.EnumerateFiles(path))
            {
                _CheckFile(file);
                if (IsStopRequested)
                    return;
            }
        }

        private void _CheckFile(string path)
        {
            NofCheckedFiles++;
            InspectedItem = path;
            FileInfo info = new FileInfo(path);

            // Sims3Pack lookups drop underscores and spaces, so "My_Item 2.sims3pack" is looked up
            // as "MyItem2.sims3pack", while package lookups use the name unchanged.
            string sims3PackName = info.Name.Replace("_", ""); //sims3pack file are mysteriously missing the underscore
            sims3PackName = sims3PackName.Replace(" ", ""); //remove spaces just for safe-keeping
            string packageName = info.Name;
            List<Article> articles = null;
            _s3packs.TryGetValue(sims3PackName, out articles);
            // A hit in the Sims3Pack index wins, and the package index is consulted only when that
            // lookup finds nothing, so one file raises at most one of the two counters.
            if (articles != null)
            {
                NofSims3PacksFound++;
            }
            else
            {
                _packfiles.TryGetValue(packageName, out articles);
                if (articles != null)
                {
                    NofPackageFilesFound++;
                }
            }
            // Unmatched files are listed only when the path ends with one of the two extensions,
            // compared case-sensitively; all other files are only counted.
            if (articles != null)
            {
                foreach (Article art in articles)
                {
                    _ProcessItem(art);
                }
            }
            else if (path.EndsWith(FileUtils.GetSims3PackExtension()) || path.EndsWith(FileUtils.GetPackageExtension()))
            {
                FilesNotFoundInIndex.Add(path);
            }
        }

        private void _ProcessItem(ModelLayer.Articles.Article art)
        {
            // Articles already marked owned are skipped and not counted.
            if (art.OwnArticle == true)
            {
                //Item was previously located
                return;
            }

            // Counting is per article, so a file holding three unowned articles adds three.
            NofNewItemsOwned++;

            OwnAllItemsCmd cmd = new OwnAllItemsCmd(art);
            cmd.execute();
        }
    }
}
