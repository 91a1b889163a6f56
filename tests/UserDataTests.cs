/*
 * Changes the chair's image path and a set's pack name. A save is shown to fail while a directory
 * sits at the user data file's path, and the chair stays dirty. The test then saves for real,
 * reinitialises the pool and checks that both values and the pack index come back.
 */
using System.IO;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Commands;
using GalreLia.Utilities;
using Xunit;

public class UserDataTests
{
    [Fact]
    public void UserImageAndSims3PackFileAreSavedAndReadBack()
    {
        TestStore.LoadSmall();
        TestStore.Item("Chair").SetImagePathUser(@"\mine\chair.png");
        ObjectPool.Instance().Store.Sets[0].SetSims3PackFilenameUser("MySet.Sims3Pack");

        // the user data file can't be written: the chair keeps its unsaved change
        Directory.CreateDirectory(FileUtils.GetFullUserDataPath());
        Assert.False(new SaveAllCmd().execute());
        Assert.True(TestStore.Item("Chair").Dirty);
        // Removing the blocking directory lets the next save create the file.
        Directory.Delete(FileUtils.GetFullUserDataPath());

        Assert.True(new SaveAllCmd().execute());
        Assert.False(TestStore.Item("Chair").Dirty);
        Assert.True(File.Exists(FileUtils.GetFullUserDataPath()));
        ObjectPool.Instance().Reinit();

        Assert.Equal(@"\mine\chair.png", TestStore.Item("Chair").ImagePath);
        Assert.True(TestStore.Item("Chair").HasUserImagePath);
        Assert.Equal("MySet.Sims3Pack", ObjectPool.Instance().Store.Sets[0].Sims3PackFilename);
        Assert.Contains("MySet.Sims3Pack", ObjectPool.Instance().Store.Sims3PackIndex.Keys);
    }
}
