/*
 * Each fact pins down one rule behind the features that JobTests checks: weapon types, speed by
 * level, the wave cycle, kept scores, slashes, battle music, arrow damage, the last head and a
 * restored purchase. The first calls WeaponControl directly; the rest launch and play through
 * GameTest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameController.State;

/// The rules and branches that the jobs rest on.
public class RuleTests : GameTest {
    [Fact]
    public void WeaponTypeRunsFromOneUpToTheLevelAndTenAtMost() {
        var control = new WeaponControl();
        foreach (int level in new[] { 1, 4, 10, 12 }) {
            // getTypeOfWeapon is random, so 400 draws per level are gathered and their distinct
            // values sorted; at level 12 the cap leaves 1 to 10.
            var types = Enumerable.Range(0, 400).Select(_ => control.getTypeOfWeapon(level)).Distinct().OrderBy(t => t);
            Assert.Equal(Enumerable.Range(1, Math.Min(level, 10)), types);
        }
    }

    [Fact]
    public void WeaponsFlyFasterFromOneLevelTierToTheNext() {
        StartPlaying(testMode: true);
        Do("wait 1");
        Assert.All(Tagged("opp"), w => Assert.Equal(12, w.GetComponent<MoveObject>().ramSpeed));
        // After one forced head cut and 5.5 seconds, level 2 weapons fly at 14 and possibly 15,
        // never anything else.
        Do("send UI ChallengeForHeadCut true;wait 5.5");
        var speeds = Tagged("opp").Select(w => w.GetComponent<MoveObject>().ramSpeed).Distinct();
        Assert.Contains(14f, speeds);
        Assert.Empty(speeds.Except(new[] { 14f, 15f }));
    }

    [Fact]
    public void TheWaveCycleRunsAllTwelveStepsThenStartsAgainAtTheSecond() {
        StartPlaying(testMode: true);
        // At 33.1 seconds exactly one weapon is beyond z 36 and one arrow is below z 5. Three
        // seconds on, two weapons are beyond z 36.
        Do("wait 33.1");
        Assert.Single(Tagged("opp"), w => w.transform.position.z > 36);
        Assert.Single(Tagged("arrow"), a => a.transform.position.z < 5);
        Do("wait 3");
        Assert.Equal(2, Tagged("opp").Count(w => w.transform.position.z > 36));
    }

    [Fact]
    public void TheHighScoreAndTheHeadsDefeatedOnlyEverRise() {
        Do("network on");
        StartPlaying(testMode: true);
        Do("send UI setScore;send UI setScore;send UI ChallengeForHeadCut true;wait 2;send UI ChallengeForHeadCut false;wait 3.1");
        Assert.Equal(("2", "New High Score", 2, 1), (ui.labelHighScore.text, ui.LabelNewHighScore.text, PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("head")));
        // A replay scoring 1 with no head leaves the high score at 2 and shows High Score. The
        // saved score and head are unchanged.
        Do("click replay_btn;send UI setScore;send UI ChallengeForHeadCut false;wait 3.1");
        Assert.Equal(("1", "2", "High Score"), (ui.labelScore.text, ui.labelHighScore.text, ui.LabelNewHighScore.text));
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("head")));
    }

    [Fact]
    public void SixCutsInOneStrokeCountAsSlashes() {
        StartPlaying(testMode: true);
        // One fast stroke across y 600 cuts all six bombs, giving six points, a +6 slash message
        // and a saved combo of 6.
        Do("send GameManager SplitterBomn 6;swipe 330 600 700 600 0.1");
        Assert.Equal(("6", "+6 slash"), (ui._score.text, ui.feedbackMsg.text));
        Assert.Equal("6", PlayerPrefs.GetString("combo"));
    }

    [Fact]
    public void MusicIsOnUntilTurnedOffAndTheBattleTrackChangesAtLevelsThreeSixAndNine() {
        Relaunch();
        var battle = Scene.audio.sourceObj[1].GetComponent<AudioSource>();
        StartPlaying(testMode: true);
        Assert.True(battle.isPlaying);
        var tracks = new List<string>();
        for (int level = 2; level <= 9; level++) {
            Do("send UI ChallengeForHeadCut true;wait 2");
            // The clip name's last character is the track number: 1 at level 2, 2 from level 3, 3
            // from level 6 and 4 at level 9.
            tracks.Add(battle.clip.name[^1..]);
        }
        Assert.Equal(new[] { "1", "2", "2", "2", "3", "3", "3", "4" }, tracks);
        // With music off, the battle track still switches at level 3 but never plays.
        Do("click ingame_pausebtn;click Home;click settings_btn;click Music;click settingsOkButton;click play_btn");
        Assert.False(battle.isPlaying);
        Do("send UI ChallengeForHeadCut true;wait 2;send UI ChallengeForHeadCut true;wait 2");
        Assert.Equal("battle music 2", battle.clip.name);
        Assert.False(battle.isPlaying);
    }

    [Fact]
    public void EveryRamArrowThatIsCutCostsHealthOnce() {
        StartPlaying();
        Do("wait 1.5");
        // After the weapon, the single ram arrow is cut; the next arrow cut takes the health bar
        // from 340 to 320.
        Cut(Tagged("opp").Single());
        Do("wait 1.7");
        Cut(Tagged("arrow").Single());
        Do("wait 0.7");
        Assert.Equal(340, Angle(ui.ramHealthProgressBar));
        Cut(Tagged("opp"));
        Do("wait 1.8");
        Cut(Tagged("arrow").Single());
        Do("wait 0.7");
        Assert.Equal(320, Angle(ui.ramHealthProgressBar));
    }

    [Fact]
    public void TheLastHeadGettingThroughEndsTheGame() {
        StartPlaying(testMode: true);
        // The destroyed head is left uncut for five seconds, which ends the game and clears
        // isThisFinish.
        Do("send GameManager LastHeadOfRavan;wait 5");
        Assert.Equal(State.OVER, game.GameState);
        Assert.False(game.isThisFinish);
    }

    [Fact]
    public void ARestoredRemoveAdsPurchaseAlsoStopsTheAds() {
        ToMenu();
        var purchases = new List<GooglePurchase> { new GooglePurchase { productId = "as_remove_ads" } };
        // The inventory callback reports remove ads as owned and shows its price. A trip through
        // stats then logs no interstitial, and the remove-ads button is hidden.
        GoogleIABManager.queryInventorySucceeded(purchases, new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = "as_remove_ads", price = "1.00" } });
        Assert.Equal("1.00", ui.removeAddPrice.text);
        int ads = Log.Split("interstitial shown").Length;
        Do("click stats_btn;click Stats_Ok_Button");
        Assert.False(On(ui.removeAdd));
        Assert.Equal(ads, Log.Split("interstitial shown").Length);
    }
}
