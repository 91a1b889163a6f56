/*
 * Runs the download-folder commands on files created on disk. The search marks found items as
 * owned and logs files it can't match, and the check lists Sims3Pack files missing for sets and
 * compilations. The image check lists articles without an image file. The search and the check run
 * in the background, so Run starts each one and blocks until it reports it is no longer working.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Commands;
using GalreLia.Utilities;
using Xunit;

public class DownloadSearchTests
{
    static GalreLia.ModelLayer.Sims3Store.Store Store => ObjectPool.Instance().Store;

    /// <summary>Starts a background command and waits until it is not working any more.</summary>
    static void Run(BackgroundCommand cmd, Func<bool> start)
    {
        var done = new ManualResetEventSlim();
        // Subscribed before the start, so a command that finishes at once still sets the event.
        cmd.PropertyChanged += (s, e) => { if (e.PropertyName == "IsNotWorking" && cmd.IsNotWorking) done.Set(); };
        Assert.True(start());
        // Fails the test if the command is still working after 20 seconds.
        Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
    }

    /// <summary>
    /// Creates an empty file and any folders on its path; only the file name matters to the
    /// commands.
    /// </summary>
    static string Touch(string dir, string file)
    {
        string path = Path.Combine(dir, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "");
        return path;
    }

    [Fact]
    public void SearchDownloadsOwnsTheFoundItemsAndLogsUnknownFiles()
    {
        string dir = TestStore.NewBase();
        var store = TestStore.Small();
        // Gives the phone two comma-separated package names; only phone_b.package is created, in a
        // deeper folder.
        store.Elements("StoreItem").Single(e => (string)e.Element("ItemName") == "Phone").Add(new System.Xml.Linq.XElement("PackageFileName", "phone_a, phone_b.package"));
        TestStore.WriteXml(dir, store);
        TestStore.Load();
        Touch(dir, "downloads/sub/Chair_Pack.Sims3Pack");
        Touch(dir, "downloads/other/deeper/phone_b.package");
        string unknown = Touch(dir, "downloads/other/unknown.package");
        Touch(dir, "backup/Shirt.Sims3Pack");

        // A download folder that doesn't exist makes execute return false.
        var missing = new SearchSims3ForOwnedItemsCmd { DownloadPath = dir + "nowhere" };
        Assert.False(missing.execute());

        // SearchDCBackup adds the backup folder, where the shirt's Sims3Pack lies.
        var cmd = new SearchSims3ForOwnedItemsCmd { DownloadPath = dir + "downloads", BackupPath = dir + "backup", SearchDCBackup = true };
        Run(cmd, cmd.execute);

        Assert.True(TestStore.Item("Chair").OwnArticle);
        Assert.True(TestStore.Item("Phone").OwnArticle);
        Assert.True(TestStore.Item("Shirt").OwnArticle);
        // Four files in all: two Sims3Packs, phone_b.package, and unknown.package, which matches
        // no item and so is checked but not counted as found.
        Assert.Equal(4, cmd.NofCheckedFiles);
        Assert.Equal(2, cmd.NofSims3PacksFound);
        Assert.Equal(1, cmd.NofPackageFilesFound);
        Assert.Equal(3, cmd.NofNewItemsOwned);
        Assert.Equal(new[] { unknown }, cmd.FilesNotFoundInIndex);

        // the command opens the log with the shell afterwards, which Linux lacks
        Record.Exception(() => new SaveAndOpenSearchDownloadsLogCmd().execute(cmd.FilesNotFoundInIndex));
        // The log holds the full path of each unmatched file, one per line.
        Assert.Equal(new[] { unknown }, File.ReadAllLines(FileUtils.GetFullSearchDownloadLogPath()));
    }

    [Fact]
    public void CheckSims3PacksReportsTheMissingOnes()
    {
        string dir = TestStore.LoadSmall();
        Touch(dir, "packs/Chair_Pack.Sims3Pack");
        Touch(dir, "packs/sets/Living_Set.Sims3Pack");

        var cmd = new CheckSims3PackFilesCommand { DownloadPath = dir + "packs", DestinationFile = dir + "report.txt" };
        Run(cmd, cmd.execute);

        // Each line reads parent; article; file. The compilation itself is reported with an empty
        // parent, and the chair and the set are absent because their files were created.
        var expected = new[] { "; Big Compilation; BigCompilation.Sims3Pack", "Big Compilation; Shirt; Shirt.Sims3Pack", "Living Set; Phone; Phone.Sims3Pack" };
        // Both sides are sorted, so only the content is compared.
        Assert.Equal(expected, cmd.NotFoundItems.Select(i => i.ParentName + "; " + i.ArticleName + "; " + i.S3PFilename).OrderBy(l => l));
        Assert.Equal(expected, File.ReadAllLines(dir + "report.txt").OrderBy(l => l));
    }

    [Fact]
    public void FaultyImagesListsTheArticlesWithoutImageFile()
    {
        TestStore.LoadSmall();
        // Creates the default folders so the image files below can be written.
        Installation.CreateDefaultPathsIfNeeded();
        File.WriteAllText(FileUtils.GetFullImagePath(@"\Items\chair.jpg"), "");
        File.WriteAllText(FileUtils.GetFullImagePath(@"\Items\phone.jpg"), "");

        var cmd = new DetectImageFileErrorsCmd(Store.Items, Store.Sets, Store.Compilations);
        cmd.execute();

        // The shirt, the set and the compilation have no image file, so they are the faulty ones.
        Assert.Equal(new[] { "Big Compilation", "Living Set", "Shirt" }, cmd.FaultyImagesList.Select(a => a.Name).OrderBy(n => n));
    }
}
