using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static Block[] Blocks() {
        return GameObject.Find("BlockGroup").transform.GetComponentsInChildren<Block>(false);
    }

    static Transform PlayerAt() {
        return GameObject.Find("player").transform;
    }

    /// <summary>Starts a run and, on the fourth of its flat blocks, raises that block so that the next one is missed.</summary>
    Block MissAnEdge() {
        Start("isGuide=1", "star=5", "WaveCnt=10");
        Run("click play_btn");
        Block under = Blocks()[3];
        under.AddStar();
        Run("wait 1.1", "swipe 100", "wait 2.5");
        return under;
    }

    [Fact]
    public void RunLaysSixFlatBlocksLandsThePlayerAndRecyclesTheBlocksLeftBehind() {
        Start("isGuide=1");
        Run("click play_btn");
        Block[] blocks = Blocks();
        Assert.Equal(new float[] { -12, -6, 0, 6, 12, 18 }, blocks.Select(b => b.transform.position.x));
        Assert.All(blocks, b => Assert.Equal((0, 0), (b.left, b.right)));
        Run("wait 1.5");
        Assert.Equal((Player.PlayerPosX, -.85f), (PlayerAt().position.x, PlayerAt().position.y));
        Assert.InRange(blocks[5].transform.position.x, 0, 18 - 7 * 1.5f);
        Block[] now = Blocks();
        Assert.Equal(blocks.Skip(1), now.Take(5));
        Assert.Equal(blocks[5].transform.position.x + 6, now[5].transform.position.x, 3);
    }

    [Fact]
    public void NewBlocksMeetTheTrailAndTwoCrossBlocksCloseEachFifty() {
        Start("isGuide=1");
        Run("click play_btn", "click pause_btn");
        MethodInfo addBlock = typeof(GameView).GetMethod("AddBlock", BindingFlags.NonPublic | BindingFlags.Instance);
        Block trail = Blocks()[5];
        List<string> names = new List<string>();
        for (int i = 0; i < 45; i++) {
            Block b = (Block)addBlock.Invoke(GameView.instance, new object[] { BlockType.Up });
            Assert.Equal(trail.right, b.left);
            Assert.Equal(trail.transform.position.x + 6 * trail.width, b.transform.position.x);
            names.Add(b.name);
            trail = b;
        }
        Assert.Equal(new[] { "block", "block_cross", "block_cross", "block" }, names.Skip(41));
        Assert.Equal(1, typeof(GameView).GetField("level", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameView.instance));
    }

    [Fact]
    public void SwipesMoveTheBlockUnderThePlayerAndAMissedEdgeEndsTheRun() {
        Start("isGuide=1");
        Run("click play_btn");
        Block under = Blocks()[3];
        Run("wait 1.1", "swipe 40");
        Assert.Equal(0, under.left);
        Assert.Contains("play up", Run("swipe 100", "wait 0.1"));
        Assert.Equal((1, 1), (under.left, under.right));
        Assert.Equal(-.85f + 1.11f, PlayerAt().position.y, 3);
        Assert.Contains("play down", Run("swipe -100", "wait 0.1"));
        Assert.Equal(0, under.right);
        Run("swipe 400", "wait 0.1");
        Assert.Equal(2, under.right);
        Assert.Contains("GameView/wave_t: 1\n", Run("show"));
        Assert.Contains("2 / 0\n死亡", Run("wait 0.5"));
        Assert.Contains("buttons: pause_btn video_btn close_btn\n", Run("wait 1.5", "show"));
    }

    [Fact]
    public void ReachingABlocksStarTakesIt() {
        Block starred = MissAnEdge();
        Assert.False(starred.star.activeSelf);
        Assert.Contains("GameView/star_t: 1\n", Run("show"));
    }

    [Fact]
    public void TutorialFreezesAtEachGapUntilTheMatchingSwipe() {
        Start();
        Assert.Contains("guidePart/OneUp: +1\n", Run("click play_btn", "wait 3", "show"));
        Assert.Contains("guidePart/OneUp: +1\n", Run("swipe -100", "show"));
        Assert.Equal(0, Time.timeScale);
        Run("swipe 100");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("guidePart/OneDown: -1\n", Run("wait 2", "show"));
        Assert.Contains("guidePart/TwoUp: +2\n", Run("swipe -100", "wait 2", "show"));
        Assert.Contains("guidePart/OneUp: +1\n", Run("swipe 400", "wait 2", "show"));
        Run("swipe 100", "wait 1");
        Assert.Equal(1, Pref("isGuide"));
    }

    [Fact]
    public void PauseFreezesTheRunUntilContinueAndHomeGoesToTheMenu() {
        Start("isGuide=1");
        Assert.Contains("buttons: continue_btn home_btn\n", Run("click play_btn", "wait 1", "click pause_btn", "show"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("buttons: pause_btn\n", Run("click continue_btn", "show"));
        Assert.Equal(1, Time.timeScale);
        Run("click pause_btn", "click home_btn");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("MainView"));
        Assert.Null(GameObject.Find("GameView"));
    }

    [Fact]
    public void FirstGameOverOffersAReviveThatKeepsTheScoreAndTheNextEndsTheRun() {
        MissAnEdge();
        string shown = Run("click video_btn", "show");
        Assert.Contains("video shown", shown);
        Assert.Contains("GameView/wave_t: 1\n", shown);
        Run("wait 1");
        Assert.False(GameView.isGameover);
        Assert.Equal(-.85f, PlayerAt().position.y, 3);
        Assert.Contains("buttons: pause_btn home_btn\n", Run("swipe 100", "wait 3", "show"));
    }

    [Fact]
    public void WithNoVideoReadyTheGameViewIsEnteredAgainAndTheRunGoesOn() {
        MissAnEdge();
        SdkMgr.videoReady = false;
        Run("click video_btn", "wait 1");
        Assert.False(GameView.Completed || GameView.isGameover);
        Assert.Equal(-.85f, PlayerAt().position.y, 3);
        Assert.Contains("buttons: pause_btn\n", Run("show"));
    }

    [Fact]
    public void EndShowsTheScoreAndKeepsTheRunsStarsBestAndWaves() {
        MissAnEdge();
        Assert.Contains("Canvas/EndView/score_t: 1\n", Run("click close_btn", "show"));
        Assert.Equal((6, 1, 11), (Pref("star"), Pref("best"), Pref("WaveCnt")));
        string shown = Run("click home_btn", "show");
        Assert.Contains("Canvas/MainView/star_t: 6\n", shown);
        Assert.Contains("Canvas/MainView/waveVal fill=0.022\n", shown);
    }

    [Fact]
    public void RefocusAfterMoreThanThreeSecondsShowsAnAdAndStaysFrozen() {
        Start("isGuide=1");
        Run("click play_btn", "wait 1", "focus off");
        Assert.Equal(0, Time.timeScale);
        Run("focus on");
        Assert.Equal(1, Time.timeScale);
        Run("focus off");
        Thread.Sleep(3100);
        Assert.Contains("interstitial", Run("focus on"));
        Assert.Equal(0, Time.timeScale);
        Run("click pause_btn", "click continue_btn");
        Assert.Equal(1, Time.timeScale);
    }
}
