// The host's part of Unity: the scenes "Menu" and "InGame", built in code as the scene files would hold them.
// Objects are named after the fields that hold them, and the members of an array after its field and index.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and InGame scenes object by object and ends each build with FillAll. FillAll
/// gives every null public field of every script a default object or an empty array, so the
/// explicit assignments in a build must come before it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds the objects made since the last FillAll. Obj adds to it, and FillAll reads a copy of
    /// it and then empties it.
    /// </summary>
    static readonly List<GameObject> built = new List<GameObject>();

    /// <summary>
    /// Must run before any scene is loaded by name, because the host builds a scene only from the
    /// builder stored under that name.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Menu"] = BuildMenu;
        Host.Scenes["InGame"] = BuildInGame;
    }

    static void BuildMenu()
    {
        RenderSettings.skybox = new Material { name = "skybox" };
        // The Menu script sits on a root object, and every other menu object hangs under its
        // transform m.
        Menu menu = Add<Menu>("Menu");
        Transform m = menu.transform;
        menu.bg = Add<Animator>("bg", m).gameObject;
        menu.players = Objects("players", 10, m, true);
        // Each feature bar gets 23 hidden dots, greenDots0 to greenDots22; the loading bar further
        // down gets 10.
        menu.accelStep = Step("accelStep", 23, m);
        menu.maxSpeedStep = Step("maxSpeedStep", 23, m);
        menu.handlingStep = Step("handlingStep", 23, m);
        menu.resistanceStep = Step("resistanceStep", 23, m);
        // The loading page is built hidden and the step bar is placed under it, so the bar stays
        // inactive in the hierarchy until the page is shown.
        menu.loadingPage = Page("loadingPage", m, false);
        menu.step = Step("step", 10, menu.loadingPage.transform);
        menu.exitPage = Page("exitPage", m, false);
        // With no shown argument, these pages are active but scaled to 0 until a tween opens them.
        menu.title_Menu = Page("title_Menu", m);
        menu.playBtn_Menu = Page("playBtn_Menu", m);
        menu.settingsBtn = Page("settingsBtn", m);
        menu.storeBtn = Page("storeBtn", m);
        menu.multiplayer = Page("multiplayer", m);
        menu.moregames_Menu = Page("moregames_Menu", m);
        menu.freecoin_Menu = Page("freecoin_Menu", m);
        menu.settingPage = Page("settingPage", m);
        Add<Image>("MusicOnOff", menu.settingPage.transform).gameObject.AddComponent<MusicOnOff>();
        Add<Image>("SoundOnOff", menu.settingPage.transform).gameObject.AddComponent<SoundOnOff>();

        // The store and the level and vehicle panels wait off screen, to the right.
        menu.storePage = Page("storePage", m, false);
        menu.storePage.transform.position = new Vector3(2555, 0, 0);
        // Unlike the store, these two panels are active at full scale and only moved aside.
        menu.panel_LS = Page("panel_LS", m, true);
        menu.panel_LS.transform.position = new Vector3(1424, 0, 0);
        menu.panel_PS = Page("panel_PS", m, true);
        menu.panel_PS.transform.position = new Vector3(1424, 0, 0);
        // Makes fifteen buttons with levelNo 1 to 15, each with three active stars named stars0 to
        // stars2.
        for (int n = 1; n <= 15; n++)
        {
            LevelButton button = Add<LevelButton>("LevelButton" + n, menu.panel_LS.transform);
            button.levelNo = n;
            button.stars = Objects("stars", 3, button.transform, true);
        }
        // The play and unlock objects of this single level-2 button are built as Buttons, so they
        // carry a component rather than being the bare child that FillAll would make.
        LevelButtons buttons = Add<LevelButtons>("LevelButtons2", menu.panel_LS.transform);
        buttons.levelNo = 2;
        buttons.stars = Objects("stars", 3, buttons.transform, true);
        buttons.playObj = Add<Button>("playObj", buttons.transform).gameObject;
        buttons.unlockObj = Add<Button>("unlockObj", buttons.transform).gameObject;

        // A null parent makes the popup manager a root object; because shown is left out, it is
        // active at scale 0.
        Page("PopUpManager", null).AddComponent<PopUpManager>();
        Add<JAllCalls>("JAllCalls");
        FillAll();
    }

    static void BuildInGame()
    {
        GameManager game = Add<GameManager>("GameManager");
        Transform g = game.transform;
        game.gameObject.AddComponent<AudioSource>();
        // Seventeen levels, indexes 0 to 16. Each has an inactive handler named _LevelsHandler
        // plus its index and a material named skyBox plus the same index, so a level number finds
        // both by name.
        game._LevelsHandler = new LevelHandler[17];
        game.skyBox = new Material[17];
        for (int i = 0; i < game._LevelsHandler.Length; i++)
        {
            LevelHandler level = game._LevelsHandler[i] = Add<LevelHandler>("_LevelsHandler" + i, g);
            level.gameObject.SetActive(false);
            game.skyBox[i] = new Material { name = "skyBox" + i };
            // Every level gets the same finish zone with three hidden effect objects, a star zone
            // and a save point at (0, 0, 100).
            FinishZone finish = Add<FinishZone>("FinishZone", level.transform);
            finish.effectObjs = Objects("effectObjs", 3, finish.transform, false);
            Add<StarZone>("StarZone", level.transform);
            Add<SavePoint>("SavePoint", level.transform).transform.position = new Vector3(0, 0, 100);
        }

        // Level 3's chained train, heading for its finish point.
        Transform level3 = game._LevelsHandler[3].transform;
        // The train is moved only after its raycast child is attached at the origin, so the child
        // moves with it.
        Transform train = Add<ChainedTrainMovement>("ChainedTrain", level3).transform;
        Add<ChainedTrainRaycast>("ChainedTrainRaycast", train);
        train.position = new Vector3(20, 0, 0);
        // The finish point is a collider 120 units ahead of the train along z, scaled into a 10 by
        // 10 wall across that axis.
        Transform finishPoint = Add<Collider>("ChainedTrainFinishPoint", level3).transform;
        finishPoint.position = new Vector3(20, 0, 120);
        finishPoint.localScale = new Vector3(10, 10, 1);

        // Ten inactive player sets. In each, the tagged player car has a Collider and a Rigidbody,
        // and each of its two AI cars has a car controller and a Rigidbody.
        game.playerAndAISet = new PlayerAndAISet[10];
        for (int i = 0; i < game.playerAndAISet.Length; i++)
        {
            PlayerAndAISet set = game.playerAndAISet[i] = Add<PlayerAndAISet>("playerAndAISet" + i, g);
            set.gameObject.SetActive(false);
            set.playerController = Add<RCC_CarControllerV3>("playerController", set.transform);
            set.playerController.gameObject.tag = "Player";
            set.playerController.gameObject.AddComponent<Collider>();
            set.playerController.gameObject.AddComponent<Rigidbody>();
            set._AI = new RCC_AICarController[2];
            for (int a = 0; a < set._AI.Length; a++)
            {
                set._AI[a] = Add<RCC_AICarController>("_AI" + a, set.transform);
                set._AI[a].gameObject.AddComponent<RCC_CarControllerV3>();
                set._AI[a].gameObject.AddComponent<Rigidbody>();
            }
            CreatChain chain = Add<CreatChain>("chain", set.transform);
            // Four chain links with rigidbodies, chains0 to chains3. Only the first is tied to the
            // player car, by a ChainPositioner.
            chain.chains = new GameObject[4];
            for (int c = 0; c < chain.chains.Length; c++)
                chain.chains[c] = Add<Rigidbody>("chains" + c, chain.transform).gameObject;
            chain.chains[0].AddComponent<ChainPositioner>().fixTo = set.playerController.transform;
        }

        game.coutingImage = Objects("coutingImage", 4, g, false);
        game.loadingPage = Page("loadingPage", g, false);
        game.step = Step("step", 10, game.loadingPage.transform);
        game.pausePage = Page("pausePage", g, false);
        game.helpPage = Page("helpPage", g, false);
        game.levelFailedPage = Page("levelFailedPage", g);
        game.saveMeObj = Page("saveMeObj", g);
        game.levelcompletePage = Page("levelcompletePage", g);
        game.scoreTxt = Add<Text>("scoreTxt", game.levelcompletePage.transform);
        game.totalScoreTxt = Add<Text>("totalScoreTxt", game.levelcompletePage.transform);
        game.levelBonusObj = Page("levelBonusObj", g);
        game.coinsEarnTxt = Add<Text>("coinsEarnTxt", game.levelBonusObj.transform);
        game.updownSlider = Add<Slider>("updownSlider", g);
        // The pause button is built by hand and listed with the slider in inGameContent, because
        // FillAll would otherwise leave that array empty.
        GameObject pause = Add<Image>("pauseBtn", g).gameObject;
        pause.AddComponent<JButton>();
        game.inGameContent = new GameObject[] { pause, game.updownSlider.gameObject };

        GameObject mainCamera = Add<Camera>("MainCamera").gameObject;
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<RCC_Camera>();
        mainCamera.transform.position = new Vector3(0, 5, -10);
        // The intro camera starts well above and behind the main camera at (0, 5, -10); G12
        // expects it to move down between the two heights.
        GameObject intro = Add<Camera>("IntroCam").gameObject;
        intro.AddComponent<Animator>();
        intro.AddComponent<IntroCam>();
        intro.transform.position = new Vector3(0, 60, -120);

        Page("PopUpManager", null).AddComponent<PopUpManager>();
        Add<JAllCalls>("JAllCalls");
        Add<JNotification>("JNotification");
        FillAll();
    }

    // A new object named name under parent.
    static GameObject Obj(string name, Transform parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        // Recording the object lets FillAll visit its scripts later.
        built.Add(obj);
        return obj;
    }

    /// <summary>
    /// Makes a new object carrying one new component of type T; a null parent makes it a root
    /// object.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    // A page: shown (shown true), hidden (false), or hidden by scale 0 until its tween (null).
    static GameObject Page(string name, Transform parent, bool? shown = null)
    {
        GameObject page = Obj(name, parent);
        // Both true and null give an active page; only false hides it.
        page.SetActive(shown != false);
        if (shown == null)
            page.transform.localScale = new Vector3(0, 0, 1);
        return page;
    }

    /// <summary>
    /// Elements are named field plus index, as the inspector names array members. Page gets a
    /// definite bool here, so these are never scaled to 0.
    /// </summary>
    static GameObject[] Objects(string field, int count, Transform parent, bool active)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
            objects[i] = Page(field + i, parent, active);
        return objects;
    }

    static FeatureStep Step(string name, int dots, Transform parent)
    {
        FeatureStep step = Add<FeatureStep>(name, parent);
        step.greenDots = Objects("greenDots", dots, step.transform, false);
        return step;
    }

    static void FillAll()
    {
        // A copy is walked because Fill adds the children it makes to built through Obj. Scripts
        // on those children are filled by Fill's own recursion instead.
        foreach (GameObject obj in built.ToArray())
        {
            foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
                Fill(script);
        }
        // Clearing the list stops this build's objects from being filled again in the next scene's
        // build.
        built.Clear();
    }

    // What deserialisation does: each null public field that the inspector sets gets a new child named after it
    // (a new sprite or material for those), each null array an empty one.
    static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType;
            // Value-type fields box to a non-null value, so they are always skipped, as is any
            // field already set. A null string matches none of the cases below and stays null.
            if (f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector)))
                continue;
            if (type.IsArray)
                f.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
            else if (type == typeof(Sprite) || type == typeof(Material))
            {
                // Sprites and materials are made as loose assets named after the field, with no
                // object in the scene.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = f.Name;
                f.SetValue(script, asset);
            }
            else if (type == typeof(GameObject))
                f.SetValue(script, Obj(f.Name, script.transform));
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject child = Obj(f.Name, script.transform);
                // A Transform can't be added as a component, so the child's own transform is used
                // instead.
                Component c = type == typeof(Transform) ? child.transform : child.AddComponent(type);
                f.SetValue(script, c);
                // A newly added script gets its own null fields filled too, which makes children
                // of the child.
                if (c is MonoBehaviour)
                    Fill((MonoBehaviour)c);
            }
        }
    }
}
