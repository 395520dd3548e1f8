/*
 * Tests for AllText's language tables and for LoadResources.init. Each test writes the saved
 * language pref, calls init, and checks AllText.language, and uses reflection to check every text
 * field.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class TextTests
{
    /// <summary>
    /// Reflection over the public static fields skips the int ones and fails on any other left
    /// null, naming the field in the message.
    /// </summary>
    static void AssertEveryTextSet()
    {
        foreach (FieldInfo f in typeof(AllText).GetFields(BindingFlags.Public | BindingFlags.Static)) {
            if (f.FieldType != typeof(int)) {
                Assert.True(f.GetValue(null) != null, f.Name + " is not set");
            }
        }
    }

    [Fact]
    public void SavedLanguagePicksTheTableAndSetsEveryText()
    {
        // -1 selects table 1 and 3 selects table 0; TREN80 and ads_complete change with each
        // switch, so each table sets these texts itself.
        PlayerPrefs.SetInt("language", -1);
        AllText.init();
        Assert.Equal(1, AllText.language);
        AssertEveryTextSet();
        string english = AllText.TREN80;

        PlayerPrefs.SetInt("language", 3);
        AllText.init();
        Assert.Equal(0, AllText.language);
        AssertEveryTextSet();
        Assert.NotEqual(english, AllText.TREN80);

        string vietnamese = AllText.ads_complete;
        PlayerPrefs.SetInt("language", -1);
        AllText.init();
        Assert.NotEqual(vietnamese, AllText.ads_complete);
    }

    [Fact]
    public void LoadResourcesSetsLanguageAndParentsOnEveryCallButLoadsOnce()
    {
        Game.Level();
        GameObject star = LoadResources.star, parent = LoadResources.explodeParent[3];
        // A new star prefab is registered, so a real reload must return a different object.
        Host.Prefab("prefabs/star");
        PlayerPrefs.SetInt("language", -1);

        // With isInit still true from the level, init keeps the loaded star but still sets the
        // language and creates new explode parents; clearing isInit makes the next init load
        // again.
        LoadResources.init();
        Assert.Equal(1, AllText.language);
        Assert.NotSame(parent, LoadResources.explodeParent[3]);
        Assert.Equal("explodeParent3", LoadResources.explodeParent[3].name);
        Assert.Equal("deadExplode13", LoadResources.deadExplodeParent[13].name);
        Assert.Same(star, LoadResources.star);

        LoadResources.isInit = false;
        LoadResources.init();
        Assert.NotSame(star, LoadResources.star);
        Assert.Equal(1, AllText.language);
        Assert.NotNull(LoadResources.spriteMission[10]);
        Assert.NotNull(LoadResources.spriteGun[4]);
    }
}
