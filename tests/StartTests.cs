/*
 * Starts the game under chosen system languages and screen sizes, then checks the main frame's
 * language-specific art, its buttons, the canvas scale, ad setup and the level config file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartOpensTheMainFrameInTheSystemLanguageWithAdsReady()
    {
        Play.Start(SystemLanguage.Japanese, width: 1125, height: 2436);
        // 1125 is 1.5 times the default width of 750 that Play.Start otherwise passes.
        Assert.Equal(1.5f, FrameManager.canvasScale);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        var screen = Play.Show();
        Assert.Contains("title [jp_1]", screen);
        Assert.Contains("startBtn [jp_2]", screen);
        Assert.Contains("audioBtn", screen);
        Assert.Contains("dianZanBtn", screen);
        Assert.True(File.Exists(UtilPath.levelConfigPath));
    }

    [Theory]
    [InlineData(SystemLanguage.ChineseSimplified, "ch_1")]
    [InlineData(SystemLanguage.Korean, "ko_1")]
    [InlineData(SystemLanguage.French, "en_1")]
    public void TitleArtFollowsTheSystemLanguage(SystemLanguage language, string art)
    {
        Play.Start(language);
        Assert.Contains("title [" + art + "]", Play.Show());
    }
}
