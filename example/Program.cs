// The example in the engine's place: it builds one scene of the scripts, as the editor would,
// then takes a player's commands from standard input. Every command is followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Parsing and printing use the invariant culture, so a typed 0.2 and a printed (2.00, 1.00, 5.00)
// use a dot on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// A frame is a thirtieth of a second, and wait turns seconds into a count of these frames.
const float frame = 1 / 30f;
const string help = "commands: set KEY N | get KEY | click NAME | call NAME METHOD [ARG...] | slide NAME VALUE | wait SECONDS | show";

// Every menu scene holds an AudioManager: the copy from the scene loaded second destroys itself.
foreach (var name in new[] { "AudioManager", "AudioManager2" })
    Make(name).AddComponent<AudioManager>().sounds = new[] { "bgmusic", "back", "buttonclick" }
        .Select(s => new Sound { name = s, clip = new AudioClip { name = s }, volume = 1, loop = s == "bgmusic" }).ToArray();

var slider = Make("MusicSlider");
slider.AddComponent<Slider>().value = 1;
slider.AddComponent<BgMusicValueChange>().musicName = "bgmusic";

Make("ChaptersMenu").AddComponent<ChaptersMenuScript>().ChapterNumbers = new Chapters[4];
// Sprite names run from Weapon1 to Weapon12, so index i holds Weapon followed by i + 1.
Make("LevelSelection").AddComponent<LevelSelectionListener>().realWeaponsImges =
    Enumerable.Range(1, 12).Select(i => new Sprite { name = "Weapon" + i }).ToArray();

var chapter = Make("ChapterDescription");
var description = chapter.AddComponent<ChaptersDescriptionScript>();
description.primaryImage = Child<Image>(chapter, "PrimaryImage");
description.secondaryImage = Child<Image>(chapter, "SecondaryImage");
description.descriptionText = Child<Text>(chapter, "Description");

var modes = Make("GameModeSelection", tag: "GameModeSelection");
var dialog = Make("DialogPanel", modes);
Child<Text>(dialog, "DialogText");
foreach (var name in new[] { "OneOnOne", "TagTeam", "RoyalRumble", "BackButton" })
    Child<Button>(modes, name).gameObject.AddComponent<GameModeSelectionListener>().DialogPanel = dialog.transform;

Make("FullPackPanel", tag: "FullPackPanel").AddComponent<FullPackListner>();

var weapons = Make("Weapons");
// Of the thirteen slots only the last, index 12, holds a weapon, the grenade; the other slots stay
// null.
var weaponOrder = new GameObject[13];
weaponOrder[12] = Child<WeaponBehavior>(weapons, "Grenade").gameObject;
weapons.AddComponent<PlayerWeapons>().weaponOrder = weaponOrder;
var player = Make("Player");
player.AddComponent<FPSPlayer>().weaponObj = weapons;
var camera = Make("MainCamera", tag: "MainCamera");
camera.AddComponent<Camera>();
camera.AddComponent<CameraControl>().weaponObj = weapons;

var inventory = Make("Inventory").AddComponent<InventoryManager>();
inventory.totalGranadesText = Child<Text>(inventory.gameObject, "InventoryGranades");
inventory.TotalCash = Child<Text>(inventory.gameObject, "InventoryCash");
var hud = Make("Hud").AddComponent<HudMenuListener>();
hud.totalGranadesText = Child<Text>(hud.gameObject, "HudGranades");

var granadeMenu = Make("GranadeMenu", tag: "GranadeMenu");
var shop = granadeMenu.AddComponent<GranadeMenuListener>();
shop.cashText = Child<Text>(granadeMenu, "Cash");
shop.granadesTotal = Child<Text>(granadeMenu, "Granades");
shop.playerObjRef = player;
shop._DialoguePanel = Make("DialoguePanel", granadeMenu).transform;
// The dialogue panel's own flag is off, so it stays hidden when the grenade menu is activated
// later, until something sets it active.
shop._DialoguePanel.gameObject.SetActive(false);
Child<Text>(shop._DialoguePanel.gameObject, "DialogueText");

var chopper = Make("Chopper").AddComponent<chopperMove>();
chopper.moveSpeed = 10;
chopper.MoveTowards = Make("ChopperTarget");
chopper.MoveTowards.transform.position = new Vector3(0, 0, 50);

var enemy = Make("Enemy").AddComponent<EnemyCharacterController>();
// The placeholder from Resources.Load is named GunPickup, so an Instantiate of it is named
// GunPickup(Clone).
enemy.gunItem = (GameObject)Resources.Load("Items/GunPickup");
enemy.gunObj = Make("Gun", enemy.gameObject).transform;
enemy.gunObj.position = new Vector3(2, 1, 5);

var flash = Make("Flash");
flash.AddComponent<Light>();
flash.AddComponent<LightDecay>().lightTime = 0.5f;
Make("FPSDisplay").AddComponent<FPSDisplay>();

// The chapter description and the grenade menu are panels that the menus open later.
foreach (var root in SceneManager.objects.Where(g => g.transform.parent == null).ToList())
    if (root != chapter && root != granadeMenu) root.SetActive(true);
// This first frame runs Start and Update of every active script before any command is read.
SceneManager.RunFrame(frame);

for (string line; (line = Console.ReadLine()) != null;)
{
    // The echo lets a reader pair each command with what it printed, as in > get KEY followed by
    // the value.
    Console.WriteLine("> " + line);
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "set": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
            case "get": Console.WriteLine(PlayerPrefs.GetInt(words[1], 0)); break;
            case "click": Find(words[1]).GetComponent<Button>().onClick.Invoke(); break;
            case "call": Call(Find(words[1]), words[2], words[3..]); break;
            case "slide": Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]); break;
            // Runs one frame fewer than the rounded count, because the loop's end runs one more:
            // wait 1.5 gives 44 frames here plus 1, and anything under 0.05 s gives only that one.
            case "wait": for (int i = (int)MathF.Round(float.Parse(words[1]) / frame); i > 1; i--) SceneManager.RunFrame(frame); break;
            case "show": Show(); break;
            default: Console.WriteLine(help); break;
        }
    }
    catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
    // Every line advances the scene by one frame, even a line that failed or printed help.
    SceneManager.RunFrame(frame);
}

// Root objects are made inactive, so that a script's Awake runs once its fields are set.
GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
{
    // A child keeps its own active flag on, so it wakes with its root; the tag defaults to
    // Untagged.
    var made = new GameObject(name) { tag = tag };
    if (parent == null) made.SetActive(false); else made.transform.parent = parent.transform;
    return made;
}

T Child<T>(GameObject parent, string name) where T : Component, new() => Make(name, parent).AddComponent<T>();

// Takes the first object of that name in creation order, active or not; destroyed objects have
// already left the list.
GameObject Find(string name) =>
    SceneManager.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

// As a button's OnClick set in the editor: a public method of the object or of a component on it.
void Call(GameObject target, string method, string[] args)
{
    // The GameObject is searched before its components, which follow in the order they were added,
    // and the first public method with that name and argument count wins, so call
    // ChapterDescription SetActive true reaches GameObject.SetActive.
    var (owner, found) = new object[] { target }.Concat(target.GetComponents<Component>())
        .SelectMany(o => o.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length).Select(m => (o, m)))
        .FirstOrDefault();
    if (found == null) throw new ArgumentException($"no method {method} with {args.Length} arguments on {target.name}");
    // Each text argument is converted to its parameter's type, such as true to bool or 0.2 to
    // float.
    found.Invoke(owner, found.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
}

// The labels printed are those of the last OnGUI pass; then each active object prints its name,
// its position and the components this switch knows.
void Show()
{
    Console.WriteLine("timeScale " + Time.timeScale);
    GUI.labels.ForEach(label => Console.WriteLine("label " + label));
    foreach (var g in SceneManager.objects.Where(g => g.activeInHierarchy))
        Console.WriteLine(g.name + " " + g.transform.position + string.Concat(g.GetComponents<Component>().Select(c => c switch
        {
            Text t => $" text \"{t.text}\"",
            Image i => " sprite " + i.sprite?.name,
            AudioSource a => $" {a.clip.name} {a.volume} {(a.isPlaying ? "playing" : "stopped")}",
            Light l => $" light {l.intensity:F2}",
            WeaponBehavior w => " ammo " + w.ammo,
            _ => ""
        })));
}
