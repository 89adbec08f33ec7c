/*
 * Drives the skin screen through scripted clicks and checks what it shows, how it colours labels
 * and buttons, and what it saves to preferences. Each test starts from preset key=value entries,
 * runs commands through Run, and reads results from the "show" text dump, from Pref or
 * PlayerPrefs, or from scene objects.
 */
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinTests : GameTest
{
    [Fact]
    public void SkinScreenShowsThresholdsAndTintsTheUnmetOnes() {
        // With 160 stars and best 60, card 1 meets both thresholds, so its unlock button stays
        // white. Card 2 meets only the star threshold, so only its best label and its unlock
        // button take the tint.
        Start("star=160", "best=60");
        string shown = Run("click skin_btn", "show");
        Assert.Contains("Canvas/SkinView/star_t: 160\nCanvas/SkinView/wave_t: 60\n", shown);
        Assert.Contains("5/tip/star_t: 600\nCanvas/SkinView/character_scroll/5/tip/best_t: 200\n", shown);
        // avatar#0 has no unlock_btn in this list, unlike cards 1 and 2.
        Assert.Contains("buttons: avatar#0 avatar#1 unlock_btn#1 avatar#2 unlock_btn#2", shown);
        Transform scroll = GameObject.Find("character_scroll").transform;
        // This tint marks a threshold the player has not met.
        Color tint = new Color(0.94f, 0.5f, 0.5f, 1);
        Assert.Equal(Color.white, scroll.Find("1/tip/unlock_btn#1").GetComponent<Image>().color);
        Assert.Equal(tint, scroll.Find("2/tip/unlock_btn#2").GetComponent<Image>().color);
        Assert.Equal(Color.white, scroll.Find("2/tip/star_t").GetComponent<Text>().color);
        Assert.Equal(tint, scroll.Find("2/tip/best_t").GetComponent<Text>().color);
    }

    [Fact]
    public void UnlockSpendsStarsOnlyWhenBothThresholdsAreMet() {
        Start("star=300", "best=120");
        // With 300 stars and best 120, these clicks leave the stars at 300, so both unlocks are
        // refused.
        Run("click skin_btn", "click unlock_btn#3", "click unlock_btn#4");
        Assert.Equal(300, Pref("star"));
        // Unlocking card 2 lowers the stars from 300 to 150, adds 2 to the saved role list as
        // "0#2", and removes its button from the dump.
        string shown = Run("click unlock_btn#2", "show");
        Assert.Equal(150, Pref("star"));
        Assert.Equal("0#2", PlayerPrefs.GetString("role", ""));
        Assert.Contains("Canvas/SkinView/star_t: 150\n", shown);
        Assert.DoesNotContain("unlock_btn#2", shown);
    }

    [Fact]
    public void UseSavesAnUnlockedCharacterForTheMenuAndTheRun() {
        Start("role=0#2", "isGuide=1");
        // Clicking avatar#3, which is not in "0#2", leaves SkinView open and CurRole at -1.
        Run("click skin_btn", "click avatar#3");
        Assert.NotNull(GameObject.Find("SkinView"));
        Assert.Equal(-1, Pref("CurRole"));
        Run("click avatar#2");
        Assert.Equal(2, Pref("CurRole"));
        // The chosen sprite is named after the index, both in the menu and on the in-game player.
        Assert.Equal("2", Find<MainView>("MainView").avatar.sprite.name);
        Run("click play_btn");
        Assert.Equal("2", Find<SpriteRenderer>("player").sprite.name);
    }

    [Fact]
    public void RandomPicksAnUnlockedCharacter() {
        Start("role=3");
        // Only 3 is unlocked, so the random pick must be 3, and the menu opens again.
        Run("click skin_btn", "click random_btn");
        Assert.Equal(3, Pref("CurRole"));
        Assert.NotNull(GameObject.Find("MainView"));
    }

    [Fact]
    public void CloseGoesBackToTheMenu() {
        Start();
        Run("click skin_btn", "click close_btn");
        Assert.NotNull(GameObject.Find("MainView"));
        Assert.Null(GameObject.Find("SkinView"));
    }

    [Fact]
    public void PaymentAddsStars() {
        Start("star=10");
        Run("click skin_btn");
        // A payment while the screen is open raises the stars from 10 to 60 and updates the label.
        SdkMgr.instance.onSdkPay_action(50);
        Assert.Equal(60, Pref("star"));
        Assert.Contains("Canvas/SkinView/star_t: 60\n", Run("show"));
    }

    [Fact]
    public void ARemovedSkinScreenTakesNoMoreRefreshes() {
        Start("star=160", "best=60");
        Run("click skin_btn");
        SdkMgr.instance.onSdkPay_action(10);
        Transform scroll = GameObject.Find("character_scroll").transform;
        // After the view is destroyed, the marker text "x" and the raised best value must survive
        // both refresh signals, so the removed screen no longer updates.
        Object.Destroy(GameObject.Find("SkinView"));
        scroll.Find("0/tip/star_t").GetComponent<Text>().text = "x";
        PlayerPrefs.SetInt("best", 1000);
        InjectionBinder binder = MVCSContext.firstContext.injectionBinder;
        binder.GetInstance<SRefreshRoleList>().Dispatch();
        binder.GetInstance<SRefreshRole>().Dispatch(new int[] { 0 });
        Assert.Equal("x", scroll.Find("0/tip/star_t").GetComponent<Text>().text);
        Assert.Equal(new Color(0.94f, 0.5f, 0.5f, 1), scroll.Find("2/tip/best_t").GetComponent<Text>().color);
    }
}
