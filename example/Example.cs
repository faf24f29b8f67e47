// Does Unity's part: builds the scene and plays a frame per typed command.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 1/32 s is exact in binary, so frame counts and Time.time sums stay exact: wait 2 gives 2 /
/// 0.03125 = 64 frames.
/// </summary>
public static class Example
{
    public const float FrameLength = 1f / 32;

    public static void Main()
    {
        Console.WriteLine(Load());
        // Prints one screen per input line until standard input ends and ReadLine returns null.
        for (string command; (command = Console.ReadLine()) != null;)
            Console.WriteLine(Play(command));
    }

    // Loads the scene and gives what its first frame shows.
    public static string Load()
    {
        Sprite plant1 = new() { name = "plant1" }, plant2 = new() { name = "plant2" };
        // The prefab objects built by Prefab are never passed to Engine.Load, so they stay out of
        // the scene; they get no Update and are not counted as plants, and only their Instantiate
        // copies join it.
        GameObject camera = new("Camera"), level = new("LevelManager"), player = new("Player"), holder = new("PlaceHolder"), background = new("Background");
        camera.AddComponent<Camera>();
        // Plant1 gets oxygen rate 1 and health 3, Plant2 rate 2 and health 5.
        Inspect(level.AddComponent<LevelManager>(), ("myPlant1Prefab", Prefab<Plant1>(plant1, 1, 3)), ("myPlant2Prefab", Prefab<Plant2>(plant2, 2, 5)));
        player.AddComponent<PlayerController>();
        holder.transform.parent = player.transform;
        holder.AddComponent<placeHolderScript>();
        holder.AddComponent<SpriteRenderer>().sprite = plant1;
        holder.AddComponent<CircleCollider2D>();
        Inspect(holder.AddComponent<UIPlayerController>(), ("plant1", plant1), ("plant2", plant2), ("redCustom", new Color(1, 0.3f, 0.3f, 1)));
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<UIBackGround>();
        // Scene order is also Update order each frame, so LevelManager adds oxygen before the
        // player's objects run, and the two icons print in this order.
        Engine.Load(camera, level, player, holder, background, Icon(LevelManager.plantTypes.plant1), Icon(LevelManager.plantTypes.plant2));
        // wait 0 still runs one frame, since Play never runs fewer, so the first screen already
        // shows what Awake and Start set up.
        return Play("wait 0");
    }

    // `damage` hits every plant, as enemies would.
    public static string Play(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            // The mouse position persists between commands, but button and key last one frame
            // because Engine.Frame clears them at its end.
            case "move": Input.mousePosition = new(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "click": Input.mouseButtonDown = true; break;
            case "uiclick": Input.mouseButtonDown = EventSystem.current.pointerOverUI = true; break;
            case "q": Input.keyDown = KeyCode.Q; break;
            case "r": Input.keyDown = KeyCode.R; break;
            // Truncates to whole frames, at least one: wait 0.05 gives 0.05 / 0.03125 = 1.6, so 1
            // frame.
            case "wait": frames = Math.Max(1, (int)(float.Parse(words[1]) / FrameLength)); break;
            // Damage lands before the frame runs; a plant brought to zero leaves LevelManager's
            // list at once but stays in the scene until the end of that frame.
            case "damage": Array.ForEach(Object.FindObjectsOfType<IPlant>(), p => p.DamagePlant(float.Parse(words[1]))); break;
            // An empty line also ends up here, and no frame runs.
            default: return "commands: move X Y, click, uiclick, q, r, wait SECONDS, damage AMOUNT";
        }
        for (int i = 0; i < frames; i++)
            Engine.Frame(FrameLength);
        var holder = Object.FindObjectOfType<placeHolderScript>().GetComponent<SpriteRenderer>();
        Vector3 at = holder.transform.position;
        return $"plants {Object.FindObjectsOfType<IPlant>().Length} | oxygen {LevelManager.Instance.OxygenProgress:0.##}"
            + $" | background alpha {Object.FindObjectOfType<UIBackGround>().GetComponent<SpriteRenderer>().color.a:0.###}"
            + $" | placeholder {holder.sprite.name} {Name(holder.color)} at {at.x} {at.y}"
            + string.Concat(Object.FindObjectsOfType<Image>().Select(i => $" | {i.gameObject.name} icon {i.fillAmount:0.00} {Name(i.color)}"));
    }

    /// <summary>
    /// Only separates the colours this scene uses: red differing from green, as in (1, 0.3), is
    /// red; otherwise red 1 is white and anything else, such as 0.5, gray.
    /// </summary>
    static string Name(Color color) => color.r != color.g ? "red" : color.r == 1 ? "white" : "gray";

    static GameObject Prefab<T>(Sprite sprite, float oxygenRate, float health) where T : Plant, new()
    {
        var plant = new GameObject(sprite.name) { tag = "Plant" };
        Inspect(plant.AddComponent<T>(), ("myOxygenRate", oxygenRate), ("myHealth", health));
        plant.AddComponent<SpriteRenderer>().sprite = sprite;
        plant.AddComponent<CircleCollider2D>();
        return plant;
    }

    static GameObject Icon(LevelManager.plantTypes type)
    {
        var icon = new GameObject(type.ToString());
        icon.AddComponent<Image>();
        Inspect(icon.AddComponent<UICooldownManager>(), ("myType", type));
        return icon;
    }

    // Sets inspector values, as Unity does.
    static void Inspect(Component component, params (string, object)[] values)
    {
        // A field name the component lacks makes GetField return null and SetValue throw
        // NullReferenceException.
        foreach (var (field, value) in values)
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }
}
