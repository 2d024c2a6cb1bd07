// Plays the Unity engine's part for the game's scripts: builds the scene in code, runs its frames,
// turns typed commands into button presses and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Each frame advances time by this step, so wait turns seconds into frames with it: wait 2
    /// runs 20 frames.
    /// </summary>
    public const float frameTime = 0.1f;
    public const string commands = "Commands: post | buy TYPE | click TYPE | wait SECONDS\n";
    /// <summary>
    /// Holds every component made through Add, in creation order. Call and Screen both walk this
    /// list, so the order of Add calls sets both the order in which Start and Update run and the
    /// order of labels on screen.
    /// </summary>
    private readonly List<Component> components = new List<Component>();
    public readonly MoneyManager money;
    public readonly List<Purchase> shop = new List<Purchase>();
    public readonly List<Increment> increments = new List<Increment>();

    /// <summary>
    /// Wires every component's fields first, then runs Start once on all of them, then one frame,
    /// so the first screen already reflects a frame.
    /// </summary>
    public Scene()
    {
        GameObject manager = new GameObject("MoneyManager");
        money = Add<MoneyManager>(manager);
        money.inc = 1;
        money.self = Add<Text>(manager);
        money.storyBlock = Add<Text>(manager);
        money.descriptions = Add<Text>(manager);
        // The last three items name an earlier item as upgradee; the first four pass null.
        Purchase advertise = Item("Advertise", 10, 1.15f, 0, 100, 1, null);
        Purchase hire = Item("Hire Employee", 50, 1.15f, 40, 100, 5, null);
        Purchase research = Item("Research", 200, 1.15f, 150, 100, 20, null);
        Item("Portable Technology", 500, 1.5f, 400, 10, 50, null);
        Item("Radio Production", 100, 1.5f, 80, 3, 0, advertise);
        Item("Expand Offices", 300, 1.5f, 250, 4, 0, hire);
        Item("Elite Scientists", 1000, 1.5f, 800, 3, 0, research);
        // Engineers gets no child and so becomes its own; Chargers takes Engineers as its child.
        Increment engineers = Counter("Engineers", 0, null);
        Counter("Chargers", 2, engineers);
        Call("Start");
        Frame();
    }

    /// <summary>
    /// Only components added here reach Call and Screen; one added straight through AddComponent
    /// would get no Start, Update or label.
    /// </summary>
    private T Add<T>(GameObject gameObject) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        components.Add(component);
        return component;
    }

    private Purchase Item(string type, float price, float marginalReturn, int activateThreshold, int deactivateThreshold, float initialBonus, Purchase upgradee)
    {
        GameObject item = new GameObject(type);
        Purchase purchase = Add<Purchase>(item);
        Add<Image>(item);
        purchase.self = Add<Text>(item);
        purchase.type = type;
        purchase.price = price;
        purchase.marginalReturn = marginalReturn;
        purchase.activateThreshold = activateThreshold;
        purchase.deactivateThreshold = deactivateThreshold;
        purchase.initialBonus = initialBonus;
        purchase.money = money;
        purchase.upgradee = upgradee;
        shop.Add(purchase);
        return purchase;
    }

    private Increment Counter(string type, float dps, Increment child)
    {
        GameObject counter = new GameObject(type);
        Increment increment = Add<Increment>(counter);
        increment.self = Add<Text>(counter);
        increment.button = Add<Button>(counter);
        increment.type = type;
        increment.dps = dps;
        // A counter given no child is its own child, so child is never null.
        increment.child = child ?? increment;
        increments.Add(increment);
        return increment;
    }

    // Start and Update are private, so they are called by name, as the engine does.
    private void Call(string name)
    {
        foreach (Component component in components)
        {
            // Instance and NonPublic find only non-public instance methods. Components without
            // such a method, such as Text, Image and Button, are skipped by the null check.
            component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    private void Frame()
    {
        // Set before each Update pass, so scripts read the 0.1 s step.
        Time.deltaTime = frameTime;
        Call("Update");
    }

    // Every label that shows text, in scene order, and a blank line after them.
    public string Screen()
    {
        // Labels with empty text are left out.
        return string.Concat(components.OfType<Text>().Where(label => !string.IsNullOrEmpty(label.text)).Select(label => label.text + "\n")) + "\n";
    }

    // Runs one typed command, then its frames, and returns what the screen shows.
    public string Command(string line)
    {
        // Only the first space splits, so "buy Hire Employee" leaves "Hire Employee" in rest. An
        // empty line gives "" and falls to the command list.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        // Every accepted command except wait runs exactly one frame after its action.
        int frames = 1;
        switch (words[0])
        {
            case "post":
                money.onPost();
                break;
            case "buy":
                // Only an item whose Image is enabled can be bought; a hidden one reports no
                // button, and no frame runs.
                Purchase item = shop.Find(purchase => purchase.type == rest && purchase.GetComponent<Image>().enabled);
                if (item == null)
                {
                    return "No button for " + rest + " shows.\n";
                }
                money.onPurchase(item.gameObject);
                break;
            case "click":
                // A counter is found by type alone, with no enabled check.
                Increment increment = increments.Find(counter => counter.type == rest);
                if (increment == null)
                {
                    return "No button for " + rest + " shows.\n";
                }
                increment.onClick();
                break;
            case "wait":
                if (!double.TryParse(rest, out double seconds))
                {
                    return commands;
                }
                // frameTime is widened to double, so 2 / 0.1f is about 19.9999997, which rounds to
                // 20. A value of 0.04 rounds to 0, and a negative value gives a negative count; in
                // both cases no frame runs and the screen is returned unchanged.
                frames = (int) Math.Round(seconds / frameTime);
                break;
            default:
                return commands;
        }
        for (int frame = 0; frame < frames; frame++)
        {
            Frame();
        }
        return Screen();
    }
}
