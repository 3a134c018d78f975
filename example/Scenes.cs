/*
 * Register maps build index 0 to the room and index 1 to the fight, and must run before the first
 * scene load. Each builder only creates objects and fills fields, leaving Awake, Start and Update
 * to the frames that follow. The room ties the camera's command handler to the dialogue, and the
 * flow logic to the manager object, the inventory and Liam. It hands the managers the fader and
 * the flow logic, and gives the floor and each item the colliders that clicks hit. The fight links
 * two health bars to a player picker and an enemy AI through a tree of combat menus.
 */
using System.Collections.Generic;
using DialogSystem;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code in place of scene files: the objects the scripts look up or are
/// handed, with their inspector values. The screen's x and y are the world's; the camera looks
/// along +z, so nearer objects have a smaller z. The UI lies outside the room's colliders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, BuildRoom);
        EngineHost.RegisterScene(1, BuildFight);
    }

    private static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.parent = parent.transform;
        // Coordinates are offsets from the parent, since the stub's position is the parent's
        // position plus localPosition.
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    private static Text MakeText(string name, GameObject parent, float x, float y, string text = "")
    {
        Text label = Make(name, parent, x, y, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static GameObject MakeSolid(string name, GameObject parent, float x, float y, float z, Vector3 size)
    {
        // The box collider lets the click raycast hit the object, and the Renderer gives it a
        // shown or hidden line in Host's screen output.
        GameObject solid = Make(name, parent, x, y, z);
        solid.AddComponent<BoxCollider>().size = size;
        solid.AddComponent<Renderer>();
        return solid;
    }

    private static void BuildRoom()
    {
        GameObject camera = Make("Main Camera", null, 0, 0, 0);
        // The MainCamera tag lets Camera.main find this camera, and the click raycast starts from
        // Camera.main.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().backgroundColor = Color.black;
        CommandHandler commandHandler = camera.AddComponent<CommandHandler>();

        // The dialogue at y 8 and the inventory at y -8 lie outside the floor box, which spans y
        // -5 to 5, so pointing at them hits no room collider.
        GameObject dialogueBox = Make("Dialogue", null, 0, 8, 0);
        SimpleDialogue dialogue = dialogueBox.AddComponent<SimpleDialogue>();
        dialogue.dpc = 0.02f;
        dialogue.message = MakeText("Message", dialogueBox, 0, 0);
        dialogue.choiceA = MakeText("ChoiceA", dialogueBox, -4, -1);
        // Each choice is a Text carrying a Button. 'click ChoiceA' therefore makes it the UI under
        // the pointer, and the Button calls Press with true for A and false for B.
        dialogue.choiceA.gameObject.AddComponent<Button>().onClick.AddListener(() => dialogue.Press(true));
        dialogue.choiceB = MakeText("ChoiceB", dialogueBox, 4, -1);
        dialogue.choiceB.gameObject.AddComponent<Button>().onClick.AddListener(() => dialogue.Press(false));
        dialogue.commandHandler = commandHandler;

        GameObject gameFlowLogic = Make("GameFlowLogic", null, 0, 0, 0);
        GameObject gameObjectManager = Make("GameObjectManager", null, 0, 0, 0);
        GameObject inventoryManager = Make("InventoryManager", null, 0, -8, 0);
        GameObject liam = Make("Liam", null, 0, -2, 10);

        gameFlowLogic.AddComponent<FlowControl>().gom = gameObjectManager;
        SelectedObjectController selection = gameFlowLogic.AddComponent<SelectedObjectController>();
        selection.inventoryManager = inventoryManager;
        selection.character = liam;
        // Wool is the only name in this list; Cat_001 is not added.
        gameFlowLogic.AddComponent<TakeIconVisibleContainer>().TakeIconVisibleList.Add("Wool");
        gameFlowLogic.AddComponent<LookAtAndTakeTextsAndActions>();
        gameFlowLogic.AddComponent<CombinationObjectContainer>();

        GameObject fader = Make("Fader", null, 0, 10, 0);
        Image black = Make("BlackScreen", fader, 0, 0, 0).AddComponent<Image>();
        black.color = Color.black;
        black.gameObject.AddComponent<Animator>().SetBool("blackScreenActive", true);
        fader.AddComponent<FadeController>().blackImage = black;

        // These three names match the tags given below to hot spots, lamps and target points.
        gameObjectManager.AddComponent<ManagedObjectsCollection>().objectsToManage = new[] { "HotSpot", "Light", "TargetPoint" };
        HotSpotManager hotSpotManager = gameObjectManager.AddComponent<HotSpotManager>();
        hotSpotManager.gameFlowLogic = gameFlowLogic;
        // Disabled managers still get Awake once their object is active, but Start and Update wait
        // until a script enables them. A manager enabled during another's Start starts in that
        // same frame.
        hotSpotManager.enabled = false;
        gameObjectManager.AddComponent<LightSourcesManager>().enabled = false;
        SceneFadeManager fadeManager = gameObjectManager.AddComponent<SceneFadeManager>();
        fadeManager.Fader = fader;
        fadeManager.enabled = false;
        gameObjectManager.AddComponent<TargetPointManager>().enabled = false;

        // Prefabs lie under an inactive root, so they neither run nor can be found.
        GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
        prefabs.SetActive(false);
        // This is the template for inventory icons, with its Look and Use children. Instantiate
        // copies the whole tree, and the copies' behaviours get Awake and Start afresh.
        GameObject icon = Make("Icon", prefabs, 0, 0, 0);
        icon.AddComponent<Image>();
        icon.AddComponent<InventoryIconInputController>();
        MakeText("Look", icon, 0, -1, "Look").gameObject.AddComponent<InventoryLookAt>();
        MakeText("Use", icon, 1, -1, "Use").gameObject.AddComponent<InventoryUse>();

        InventoryController inventory = inventoryManager.AddComponent<InventoryController>();
        Make("Panel", inventoryManager, 0, 0, 0).SetActive(false);
        inventory.gameObjectManager = gameObjectManager;
        inventory.itemIconPrefab = icon;
        // Host's screen prints the name Wool for an image whose sprite uses this texture.
        inventory.icons = new[] { new Texture2D(64, 64) { name = "Wool" } };

        liam.AddComponent<CharacterAnimator>();
        // The stub agent walks straight to its destination at 3.5 units a second, without a
        // navigation mesh.
        liam.AddComponent<NavMeshAgent>();
        liam.AddComponent<BoxCollider>().size = new Vector3(1, 2, 0.5f);
        Make("Model", liam, 0, 0, 0).AddComponent<Animator>();

        // The floor box centred at (0, 0, 10) covers x -10 to 10 and y -5 to 5. Room clicks that
        // miss every item and icon land on it and are sent as OnMouseDown to its behaviours,
        // HotSpotChecker among them.
        HotSpotChecker hotSpotChecker = MakeSolid("Floor", null, 0, 0, 10, new Vector3(20, 10, 1)).AddComponent<HotSpotChecker>();
        hotSpotChecker.gom = gameObjectManager;
        hotSpotChecker.character = liam;

        float[] lightMax = { 0.4f, 0.2f, 0.6f, 0.9f };
        for (int i = 0; i < lightMax.Length; i++)
        {
            // Lamps l1 to l4 sit at x -6, -2, 2 and 6, with y 4 and z 8, nearer the camera than
            // the floor. Each starts dark at intensity 0 with its own lightMax.
            GameObject lamp = Make("l" + (i + 1), null, i * 4 - 6, 4, 8);
            lamp.tag = "Light";
            lamp.AddComponent<Light>().intensity = 0;
            lamp.AddComponent<LightFlickering>().lightMax = lightMax[i];
        }
        // Cat_002 shares Cat_001's position (4, -1, 5) and starts with its renderer disabled.
        Make("Cat_002", null, 4, -1, 5).AddComponent<SkinnedMeshRenderer>().enabled = false;

        MakeItem("Wool", -4);
        MakeItem("Cat_001", 4);
    }

    /// <summary>
    /// An item with its hot spot (a marker holding a turning ring, the take icon and the look icon,
    /// in front of the item) and its target point, where the character walks to act on it.
    /// </summary>
    private static void MakeItem(string name, float x)
    {
        // The item is a unit box at (x, -1, 5), nearer the camera than the floor.
        GameObject item = MakeSolid(name, null, x, -1, 5, Vector3.one);
        GameObject hotSpot = Make("HotSpot", item, 0, 0, 0);
        hotSpot.tag = "HotSpot";
        hotSpot.AddComponent<HotSpotCreator>();
        GameObject marker = Make("Marker", hotSpot, 0, 0, 0);
        // While the marker is inactive, its ring and icons neither run nor show. Each icon is also
        // switched off on its own, so showing one needs both the icon and the marker active.
        marker.SetActive(false);
        Make("Ring", marker, 0, 0, 0).AddComponent<Rotate>();
        Vector3 iconSize = new Vector3(0.8f, 0.8f, 0.2f);
        // For Wool, Take lands at (-5, 0, 4) and Look at (-3, 0, 4). Their 0.8-wide boxes overlap
        // neither the item nor each other.
        GameObject take = MakeSolid("Take", marker, -1, 1, -1, iconSize);
        take.AddComponent<GrabLogic>();
        take.SetActive(false);
        GameObject look = MakeSolid("Look", marker, 1, 1, -1, iconSize);
        look.AddComponent<LookAtLogic>();
        look.SetActive(false);

        // Local (0, -1, 5) puts the target at (x, -2, 10), on Liam's row. From (0, -2, 10) to
        // Wool's (-4, -2, 10) is 4 units at 0.07 a frame: 57 full steps, then a snap onto the
        // target in the 58th.
        GameObject target = Make("Target", item, 0, -1, 5);
        target.tag = "TargetPoint";
        target.AddComponent<Renderer>();
        target.AddComponent<TargetPointController>();
    }

    private static void BuildFight()
    {
        GameObject fight = Make("Fight", null, 0, 0, 0);
        TurnManager turnManager = fight.AddComponent<TurnManager>();
        turnManager.text = MakeText("Message", fight, 0, 4);

        GameObject player = Make("Player", fight, -4, 0, 0);
        // The player's bar has 100 maximum health and the enemy's 30; only the player's bar is
        // marked isPlayer.
        HealthBarScript playerBar = MakeHealthBar(player, 100);
        playerBar.isPlayer = true;
        GameObject enemy = Make("Enemy", fight, 4, 0, 0);
        HealthBarScript enemyBar = MakeHealthBar(enemy, 30);

        CombatChoicePicker picker = player.AddComponent<CombatChoicePicker>();
        picker.enemy = enemyBar;
        // The three choice lines sit at y -2, -3 and -4 under the player, and no menu below has
        // more than three entries.
        picker.textObjects = new List<Text> { MakeText("Choice0", player, 0, -2), MakeText("Choice1", player, 0, -3), MakeText("Choice2", player, 0, -4) };
        picker.previousChoices = new List<CombatChoices>();
        // Menus are built bottom up: Tricks must exist before Attacks can list it, and Attacks
        // before the starting menu.
        CombatChoices tricks = Menu(("Throw", Move(ActionTypes.Throw, 6, 10)), ("Taunt", Move(ActionTypes.Pass, 0, 0, weakenEnemyDef: 1.5f)));
        CombatChoices attacks = Menu(("Punch", Move(ActionTypes.Attack, 10, 16)), ("Heavy blow", Move(ActionTypes.Attack, 20, 26, coolDown: 3)), ("Tricks", tricks));
        // The starting menu holds Attacks (Punch 10 to 16, Heavy blow 20 to 26 with coolDown 3,
        // and Tricks with Throw 6 to 10 and Taunt), Defend with tmpDmgMulti 0.5, and Focus with
        // strengthenSelf 1.5.
        picker.startingChoices = Menu(("Attacks", attacks), ("Defend", Move(ActionTypes.Defend, 0, 0, tmpDmgMulti: 0.5f)), ("Focus", Move(ActionTypes.Pass, 0, 0, strengthenSelf: 1.5f)));

        EnemyAI enemyAI = enemy.AddComponent<EnemyAI>();
        // The AI's list of enemies holds only the player's picker.
        enemyAI.enemies = new List<TurnBasedBehaviour> { picker };
        enemyAI.minDamage = 4;
        enemyAI.maxDamage = 8;

        turnManager.actors = new List<TurnBasedBehaviour> { picker, enemyAI };
    }

    /// <summary>
    /// The bar is a line two units long, red when empty and green when full.
    /// </summary>
    private static HealthBarScript MakeHealthBar(GameObject owner, int maxhp)
    {
        HealthBarScript bar = owner.AddComponent<HealthBarScript>();
        bar.maxhp = maxhp;
        bar.progress = new Gradient { colorKeys = new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.green, 1) } };
        LineRenderer line = Make("Bar", owner, 0, 2, 0).AddComponent<LineRenderer>();
        line.SetPosition(0, Vector3.left);
        line.SetPosition(1, Vector3.right);
        return bar;
    }

    private static CombatChoices Menu(params (string text, CombatChoices choice)[] entries)
    {
        // A menu is a choice whose move is NONE with no damage. Texts and Subchoices grow
        // together, so the text at index i labels the subchoice at index i.
        CombatChoices menu = Move(ActionTypes.NONE, 0, 0);
        foreach ((string text, CombatChoices choice) in entries)
        {
            menu.Texts.Add(text);
            menu.Subchoices.Add(choice);
        }
        return menu;
    }

    private static CombatChoices Move(ActionTypes type, int minDamage, int maxDamage, float tmpDmgMulti = 1, int coolDown = 1, float strengthenSelf = 1, float weakenEnemyDef = 1)
    {
        // Unset multipliers and coolDown default to 1.
        Action move = new Action { ActionType = type, MinDamage = minDamage, MaxDamage = maxDamage, TmpDmgMulti = tmpDmgMulti, CoolDown = coolDown, StrengthenSelf = strengthenSelf, WeakenEnemyDef = weakenEnemyDef };
        return new CombatChoices { Move = move, Texts = new List<string>(), Subchoices = new List<CombatChoices>() };
    }
}
