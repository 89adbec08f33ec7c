/*
 * Starts from the splash with star=250 and tili=3. Checks that the splash Image is gone and that
 * the main menu shows those values, a 00:05:00 timer, and its six buttons in order.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashLoadsTheGameSceneWhoseContextOpensTheMainMenuWithTheSavedValues() {
        Start("star=250", "tili=3");

        Assert.Null(GameObject.Find("Image"));
        string shown = Run("show");
        Assert.Contains("Canvas/MainView/star_t: 250\n", shown);
        Assert.Contains("Canvas/MainView/tili_t: 3\n", shown);
        Assert.Contains("Canvas/MainView/tili: 00:05:00\n", shown);
        Assert.Contains("buttons: play_btn skin_btn rank_btn setting_btn waveCnt_btn daily_btn\n", shown);
    }
}
