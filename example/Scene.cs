/*
 * Builds the scene's objects in code: the Controller's scripts, a Player with an Interactor child,
 * a Bird, three pickups, the quest, quest-log and stamina UI objects, and a loading screen. The
 * engine is reset first and one frame is played last. The stub's AddComponent wakes nothing, so
 * fields may be assigned in any order before that frame, whose Awake, OnEnable and Start calls
 * read them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity would load it: every field is set before the first
/// frame, which is then played.
/// </summary>
public class Scene
{
    public readonly GameObject Controller, Player, Interactor, Bird;
    public readonly BaseController BaseController;
    public readonly MovieTexture Movie = new MovieTexture();
    public readonly Stamina Stamina;
    public readonly Inventory Inventory;
    public readonly QuestLogController QuestLog;
    public readonly StaminaUI StaminaBar;
    public readonly GameObject LoadingScreen;

    public Scene()
    {
        // The engine's lists are static, so without the reset a second Scene would add to the
        // objects of the first.
        Engine.Reset();
        Controller = new GameObject("Controller");
        Controller.AddComponent<PlayerController2D>();
        BaseController = Controller.AddComponent<BaseController>();
        Controller.AddComponent<MemoryCutScenesMngr>().movieTexture = Movie;
        Controller.AddComponent<PauseGame>();

        Player = Body("Player", 0);
        BaseController.Player = Player;
        Stamina = Player.AddComponent<Stamina>();
        Stamina.MaxStaminaValue = Stamina.CurrentStaminaValue = 100;
        Inventory = Player.AddComponent<Inventory>();
        Inventory.ItemList = new List<Item>();
        var particles = new GameObject("Particles");
        particles.SetActive(false);
        Player.AddComponent<SwitchAnim>().Particles = particles;
        Player.AddComponent<FootStepsSFX>().footSteps = Player.AddComponent<AudioSource>();
        Interactor = Child("Interactor", Player);
        // This circle, radius 0.4, is centred one unit below the Player, turned by the
        // Interactor's own rotation. With the Player at the origin it is 1 unit from the Feather
        // at (0, -2), more than the 0.8 the two radii need, so nothing touches yet. Sharing the
        // Player's root, it never triggers against the Player's body.
        var reach = Interactor.AddComponent<CircleCollider2D>();
        reach.radius = 0.4f;
        reach.offset = new Vector2(0, -1);
        Interactor.AddComponent<InteractorScript>();

        Bird = Body("Bird", 3);
        Bird.AddComponent<BirdControl>();
        var prompt = Child("ButtonPrompt", Bird);
        prompt.SetActive(false);
        Bird.AddComponent<Controllable>().ButtonPrompt = prompt;

        Lay("Feather", 0, -2);
        Lay("Feather", 0, -4);
        Lay("Stone", -2, 0);
        Inventory.Notification = new GameObject("Notification");
        Inventory.Notification.AddComponent<Text>();
        Inventory.Notification.AddComponent<PickupNotification>();
        var quests = new GameObject("QuestManager").AddComponent<QuestManager>();
        // If inventory were still null when QuestManager's OnEnable subscribes, the Component
        // extension would skip the null and the quest would never complete.
        quests.inventory = Inventory;
        // A nested initializer sets Name on the ItemData the Item already holds; it does not make
        // a new one.
        var feathers = new Item { ItemData = { Name = "Feather" }, StackCount = 2 };
        // The quest needs a count of at least 2 for this item, checked on each PickupNotifEvent
        // raised on the Player, which holds the inventory.
        quests.QuestList = new List<Quest> { new Quest { QuestID = "Collect feathers", QuestItems = new List<Item> { feathers } } };
        var log = new GameObject("QuestLog");
        QuestLog = log.AddComponent<QuestLogController>();
        QuestLog.BG = log.AddComponent<Image>();
        QuestLog.Title = Child("QuestTitle", log).AddComponent<Text>();
        QuestLog.TextPrefab = new GameObject("QuestRow");
        QuestLog.TextPrefab.AddComponent<Text>();
        QuestLog.GridManager = Child("QuestGrid", log);
        QuestLog.texts = new List<GameObject>();

        var bar = new GameObject("StaminaBar");
        bar.AddComponent<Slider>();
        StaminaBar = bar.AddComponent<StaminaUI>();
        StaminaBar.FillImage = Child("Fill", bar).AddComponent<Image>();
        StaminaBar.ColorFull = new Color(0, 1, 0);
        StaminaBar.ColorEmpty = new Color(1, 0, 0);
        StaminaBar.Particles = Child("Burst", bar);
        LoadingScreen = new GameObject("LoadingScreen");
        LoadingScreen.AddComponent<LoadingScreenManager>().footsteps = Player.GetComponent<FootStepsSFX>();

        // One frame with no keys, so Time.time is already 0.1 before the first line of input is
        // read.
        Engine.Frame();
    }

    /// <summary>A body that moves one unit a frame along its input.</summary>
    static GameObject Body(string name, float x)
    {
        var body = new GameObject(name);
        body.transform.position = new Vector3(x, 0, 0);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<CircleCollider2D>().radius = 0.4f;
        // At the stub's fixed deltaTime of 0.1, a velocity of 10 moves a body one unit per frame.
        body.AddComponent<BaseMovement2D>().Speed = 10;
        return body;
    }

    /// <summary>
    /// A pickup has no Rigidbody2D, so the engine's physics never moves it; it is met only through
    /// its circle.
    /// </summary>
    static void Lay(string name, float x, float y)
    {
        var item = new GameObject(name);
        item.transform.position = new Vector3(x, y, 0);
        item.AddComponent<Pickupable>().ItemInfo = new ItemData { Name = name, Description = "A " + name.ToLower() + " on the ground" };
        item.AddComponent<SpriteRenderer>().sprite = new Sprite();
        item.AddComponent<CircleCollider2D>().radius = 0.4f;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // With false the local position stays zero, so the child sits at its parent's position and
        // moves with it.
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
