/*
 * Drives the game through Program.Command as typed lines, then checks the engine's object list and
 * the statics coinCount, powerup, menu and player. Each test loads a fresh scene, but Time.time
 * and those statics carry over between tests. The tests therefore rely on play resetting coins and
 * powerup, and they measure time as spans.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static CollactableControl;
using static Program;
using static SuperSaiyan;

// The tests share the game's static state, so they run one by one.
public class GameTests
{
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static bool Shown(string name) => Find(name).activeInHierarchy;
    static Vector3 Runner() => player.transform.position;
    static float[] Clones() => Engine.objects.Where(o => o.name == "Section(Clone)").Select(o => o.transform.position.z).ToArray();

    static void NewRun()
    {
        Start();
        Command("play");
    }

    [Fact]
    public void PlayLoadsTheRunAndClearsPowerupAndCoins()
    {
        Start();
        powerup = true;
        coinCount = 7;
        Command("play");
        Assert.NotNull(player);
        Assert.False(powerup);
        Assert.Equal(0, coinCount);
    }

    [Fact]
    public void QuitQuitsTheGame()
    {
        Start();
        Command("quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void RunnerMovesForwardAndSteersBetweenTheLaneEdges()
    {
        NewRun();
        // After 1 s the runner is at z 6, about 6 per second. Then 0.5 s of a moves x from -9.8 to
        // -11.8, 4 per second. The later ranges show steering stops near x -12.65 on the left and
        // -6.95 on the right.
        Command("1");
        Assert.Equal(6, Runner().z, 2);
        Command("0.5 a");
        Assert.Equal(-11.8, Runner().x, 2);
        Command("1 leftarrow");
        Assert.InRange(Runner().x, -12.7, -12.6);
        Command("0.5 rightarrow");
        Assert.InRange(Runner().x, -10.7, -10.6);
        Command("2 d");
        Assert.InRange(Runner().x, -7, -6.9);
    }

    [Fact]
    public void TrackAddsASectionFiftyFurtherAboutEveryEightSeconds()
    {
        NewRun();
        Command("8.3");
        // The first clone appears at z 50 within 8.3 s, and the second, at z 100, within the next
        // 0.1 s.
        Assert.Equal(new[] { 50f }, Clones());
        Command("0.1");
        Assert.Equal(new[] { 50f, 100f }, Clones());
    }

    [Fact]
    public void CloneGoesFiftySecondsAfterItIsMadeAndTemplatesStay()
    {
        NewRun();
        Command("0.02");
        GameObject first = Find("Section(Clone)");
        Command("49.9");
        // The clone made in the first frame is still there after 49.92 s and gone by 50.12 s,
        // while the three templates remain.
        Assert.Contains(first, Engine.objects);
        Command("0.2");
        Assert.DoesNotContain(first, Engine.objects);
        Assert.Equal(3, Engine.objects.Count(o => o.name == "Section"));
    }

    [Fact]
    public void CoinMetIsCountedAndHidden()
    {
        NewRun();
        Command("9.5");
        Assert.Equal(1, coinCount);
        // The one hidden coin is at world z 55: the clone at z 50 plus the coin's local z 5.
        Assert.Equal(55, Engine.objects.Single(o => o.name == "Coin" && !o.activeInHierarchy).transform.position.z);
    }

    [Fact]
    public void LabelsShowTheCoinCount()
    {
        NewRun();
        coinCount = 7;
        Command("0.02");
        Assert.Equal("7", Find("Coins").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("7", Find("EndCoins").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void BlockEndsTheRunUnlessPowerupIsOn()
    {
        NewRun();
        powerup = true;
        // With powerup on, the runner passes z 71, beyond the block at z 70 (clone at 50 plus
        // local 20). Without it, the runner stops and the level scripts switch over.
        Command("12 a");
        Assert.True(Runner().z > 71);
        NewRun();
        Command("12 a");
        float z = Runner().z;
        Command("1");
        Assert.Equal(z, Runner().z);
        Assert.False(Find("Level").GetComponent<LevelGenerator>().enabled);
        Assert.True(Find("Level").GetComponent<EndRunSequence>().enabled);
        Assert.True(Find("Camera").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void EndScreenFadeAndMenuFollowTheCrash()
    {
        NewRun();
        Command("11 a");
        // Steps frame by frame until the crash disables movement, so the spans below count from
        // the crash. Coins hides between 0.9 and 1.1 s, EndFade appears between 3.9 and 4.1 s, and
        // the menu returns between 6.9 and 7.1 s.
        for (int i = 0; i < 99 && player.GetComponent<objMovement>().enabled; i++) {
            Command("0.02");
        }
        Command("0.9");
        Assert.True(Shown("Coins"));
        Command("0.2");
        Assert.False(Shown("Coins"));
        Assert.True(Shown("EndCoins"));
        Command("2.8");
        Assert.False(Shown("EndFade"));
        Command("0.2");
        Assert.True(Shown("EndFade"));
        Command("2.8");
        Assert.Null(menu);
        Command("0.2");
        Assert.NotNull(menu);
    }

    [Fact]
    public void PowerupCostsFiftyCoinsOnceAndLastsTenSeconds()
    {
        NewRun();
        coinCount = 49;
        Command("0.1 p");
        // Forty-nine coins cannot buy the powerup, but fifty can, and they are spent. A second
        // press while it is on costs nothing, and the powerup ends about 9.9 to 10.1 s after it
        // starts.
        Assert.False(powerup);
        coinCount = 50;
        Command("0.1 p");
        Assert.True(powerup);
        Assert.Equal(0, coinCount);
        coinCount = 50;
        Command("0.1 p");
        Assert.Equal(50, coinCount);
        Command("9.7");
        Assert.True(powerup);
        Command("0.2");
        Assert.False(powerup);
    }

    [Fact]
    public void CountdownShowsTenToZeroWhilePowerupIsOn()
    {
        NewRun();
        coinCount = 50;
        Command("0.5 p");
        Assert.True(Shown("FadeIn"));
        for (int i = 10; i >= 0; i--) {
            // Exactly one countdown object shows at a time, from 10 to 0, one second apart.
            Assert.Equal("Countdown" + i, Engine.objects.Single(o => o.name.StartsWith("Countdown") && o.activeInHierarchy).name);
            Command("1");
        }
        Assert.False(Shown("FadeIn"));
        Assert.True(Shown("FadeOut"));
    }
}
