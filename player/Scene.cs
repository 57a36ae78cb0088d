// The stand-in for the Unity player's scene (the editor's scene file is not part of the project): it
// builds in code the objects that the game's scripts expect, fills their public fields as the editor
// did, and leaves the rest to the scripts. The play field runs along z, from the hero (0) to the
// king (39), under a camera that looks straight down.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds static handles on the scene's main parts, which Commands.Show reads for the game state,
/// the level, the score and the two bars; each Build assigns all four again.
/// </summary>
public static class Scene {
    public static GameController game;
    public static UIManager ui;
    public static AudioManager audio;
    /// <summary>
    /// Carries the game's manager scripts, so a SendMessage to it reaches each of them; the
    /// checkboxes and the splash fade send their messages here.
    /// </summary>
    public static GameObject manager;

    /// <summary>
    /// Order matters throughout: hand-set fields come before Fill, which fills only what is still
    /// null, and the screens are hidden last, after Fill has made them.
    /// </summary>
    public static void Build(string prefsPath) {
        Engine.Reset(prefsPath);

        // The camera hangs 50 above z 19.5, the middle of the 0 to 39 field; with orthographicSize
        // 20 it covers z from 19.5 - 20 = -0.5 to 19.5 + 20 = 39.5, so both lines fall just inside
        // the view.
        var cam = Add<Camera>("Main Camera", new Vector3(0, 50, 19.5f));
        cam.tag = "MainCamera";
        cam.orthographicSize = 20;
        Box(new GameObject("Ground"), new Vector3(0, -1, 19.5f), new Vector3(200, 1, 200));

        // Starts run in the order the components are made: the UI and audio before the game.
        ui = new GameObject("UI").AddComponent<UIManager>();
        manager = new GameObject("GameManager");
        audio = manager.AddComponent<AudioManager>();
        manager.AddComponent<CheckInternet>();
        manager.AddComponent<AdMobInvoke>();
        var fill = manager.AddComponent<FillMeter>();
        var cutter = manager.AddComponent<ArrowCutter>();
        game = manager.AddComponent<GameController>();

        // Shared objects and prefabs, set before the rest is filled.
        game.sclicer = cutter.slicer = Box(new GameObject("slicer"), new Vector3(0, 1, 0), new Vector3(1.5f, 1, 1.5f));
        cutter.cam = cam;
        var marker = Box(Engine.Prefab("Object"), Vector3.zero, Vector3.one);
        // MoveObject.OnTriggerEnter cuts only on a collider tagged pointer or on the object held
        // in GameController.sclicer, so this tag and the slicer shared with the cutter above are
        // what let cuts register.
        marker.tag = "pointer";
        marker.AddComponent<Death>();
        cutter.smallObject = marker;
        fill.targetGameObject = Engine.Prefab("LightningTarget");
        game.particle = Prefab("ArrowEffect", typeof(AnimationFinish));
        ui.boomTexture = Prefab("Boom", typeof(BoomTexture));
        ui.comboTransform = Prefab("Combo", typeof(UILabel), typeof(ComboDisplay));
        // One object serves both the game and the UI, so a change one of them makes is seen by the
        // other.
        game.newdamagePlane = ui.newDamagePlane = With(new GameObject("newDamagePlane"), typeof(UITexture), typeof(ColorDown));
        game.storyObject = With(new GameObject("story"), typeof(UILabel), typeof(GameStory));
        ui.feedbackMsg = With(new GameObject("feedbackMsg"), typeof(UILabel), typeof(Animation), typeof(FlyText)).GetComponent<UILabel>();
        ui.headlostText = With(new GameObject("headlostText"), typeof(TextMesh), typeof(Animation), typeof(LostHead)).GetComponent<TextMesh>();
        ui._score = new GameObject("_score").AddComponent<UILabel>();
        ui._score.text = "0";

        // Spawn points: the king's side for his weapons, the hero's side for Ram's arrows.
        game.testPositionObj = Many(12, i => Place(new GameObject("testPositionObj" + i), new Vector3(0, 1, 38)));
        game.testOppPositionObj = Many(12, i => Place(new GameObject("testOppPositionObj" + i), new Vector3(0, 1, 1)));
        // Many passes indices from 0, so these names add 1: four sprites become story1 to story4.
        game.gameStorySprite = Many(4, i => new Sprite { name = "story" + (i + 1) });
        ui.allHeads = Many(10, i => new GameObject("head" + (i + 1)));
        ui.headButton = Many(3, i => new GameObject("headButton" + i).AddComponent<UIImageButton>());
        ui.referenceObj = Many(3, i => new GameObject("referenceObj" + i));
        ui.firework = Many(3, i => new GameObject("firework" + i).AddComponent<ParticleSystem>());
        fill.ramManaPower = Many(3, i => new GameObject("ramManaPower" + i).AddComponent<ParticleSystem>());
        fill.referenceObj = Many(3, i => new GameObject("manaReference" + i));
        audio.sourceObj = Many(5, i => new GameObject("sourceObj" + i));
        // Adding the AudioSource here is what the next lines' GetComponent calls find; every
        // source starts with a short effect clip, then sources 0 and 1 are given looping music
        // instead.
        foreach (var source in audio.sourceObj) source.AddComponent<AudioSource>().clip = Clip("effect", 0.5f);
        audio.sourceObj[0].GetComponent<AudioSource>().clip = Clip("menu music", 60);
        audio.sourceObj[0].GetComponent<AudioSource>().loop = audio.sourceObj[1].GetComponent<AudioSource>().loop = true;
        audio.InGameClip = Many(4, i => Clip("battle music " + (i + 1), 60));
        // Source 1 starts on the first of the four battle tracks.
        audio.sourceObj[1].GetComponent<AudioSource>().clip = audio.InGameClip[0];
        audio.swipeSound = Many(2, i => Clip("swipe" + i, 0.3f));
        audio.normalClip = Many(3, i => Clip("cut" + i, 0.3f));
        audio.wrongArrowClip = Clip("wrong cut", 0.5f);
        audio.headBlast = Clip("head blast", 1);
        // Checkbox sends to manager, so these calls must come after manager is set.
        audio.Music = Checkbox("Music", "OnActivateMusic");
        audio.SFX = Checkbox("SFX", "OnActivateSFX");

        // Fill runs after every hand-set field and skips any field already set, so those keep
        // their values; arrays such as the spawn points are left to Many, since Fill makes only
        // single objects and components.
        foreach (Component c in new Component[] { ui, game, audio, cutter, fill }) Fill(c);

        // These lines use objects that Fill has just made, so they must follow it.
        game.gameover.AddComponent<Animation>();
        ui.expandableObject.AddComponent<Animation>();
        // The king's head bar starts turned 180 degrees about z, which Commands.Angle reads as
        // 180.
        ui.ravanHeadProgressBar.transform.rotation = Quaternion.Euler(0, 0, 180);
        // TweenColor samples the GetComponent<UIWidget> of its object, so a sprite goes on the bar
        // before its tween, which starts disabled so it does not run from the first frame.
        ui.barObj.AddComponent<UISprite>();
        ui.barObj.AddComponent<TweenColor>().enabled = false;
        ui.splashLogo.AddComponent<UITexture>();
        // The splash logo fades from white to clear white over TweenColor's default one second
        // once something enables it, then asks manager to run ChangeStateAfterLogo.
        var fade = ui.splashLogo.AddComponent<TweenColor>();
        fade.to = new Color(1, 1, 1, 0);
        fade.eventReceiver = manager;
        fade.callWhenFinished = "ChangeStateAfterLogo";
        fade.enabled = false;
        ui.sunray.AddComponent<Renderer>();
        ui.sunray.AddComponent<ClockWIseRotation>().speed = 30;

        // Screens and the buttons on them.
        Under(ui.settingsScreenContents, ui.settingsOkButton, ui.credits, ui.tutorialButton, ui.storyButton, ui.learnButton, audio.Music, audio.SFX);
        // Putting buttons under a screen means that hiding the screen at the end hides them too,
        // so click cannot reach them until a script shows the screen.
        Under(ui.statsScreen, ui.Stats_Ok_Button, ui.bestScore, ui.bestComboMoves, ui.maximumHeadDefeated, ui.totalGamesPlayed);
        Under(ui.GameOverScreen, ui.replay_btn, ui.home_btn, ui.labelScore, ui.labelHighScore, ui.LabelHeadDefeated, ui.LabelNewHighScore, ui.sunray, ui.twitterShare);
        Under(ui.pause_menu, ui.Ingame_playbtn, ui.Replay, ui.Home);
        Under(ui.checkPointRestore, ui.checkpoint1, ui.checkpoint2, ui.headButton[0], ui.headButton[1], ui.headButton[2]);
        Under(ui.removeAdsObject, ui.purchaseBtn, ui.restoreBtn, ui.crossBtn, ui.removeAddPrice);
        Under(ui.noInternet, ui.noInternetCross);
        Under(ui.UnlockScreenAfter3rdLevel, ui.unlockCross, ui.unlock, ui.restore);
        Under(ui.LockSidebar, ui.cross_btn);
        Under(ui.gameLearningObject, ui.learningCloseButton);
        Under(ui.raavanHealth, ui.ravanHeadbtn, ui.ravanHeadProgressBar);
        Under(ui.tempSocialButton, ui.facebook_btn, ui.twitter_btn);
        var credits = With(new GameObject("creditsScroll"), typeof(UITexture), typeof(AnimateUVs));
        credits.GetComponent<AnimateUVs>().uvAnimationRate = new Vector2(0, -1);
        Under(ui.creditsObject, credits);

        // Scene objects with effects of their own.
        var hud = Add<Camera>("HUDCamera", Vector3.zero);
        var viewport = hud.gameObject.AddComponent<UIViewport>();
        viewport.topLeft = Place(new GameObject("HUDTopLeft"), new Vector3(-20, 0, 39)).transform;
        viewport.bottomRight = Place(new GameObject("HUDBottomRight"), new Vector3(0, 0, 29)).transform;
        With(new GameObject("fire"), typeof(Renderer), typeof(AnimatedTexture));
        new GameObject("ReferenceGameObject");
        var astra = new GameObject("AstraTwo").AddComponent<AstraTwo>();
        astra.astraTwoParticle = Many(2, i => new GameObject("astraTwoParticle" + i).AddComponent<ParticleSystem>());
        Fill(astra);
        // Three damage boxes at midfield z 20 hang under AutoDegrade; as made here their
        // MoveObject has both speeds at zero and triggerOnce false, and show lists them with
        // screen positions because they carry MoveObject and a collider.
        var degrade = Place(With(new GameObject("AutoDegrade"), typeof(Renderer)), new Vector3(0, 1, 20)).AddComponent<AutoDegrade>();
        degrade.texture = Many(4, i => new Texture2D { name = "damage" + i });
        degrade.animObj = Many(3, i => Box(With(new GameObject("damage" + i), typeof(MoveObject)), new Vector3(0, 1, 20), new Vector3(2, 2, 2)));
        Under(degrade.gameObject, degrade.animObj);

        var pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
        // 25 prefabs in all: 5 king arrows tagged opp, 5 special weapons, 4 of Ram's, 8 effects,
        // the lightning, the fireball and the last head; ObjectPool.Start keeps one inactive copy
        // of each and hands them out by name. MoveObject splits a cut piece only when its tag is
        // not opp, which Splitting's sp_split tag allows.
        pool.objectPrefabs = new[] { "RavanArrow_1", "RavanArrow_2", "RavanArrow_3", "RavanArrow_4", "RavanArrow_5" }.Select(n => Weapon(n, "opp"))
            .Concat(new[] { Weapon("Splitting", "sp_split"), Weapon("Chakra", "chakra"), Weapon("snake", "snake"),
                Weapon("Organic_Weapon", "special"), Weapon("Slicer10x", "special") })
            .Concat(new[] { "RamArrow", "RamAstra_1", "RamAstra_2", "RamAstra_3" }.Select(n => Weapon(n, "arrow", false)))
            .Concat(new[] { "SwordEffect", "Splitter_seq", "maceEffect", "organic_up", "WrongCut", "trishul_seq", "ChakraEffect", "Fire1" }.Select(n => Prefab(n, typeof(AnimationFinish))))
            .Append(Prefab("Lightning Emitter", typeof(AnimationFinish), typeof(LightningBolt))).Append(Fireball()).Append(LastHead()).ToArray();

        // What the scene shows before the first frame.
        foreach (var hidden in new Component[] { ui.settingsScreenContents.transform, ui.statsScreen.transform, ui.GameOverScreen.transform,
            ui.pause_menu.transform, ui.checkPointRestore.transform, ui.removeAdsObject.transform, ui.noInternet.transform,
            ui.UnlockScreenAfter3rdLevel.transform, ui.LockSidebar.transform, ui.gameLearningObject.transform, ui.creditsObject.transform,
            ui.creditsBackButton, ui.tutorialObj.transform, ui.backButtonTutorial, ui.nextButton, ui.prevButton, ui.skipButton,
            ui.storyBack.transform, ui.gamewonObject.transform, game.gameover.transform, ui.newDamagePlane.transform,
            ui.checkPointText, ui.otherNineHead.transform, ui.headDestroyParticle, ui.ingame_pausebtn, astra.areaCollider.transform, astra.audio.transform }
            .Concat(ui.firework).Concat(fill.ramManaPower).Concat(astra.astraTwoParticle))
            hidden.gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls make with 0 to count - 1 and returns the results in that order; a count of 0 gives an
    /// empty array.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    /// Gives every public object or component field that is still empty a new object named after it.
    static void Fill(Component owner) {
        // Public and Instance also take in public fields inherited from base classes; non-public
        // fields are never filled.
        foreach (var f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(owner) == null && (f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))) {
                // The new object takes the field's name, so a field pause_menu gives an object
                // named pause_menu, and the click and send commands reach it by that name.
                var go = new GameObject(f.Name);
                // A GameObject field gets the object itself; a component field gets a component of
                // the field's own type, added to that object.
                f.SetValue(owner, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType));
            }
    }

    /// <summary>
    /// Place runs first, so the component is added to an object already in position.
    /// </summary>
    static T Add<T>(string name, Vector3 position) where T : Component => Place(new GameObject(name), position).AddComponent<T>();

    static GameObject Place(GameObject go, Vector3 position) {
        go.transform.position = position;
        return go;
    }

    static GameObject With(GameObject go, params Type[] components) {
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The size goes to the collider; the object's scale stays as it was.
    /// </summary>
    static GameObject Box(GameObject go, Vector3 position, Vector3 size) {
        go.AddComponent<BoxCollider>().size = size;
        return Place(go, position);
    }

    /// <summary>
    /// Null children are skipped through Unity's object truth test; the parent is not checked.
    /// </summary>
    static void Under(Object parent, params Object[] children) {
        foreach (var child in children.Where(c => c))
            Go(child).transform.parent = Go(parent).transform;
    }

    /// <summary>
    /// A GameObject is taken as it is and a component gives its object; any other kind of Object
    /// throws InvalidCastException.
    /// </summary>
    static GameObject Go(Object o) => o as GameObject ?? ((Component)o).gameObject;

    /// <summary>
    /// Clips carry only a name and a length: 60 for music and under a second for most effects.
    /// </summary>
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    /// <summary>
    /// The check sprite gets CheckButtons pointing at the back sprite, and both hang under the box
    /// so they show and hide with it.
    /// </summary>
    static UICheckbox Checkbox(string name, string function) {
        var box = new GameObject(name).AddComponent<UICheckbox>();
        box.eventReceiver = manager;
        box.functionName = function;
        var back = new GameObject(name + "Back").AddComponent<UISprite>();
        box.checkSprite = new GameObject(name + "Check").AddComponent<UISprite>();
        box.checkSprite.gameObject.AddComponent<CheckButtons>().backsprite = back;
        Under(box, back, box.checkSprite);
        return box;
    }

    /// An animated prefab; effects carry AnimationFinish, which removes them when it ends.
    static GameObject Prefab(string name, params Type[] components) =>
        With(Engine.Prefab(name), components.Prepend(typeof(Animation)).ToArray());

    /// The king's weapons face the hero; Ram's arrows face the king.
    static GameObject Weapon(string name, string tag, bool king = true) {
        // Every weapon gets a 2 by 2 by 2 box collider at the origin. triggerOnce follows king, so
        // as made here only the king's weapons can be cut, and the 180 degree turn about y makes
        // MoveObject's forward Translate carry them toward z 0, while Ram's arrows go toward z 39.
        var prefab = Box(Engine.Prefab(name), Vector3.zero, new Vector3(2, 2, 2));
        prefab.tag = tag;
        var move = prefab.AddComponent<MoveObject>();
        move.triggerOnce = king;
        if (king) prefab.transform.rotation = Quaternion.Euler(0, 180, 0);
        return prefab;
    }

    static GameObject Fireball() {
        // The fireball starts at z 1 on the hero's side with FireballAstra speed 20; it has no
        // collider of its own.
        var prefab = Place(Engine.Prefab("BalFire"), new Vector3(0, 1, 1));
        prefab.AddComponent<FireballAstra>().speed = 20;
        return prefab;
    }

    static GameObject LastHead() {
        // The last head gets a wider 4 by 2 by 4 box and the tag lasthead, which MoveObject turns
        // into ChallengeForHeadCut: true when it is cut, false when it passes z 0.
        var prefab = Box(Engine.Prefab("RavanHead_Destroyed"), Vector3.zero, new Vector3(4, 2, 4));
        prefab.tag = "lasthead";
        prefab.AddComponent<MoveObject>().triggerOnce = true;
        return prefab;
    }
}
