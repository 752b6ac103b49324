/*
 * Builds a throwaway scene with two data_utility objects. It checks that the first seeds the
 * default prefs once, keeps a value already saved, and removes the duplicate.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void FirstLaunchSeedsDefaultsOnceAndDropsASecondDataUtility()
    {
        Engine.Reset();
        Engine.Register("Test", () =>
        {
            new GameObject("first").AddComponent<data_utility>();
            new GameObject("second").AddComponent<data_utility>();
        });
        // This is set after the reset but before the scene loads, so the seeding must leave the
        // existing cash alone.
        PlayerPrefs.SetInt("total_cash", 250);
        Engine.Load("Test");

        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(1, PlayerPrefs.GetInt("All_Cars1"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("quality_value"));
        Assert.Equal(250, PlayerPrefs.GetInt("total_cash"));
        foreach (var flag in new[] { "Remove_ads", "isRespawnAllTime", "isRepositionAllTime", "isPurchasedAllLevels", "isPurchasedAllCars" })
            Assert.Equal("false", PlayerPrefs.GetString(flag));
        Assert.True(GameObject.Find("first"));
        Assert.False(GameObject.Find("second"));
        Assert.Equal("first", data_utility.instance.name);
    }
}
