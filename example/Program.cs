// Plays the engine's part for the menu: builds the buttons as the scene would, runs Start, then
// clicks each button named on the command line and runs one Update frame on all.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The volume button's Image, Button and SetVolumeButton share one GameObject, so the sprite Print
// reads is the one the volume component sets.
var volumeObject = new GameObject();
var volumeImage = volumeObject.AddComponent<Image>();
var buttons = new Dictionary<string, Button> { ["Volume"] = volumeObject.AddComponent<Button>() };
var setVolume = volumeObject.AddComponent<SetVolumeButton>();
setVolume.MuteSprite = new Sprite { name = "Mute" };
setVolume.UnMuteSprite = new Sprite { name = "UnMute" };
buttons["Volume"].onClick.AddListener(setVolume.VolumeButtonClicked);

var objects = new List<GameObject> { volumeObject };
var labels = new Dictionary<string, Text>();
var iapManager = new GameObject().AddComponent<IAPManager>();
// Each ItemType value gets its own object, keyed by its enum name in both dictionaries;
// command-line names must match those names exactly, case included. All store buttons share one
// IAPManager.
foreach (var itemType in Enum.GetValues<StoreItemButton.ItemType>())
{
    var storeObject = new GameObject();
    buttons[itemType.ToString()] = storeObject.AddComponent<Button>();
    var storeItem = storeObject.AddComponent<StoreItemButton>();
    storeItem.itemType = itemType;
    storeItem.iapManager = iapManager;
    storeItem.ButtonText = labels[itemType.ToString()] = storeObject.AddComponent<Text>();
    objects.Add(storeObject);
}

void Print(string when) => Console.WriteLine(when + ": Volume " + volumeImage.sprite.name + " (GameVolume "
    + PlayerPrefs.GetInt("GameVolume") + "); " + string.Join(", ", labels.Select(label => label.Key + " \"" + label.Value.text + "\"")));

// Start runs on every object before any click, as the engine would order it.
objects.ForEach(gameObject => gameObject.SendMessage("Start"));
Print("After Start");
foreach (var name in args)
{
    // An unknown name is reported and skipped; later names still run.
    if (!buttons.TryGetValue(name, out var button))
    {
        Console.WriteLine("No button " + name + "; the buttons are: " + string.Join(" ", buttons.Keys));
        continue;
    }
    button.onClick.Invoke();
    // One Update frame after each click lets the labels catch up before Print reads them.
    objects.ForEach(gameObject => gameObject.SendMessage("Update"));
    Print("After clicking " + name);
}
