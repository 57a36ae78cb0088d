/*
 * Each fact starts from a freshly launched game, set up by GameTest's constructor, and plays one
 * feature through the commands a player would give. It then checks game state, UI objects, tagged
 * scene objects, saved PlayerPrefs and the captured log. Many assertions depend on the exact
 * totals of the waits, so changing a wait or a game timing moves where a check lands. Relaunch
 * keeps the same prefs file, which is how these tests check that things persist across runs. "send
 * UI ChallengeForHeadCut true" or "false" finishes a level or loses the game without playing it
 * out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameController.State;

/// One test for each job of the design, from the player's side.
public class JobTests : GameTest {
    [Fact]
    public void LaunchShowsTheSplashWithMenuMusicAndATapFadesItIntoTheMenu() {
        // sourceObj[0] is the track that this test and the settings tests treat as menu music.
        Assert.Equal(State.SPLASH, game.GameState);
        Assert.True(On(ui.splashLogo));
        Assert.True(Scene.audio.sourceObj[0].GetComponent<AudioSource>().isPlaying);
        // The splash still holds 0.5 seconds after the tap and has given way to the menu by 1.1
        // seconds, so the fade must end between those two times.
        Do("tap 640 360;wait 0.5");
        Assert.Equal(State.SPLASH, game.GameState);
        Do("wait 0.6");
        Assert.Equal(State.None, game.GameState);
        Assert.True(On(ui.play_btn) && !On(ui.splashLogo));
        Assert.Contains("AdMob: interstitial shown", Log);
    }

    [Fact]
    public void StoryPagesTurnOnlyOnceTypedThenTheMenuAndSkipEndsIt() {
        ToMenu();
        Do("click settings_btn;click storyButton");
        var label = game.storyObject.GetComponent<UILabel>();
        foreach (var page in GameStory.story) {
            // A tap one second into a page must neither finish it nor turn it, so the label is
            // still a strict prefix of the page. Seven more seconds let the typing complete, and
            // only then does a tap move on.
            Do("wait 1;tap 1 1");
            Assert.NotEqual(page, label.text);
            Assert.StartsWith(label.text, page);
            Do("wait 7");
            Assert.Equal(page, label.text);
            Do("tap 1 1");
        }
        Assert.Equal(State.None, game.GameState);
        // Skip, pressed one second into a fresh run, clears the label to empty rather than leaving
        // a partial page, and hides itself.
        Do("click settings_btn;click storyButton;wait 1;click skipButton");
        Assert.Equal(State.None, game.GameState);
        Assert.Equal("", label.text);
        Assert.True(On(ui.play_btn) && !On(ui.skipButton));
    }

    [Fact]
    public void TheFirstGameShowsThreeTipsThatTapsGoThroughAndLaterRunsDoNot() {
        ToMenu();
        Do("click play_btn");
        // Tip textures are named Tip1 to Tip3 in order, and each single tap moves on by one tip.
        for (int tip = 1; tip <= 3; tip++) {
            Assert.Equal(State.TIPS, game.GameState);
            Assert.Equal("Tip" + tip, game.backObj.renderer.material.mainTexture.name);
            Do("tap 1 1");
        }
        Assert.Equal(State.PLAY, game.GameState);
        // Relaunch reuses the prefs file, so the tips not showing again means the game keeps in
        // that file that they were seen.
        Relaunch();
        ToMenu();
        Do("click play_btn");
        Assert.Equal(State.PLAY, game.GameState);
    }

    [Fact]
    public void PlayStartsAtLevelOneWithTheHudAndWavesOfWeaponsAndRamArrows() {
        StartPlaying();
        Assert.Equal((State.PLAY, 1, "0", "X 1"), (game.GameState, ui._gameLevel, ui._score.text, ui.multiplier.text));
        Assert.True(On(ui.health) && On(ui.ingame_pausebtn) && !On(ui.play_btn));
        // Four seconds into level 1, both weapons (tag opp) and ram arrows (tag arrow) must be on
        // the field.
        Do("wait 4");
        Assert.NotEmpty(Tagged("opp"));
        Assert.NotEmpty(Tagged("arrow"));
    }

    [Fact]
    public void SwipesCutWeaponsForScoreWithEffectsAndFourInAStrokeMakeACombo() {
        StartPlaying(testMode: true);
        Do("wait 1.5");
        var weapon = Tagged("opp").First();
        Cut(weapon);
        // Unity's object bool turns false once the object is destroyed, so this checks that the
        // cut removed the weapon.
        Assert.False(weapon);
        Assert.Equal("1", ui._score.text);
        // Single fails if the cut left no effect clone or several; the one kept here is checked
        // later to see the next cut replace it.
        var effect = Engine.objects.Single(g => g.name == "ArrowEffect(Clone)");
        // The eighth wave sends four weapons abreast.
        Do("wait 19.6");
        // A row shares one depth, so grouping by z finds the four abreast; Single demands exactly
        // one group of four.
        var row = Tagged("opp").GroupBy(w => w.transform.position.z).Single(g => g.Count() == 4).ToArray();
        Cut(row);
        // Each cut scores one: 1 + 4 = 5. Four in a stroke gives no feedback message, whereas six
        // give a slash message in RuleTests.
        Assert.Equal("5", ui._score.text);
        Assert.Equal("", ui.feedbackMsg.text);
        Assert.False(effect);
        Assert.Single(Engine.objects, g => g.name == "ArrowEffect(Clone)");
        var combo = Engine.objects.Single(g => g.name == "Combo(Clone)");
        Assert.Equal("4", combo.GetComponent<UILabel>().text);
        // After 1.1 seconds the combo bonus lands: 5 + 4 = 9. The combo length is saved as a
        // string, not an int.
        Do("wait 1.1");
        Assert.Equal("9", ui._score.text);
        Assert.Equal("4", PlayerPrefs.GetString("combo"));
    }

    [Fact]
    public void WeaponsThatGetThroughHurtTheHeroUntilGameOverAndTheFinalScreenKeepsTheScore() {
        StartPlaying();
        Do("wait 1.5");
        // Only the first weapon is cut; the rest of the waves are left to reach the hero.
        Cut(Tagged("opp").First());
        Do("wait 5.2");
        Assert.Equal(320, Angle(ui.ramHealthProgressBar));
        Assert.True(On(ui.newDamagePlane));
        Assert.Contains(Engine.objects, g => g.name == "Boom(Clone)");
        // With nothing else cut, 9.5 more seconds run the health out; at game over the health HUD
        // hides and all weapons are cleared.
        Do("wait 9.5");
        Assert.Equal(State.OVER, game.GameState);
        Assert.True(On(game.gameover) && !On(ui.health));
        Assert.Empty(Tagged("opp"));
        // The final screen appears three seconds after game over. One cut on an empty prefs file
        // makes score and high score 1, a new high score, no heads and one game counted in times.
        Do("wait 3");
        Assert.True(On(ui.GameOverScreen));
        var screen = new[] { ui.labelScore, ui.labelHighScore, ui.LabelNewHighScore, ui.LabelHeadDefeated }.Select(l => l.text);
        Assert.Equal(new[] { "1", "1", "New High Score", "0" }, screen);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("times")));
    }

    [Fact]
    public void RamArrowsWearTheKingDownAndCuttingHisLastHeadBringsLevelTwo() {
        StartPlaying(testMode: true);
        Do("wait 6");
        // Six seconds of ram arrows have already moved the king's bar to 185.
        Assert.Equal(185, Angle(ui.ravanHeadProgressBar));
        // Each pass lowers the king's health by 5 and waits half a second, stopping once the
        // destroyed head appears; the cap of 30 passes bounds the waiting to 15 seconds.
        for (int i = 0; i < 30 && !GameObject.Find("RavanHead_Destroyed"); i++) Do("send UI DoHealthDown 5;wait 0.5");
        Assert.True(game.isThisFinish);
        // The level ends only when the destroyed head is itself cut, which holds the game in WAIT
        // for the two seconds before level 2.
        Cut(GameObject.Find("RavanHead_Destroyed"));
        Assert.Equal(State.WAIT, game.GameState);
        Do("wait 2");
        Assert.Equal((State.PLAY, 2, "X 2", "Patience Proven"), (game.GameState, ui._gameLevel, ui.multiplier.text, ui.headlostText.text));
        Assert.False(game.isThisFinish || On(ui.allHeads[0]));
        // Assert.Contains stops at the first element whose predicate holds. This polls every half
        // second, up to eight times (four seconds), for a weapon named RavanArrow_2.
        Assert.Contains(Enumerable.Range(0, 8), _ => { Do("wait 0.5"); return Tagged("opp").Any(w => w.name == "RavanArrow_2"); });
        Assert.True(ui.isNewLevel);
    }

    [Fact]
    public void CuttingTheTenthHeadWinsWithAngerDefeatedFireworksAndTenHeads() {
        Do("network on");
        // The purchase callback is called directly, with the network on, before the game starts.
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "full_version" });
        StartPlaying(testMode: true);
        var feedback = new List<string>();
        // Nine forced head cuts take the game from level 1 to level 10, and each cut's message is
        // collected in order.
        for (int level = 1; level < 10; level++) {
            Do("send UI ChallengeForHeadCut true;wait 2");
            feedback.Add(ui.headlostText.text);
        }
        Assert.Equal(new[] { "Patience Proven", "Forgiveness delivered", "Self-control achieved", "Honesty delivered", "Sanctity imbibed",
            "Senses under control now", "Ignorance overthrown", "One with knowledge now", "Truth realized" }, feedback);
        // LastHeadOfRavan brings up the tenth, destroyed head. Cutting it gives the final message,
        // and 2.5 seconds later the game is won.
        Do("send GameManager LastHeadOfRavan");
        Cut(GameObject.Find("RavanHead_Destroyed"));
        Assert.Equal("Anger defeated", ui.headlostText.text);
        Do("wait 2.5");
        Assert.Equal(State.GAMEWON, game.GameState);
        Assert.True(On(ui.gamewonObject));
        Assert.All(ui.firework, f => Assert.True(f.isPlaying));
        Assert.Contains("achievement ACHIEVEMENT_ID_GAME_WON", Log);
        Do("wait 4");
        Assert.True(On(ui.GameOverScreen));
        Assert.Equal(("10", 10), (ui.LabelHeadDefeated.text, PlayerPrefs.GetInt("head")));
    }

    [Fact]
    public void PauseHoldsTheGameFromTheButtonTheAppOrTheKingsHeadUntilResumed() {
        StartPlaying();
        Do("wait 1;click ingame_pausebtn");
        Assert.Equal(State.PAUSE, game.GameState);
        Assert.True(On(ui.pause_menu));
        // A weapon's z is read during the pause. It must stay the same over two seconds and must
        // have decreased once play resumes.
        var weapon = Tagged("opp").First();
        float z = weapon.transform.position.z;
        Do("wait 2");
        Assert.Equal(z, weapon.transform.position.z);
        Do("click Ingame_playbtn");
        Assert.Equal(State.PLAY, game.GameState);
        Assert.True(weapon.transform.position.z < z && !On(ui.pause_menu));
        // "pause on" alone, with no click, is enough to enter PAUSE.
        Do("pause on");
        Assert.Equal(State.PAUSE, game.GameState);
        // Clicking the king's head button during play also pauses, and it opens the expandable
        // panel.
        Do("pause off;click Ingame_playbtn;click ravanHeadbtn");
        Assert.Equal(State.PAUSE, game.GameState);
        Assert.True(On(ui.expandableObject));
    }

    [Fact]
    public void ReplayAndHomeWorkFromTheFinalScreenAndThePauseMenu() {
        StartPlaying();
        // One point, a forced loss and 3.1 seconds reach the final screen. Replay from there
        // resets level and score, while times counts the second game.
        Do("wait 2;send UI setScore;send UI ChallengeForHeadCut false;wait 3.1;click replay_btn");
        Assert.Equal((State.PLAY, 1, "0", 2), (game.GameState, ui._gameLevel, ui._score.text, PlayerPrefs.GetInt("times")));
        Assert.False(On(ui.GameOverScreen));
        Do("wait 4;send UI setScore;click ingame_pausebtn");
        // The weapons present at the pause are kept so the test can see the pause menu's Replay
        // destroy them all.
        var weapons = Tagged("opp");
        Do("click Replay");
        Assert.Equal((State.PLAY, "0"), (game.GameState, ui._score.text));
        Assert.All(weapons, w => Assert.False(w));
        Do("wait 4;click ingame_pausebtn;click Home");
        Assert.Equal(State.None, game.GameState);
        Assert.True(On(ui.play_btn) && !On(ui.pause_menu));
        Assert.Empty(Tagged("opp"));
        // home_btn leaves from the final screen and Home from the pause menu; both end in state
        // None with the menu shown.
        Do("click play_btn;send UI ChallengeForHeadCut false;wait 3.1;click home_btn");
        Assert.Equal(State.None, game.GameState);
        Assert.True(On(ui.play_btn) && !On(ui.GameOverScreen));
    }

    [Fact]
    public void CheckpointsStartAgainFromHeadOneFourOrSevenWithTheSavedScore() {
        StartPlaying(testMode: true);
        // Six forced head cuts, each with a point, reach level 7 before a loss; the next play then
        // opens the checkpoint panel instead of starting.
        for (int level = 1; level < 7; level++) Do("send UI setScore;send UI ChallengeForHeadCut true;wait 2");
        Do("send UI ChallengeForHeadCut false;wait 3.1;click home_btn;click play_btn");
        Assert.True(On(ui.checkPointRestore) && !On(ui.play_btn));
        Do("click headButton1");
        Assert.Equal((State.PLAY, 4, "6"), (game.GameState, ui._gameLevel, ui._score.text));
        // At level 4, head 2 is hidden and head 3 is shown.
        Assert.False(On(ui.allHeads[2]) || !On(ui.allHeads[3]));
        Do("click ingame_pausebtn;click Home;click play_btn;click headButton2");
        // headButton2 resumes at level 7 with 21, and headButton0 restarts level 1 at zero.
        Assert.Equal((7, "21"), (ui._gameLevel, ui._score.text));
        Do("click ingame_pausebtn;click Home;click play_btn;click headButton0");
        Assert.Equal((1, "0"), (ui._gameLevel, ui._score.text));
    }

    [Fact]
    public void SettingsTurnMusicAndEffectsOffForGoodAndOpenCreditsTutorialAndLearn() {
        ToMenu();
        Do("click settings_btn");
        var music = Scene.audio.sourceObj[0].GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // Music stops the menu track, and SFX sets the shared NGUI sound volume to 0.
        Do("click Music;click SFX");
        Assert.False(music.isPlaying);
        Assert.Equal(0, NGUITools.soundVolume);
        Do("click credits");
        Assert.Equal(State.CREDITS, game.GameState);
        Assert.True(On(ui.creditsObject) && !On(ui.settingsScreenContents));
        // The tutorial's next button slides tutorialObj one page left, to x -1024, within 0.6
        // seconds and reveals the previous button.
        Do("click creditsBackButton;click settings_btn;click tutorialButton;click nextButton;wait 0.6");
        Assert.True(On(ui.tutorialObj) && On(ui.prevButton));
        Assert.Equal(-1024, ui.tutorialObj.transform.localPosition.x);
        Do("click backButtonTutorial;click settings_btn;click learnButton");
        Assert.Equal(State.LEARN, game.GameState);
        Assert.True(On(ui.gameLearningObject));
        Do("click learningCloseButton");
        Assert.Equal(State.None, game.GameState);
        // After a relaunch on the same prefs, both settings are still off: the menu track is
        // silent, the music check is transparent and the volume is 0.
        Relaunch();
        ToMenu();
        Assert.False(Scene.audio.sourceObj[0].GetComponent<AudioSource>().isPlaying);
        Do("click settings_btn");
        Assert.Equal(0, Scene.audio.Music.checkSprite.color.a);
        Assert.Equal(0, NGUITools.soundVolume);
    }

    [Fact]
    public void StatsShowTheSavedBests() {
        Do("network on");
        StartPlaying(testMode: true);
        // One point, one head cut and a loss produce the stats below; no combo was made, so best
        // combo is empty.
        Do("send UI setScore;send UI ChallengeForHeadCut true;wait 2;send UI ChallengeForHeadCut false;wait 3.1;click home_btn;click stats_btn");
        Assert.Equal(State.STATS, game.GameState);
        Assert.True(On(ui.statsScreen));
        var stats = new[] { ui.bestScore, ui.bestComboMoves, ui.maximumHeadDefeated, ui.totalGamesPlayed }.Select(l => l.text);
        Assert.Equal(new[] { "1", "", "1", "1" }, stats);
        Do("click Stats_Ok_Button");
        Assert.Equal(State.None, game.GameState);
    }

    [Fact]
    public void RemovingAdsNeedsTheNetworkAndAPurchaseThatHidesTheButtonAndStopsTheAds() {
        ToMenu();
        Do("click removeAdd");
        Assert.True(On(ui.removeAdsObject) && !On(ui.play_btn));
        // Without the network, purchasing swaps the dialog for the no-internet notice.
        Do("click purchaseBtn");
        Assert.True(On(ui.noInternet) && !On(ui.removeAdsObject));
        // With the network on, neither purchase nor restore writes addRemove; the ads go only
        // after the purchase callback below.
        Do("click noInternetCross;network on;click purchaseBtn;click restoreBtn");
        Assert.Equal("", PlayerPrefs.GetString("addRemove"));
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "as_remove_ads" });
        Do("click crossBtn");
        Assert.True(On(ui.play_btn) && !On(ui.removeAdd));
        // Split yields one more piece than there are occurrences, so equal piece counts before and
        // after a game and a trip Home mean no interstitial was logged in between.
        int ads = Log.Split("interstitial shown").Length;
        Do(play + ";click ingame_pausebtn;click Home");
        Assert.Equal(ads, Log.Split("interstitial shown").Length);
    }

    [Fact]
    public void AchievementsAndLeaderboardSignInThenShowAndAGameReportsItsScore() {
        Do("network on");
        ToMenu();
        // The first click only signs in; the second one shows the achievements.
        Do("click achievment");
        Assert.Contains("sign-in succeeded", Log);
        Assert.Contains("Login success", Log);
        Do("click achievment;click leaderboard");
        Assert.Contains("achievements shown", Log);
        Assert.Contains("leaderboard shown", Log);
        // A lost game at zero logs its score report and an achievement at 100 under the ids
        // checked below.
        Do("click play_btn;send UI ChallengeForHeadCut false;wait 3.1");
        Assert.Contains("score 0 reported to CgkI5Nea9bINEAIQAg", Log);
        Assert.Contains("achievement CgkI5Nea9bINEAIQFQ at 100", Log);
    }

    [Fact]
    public void LaunchedOnlineTheGameSignsInAndReportsScoresThroughPlayGames() {
        // Launched online, the game activates the service at start, and the same flow as the
        // previous test logs lines with the service's prefix.
        Relaunch(online: true);
        Assert.Contains("Play Games: activated", Log);
        ToMenu();
        Do("click achievment;click play_btn;send UI ChallengeForHeadCut false;wait 3.1");
        Assert.Contains("Play Games: sign-in succeeded", Log);
        Assert.Contains("Play Games: score 0 reported to CgkI5Nea9bINEAIQAg", Log);
    }

    [Fact]
    public void FacebookAndTwitterOpenTheirPagesAndOnlyAPaidGameEarnsTheAchievement() {
        Do("network on;click facebook_btn;click twitter_btn");
        Assert.Contains("OpenURL: https://social.example/pages/game-page", Log);
        Assert.Contains("OpenURL: https://microblog.example/gamepage", Log);
        // The achievement id must be absent before the full version is bought; after the purchase
        // callback, one click logs it.
        Assert.DoesNotContain("CgkI5Nea9bINEAIQHA", Log);
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "full_version" });
        Do("click facebook_btn");
        Assert.Contains("achievement CgkI5Nea9bINEAIQHA", Log);
    }

    [Fact]
    public void EscapeQuitsFromTheMainMenuOnly() {
        // At the splash, escape must not quit; at the menu it sets Engine.quit and logs
        // Application.Quit.
        Do("key escape");
        Assert.False(Engine.quit);
        ToMenu();
        Do("key escape");
        Assert.True(Engine.quit);
        Assert.Contains("Application.Quit", Log);
    }

    [Fact]
    public void AstrasBurnStrikeShieldAndHeal() {
        var degrade = AutoDegrade.instance;
        // Before any game, PlayAnimToDamage moves the animation objects at ramSpeed -12 from x 2,
        // 0 and 2. The damage1 texture shows after one second, and the component is gone by 3.5
        // seconds.
        Do("send AutoDegrade PlayAnimToDamage");
        Assert.All(degrade.animObj, o => Assert.True(On(o) && o.GetComponent<MoveObject>().ramSpeed == -12));
        Assert.Equal(new float[] { 2, 0, 2 }, degrade.animObj.Select(o => o.transform.localPosition.x));
        Do("wait 1");
        Assert.Equal("damage1", degrade.renderer.material.mainTexture.name);
        Do("wait 2.5");
        Assert.False(degrade);
        StartPlaying();
        // Seven seconds of play bring the health bar to 300; the pause keeps the field still for
        // the astras below.
        Do("wait 7;click ingame_pausebtn");
        Assert.Equal(300, Angle(ui.ramHealthProgressBar));
        var weapons = Tagged("opp");
        // Vajra destroys every weapon, scores one for each and drops one LightningTarget per
        // weapon, all of them gone 1.1 seconds later.
        Do("send GameManager UseAstraVajra");
        Assert.All(weapons, w => Assert.False(w));
        Assert.Equal(weapons.Length.ToString(), ui._score.text);
        Assert.Equal(weapons.Length, Engine.objects.Count(g => g.name == "LightningTarget(Clone)"));
        // GainRamHealth moves the health bar from 300 to 320.
        Do("wait 1.1;send UI GainRamHealth");
        Assert.DoesNotContain(Engine.objects, g => g.name == "LightningTarget(Clone)");
        Assert.Equal(320, Angle(ui.ramHealthProgressBar));
        var mana = FillMeter.instance.ramManaPower;
        // FillRamPower plays effects 0 and 2, and effect 0 has stopped by 1.3 seconds.
        Do("send GameManager FillRamPower");
        Assert.True(mana[0].isPlaying && mana[2].isPlaying);
        Do("wait 1.3");
        Assert.False(mana[0].isPlaying);
        // AstraTwo's area collider is on after activation and off again within six seconds.
        Do("send AstraTwo ActiveAstra");
        Assert.True(On(AstraTwo.instance.areaCollider));
        Do("wait 6");
        Assert.False(On(AstraTwo.instance.areaCollider));
        int king = Angle(ui.ravanHeadProgressBar);
        // Maheshwar raises the king's bar angle by 5 within 2.5 seconds.
        Do("send GameManager UseAstraMaheshwar;wait 2.5");
        Assert.Equal(king + 5, Angle(ui.ravanHeadProgressBar));
        // Three split bombs fan out with their yaw dropping by 4 degrees each, from 200 to 192.
        Do("send GameManager SplitterBomn 3");
        Assert.Equal(new[] { 200.0, 196, 192 }, Tagged("splitbomb").Select(b => System.Math.Round(b.transform.rotation.eulerAngles.y)));
    }

    [Fact]
    public void TheScenesVisualComponentsRunEachFrame() {
        var fire = GameObject.Find("fire").renderer.material;
        Do("wait 0.2");
        Assert.Equal((0.5f, 0.75f), (fire.GetTextureOffset("_MainTex").x, fire.GetTextureOffset("_MainTex").y));
        var hud = GameObject.Find("HUDCamera").GetComponent<Camera>();
        Assert.Equal((0.28125f, 0.25f), (hud.rect.width, hud.orthographicSize));
        ToMenu();
        Do("click settings_btn");
        var check = Scene.audio.Music.checkSprite.GetComponent<CheckButtons>().backsprite;
        Assert.Equal(0, check.color.a);
        // The music check's back sprite is transparent while music is on and opaque once it is
        // turned off.
        Do("click Music");
        Assert.Equal(1, check.color.a);
        Do("click credits;wait 1");
        // One second of credits moves the scroll texture's offset below -0.4.
        Assert.True(GameObject.Find("creditsScroll").GetComponent<UITexture>().material.GetTextureOffset("_MainTex").y < -0.4f);
        Do("click creditsBackButton;" + play + ";wait 6.2");
        // 6.2 seconds into play the damage plane is fading after a hit; 2.1 seconds later it is
        // hidden and its alpha is back to 1.
        var damage = ui.newDamagePlane.GetComponent<UITexture>();
        Assert.True(On(damage) && damage.color.a < 1);
        Do("wait 2.1");
        Assert.True(!On(damage) && damage.color.a == 1);
        Do("send UI ChallengeForHeadCut false;wait 3.1");
        // On the final screen the sun rays turn about 30 degrees a second; the comparison rounds
        // both values to one decimal place.
        float turn = ui.sunray.transform.rotation.eulerAngles.y;
        Do("wait 1");
        Assert.Equal(30, ui.sunray.transform.rotation.eulerAngles.y - turn, 1);
    }

    [Fact]
    public void CheckInternetReportsTheLastCheck() {
        var check = CheckInternet.instance;
        Assert.False(check.isConnected());
        // isConnected stays false while the network is off, and returns true once 0.1 seconds have
        // passed with it on.
        Do("wait 0.1");
        Assert.False(check.isConnected());
        Do("network on;wait 0.1");
        Assert.True(check.isConnected());
    }
}
