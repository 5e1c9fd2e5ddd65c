/*
 * Drives the volume and store buttons without a scene and checks what they leave in PlayerPrefs
 * and on their labels. Store builds and starts one store button, Frame runs one Update and returns
 * its label, and ClickAndFrame clicks before that frame. Each test begins from empty PlayerPrefs
 * and an unpaid AppStoreBilling, so each test sets any key it needs itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share PlayerPrefs and the billing stand-in, run one at a time.
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one.
    /// </summary>
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        AppStoreBilling.Paid = false;
    }

    // Builds a store button as the example does and runs its Start.
    private static StoreItemButton Store(StoreItemButton.ItemType itemType)
    {
        var gameObject = new GameObject();
        gameObject.AddComponent<Button>();
        var storeItem = gameObject.AddComponent<StoreItemButton>();
        storeItem.itemType = itemType;
        // Each store button gets its own IAPManager, but the unlock keys they save all land in the
        // shared PlayerPrefs.
        storeItem.iapManager = new GameObject().AddComponent<IAPManager>();
        storeItem.ButtonText = gameObject.AddComponent<Text>();
        gameObject.SendMessage("Start");
        return storeItem;
    }

    private static string Frame(StoreItemButton storeItem)
    {
        storeItem.gameObject.SendMessage("Update");
        return storeItem.ButtonText.text;
    }

    private static string ClickAndFrame(StoreItemButton storeItem)
    {
        storeItem.GetComponent<Button>().onClick.Invoke();
        return Frame(storeItem);
    }

    [Fact]
    public void SoundButtonStartsOnAndEachClickFlipsIt()
    {
        var gameObject = new GameObject();
        var image = gameObject.AddComponent<Image>();
        var button = gameObject.AddComponent<Button>();
        var setVolume = gameObject.AddComponent<SetVolumeButton>();
        setVolume.MuteSprite = new Sprite { name = "Mute" };
        setVolume.UnMuteSprite = new Sprite { name = "UnMute" };
        button.onClick.AddListener(setVolume.VolumeButtonClicked);
        gameObject.SendMessage("Start");
        // Start leaves GameVolume at 2 with the UnMute sprite; each click swaps between 1 with
        // Mute and 2 with UnMute.
        Assert.Equal(("UnMute", 2), (image.sprite.name, PlayerPrefs.GetInt("GameVolume")));

        button.onClick.Invoke();
        Assert.Equal(("Mute", 1), (image.sprite.name, PlayerPrefs.GetInt("GameVolume")));

        button.onClick.Invoke();
        Assert.Equal(("UnMute", 2), (image.sprite.name, PlayerPrefs.GetInt("GameVolume")));
    }

    [Fact]
    public void TrailClickSelectsItAndLabelsFollow()
    {
        var white = Store(StoreItemButton.ItemType.WhiteTrail);
        Assert.Equal("Selected", ClickAndFrame(white));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedTrail"));

        PlayerPrefs.SetInt("RedTrail-Unlocked", 1);
        var red = Store(StoreItemButton.ItemType.RedTrail);
        Assert.Equal("Selected", ClickAndFrame(red));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedTrail"));
        // White is not clicked again, yet its next frame shows Select once SelectedTrail holds 2.
        Assert.Equal("Select", Frame(white));

        Assert.Equal("BUY", Frame(Store(StoreItemButton.ItemType.BlueTrail)));
    }

    [Fact]
    public void UnpaidPurchaseUnlocksNothing()
    {
        Assert.Equal("BUY", ClickAndFrame(Store(StoreItemButton.ItemType.BlueTrail)));
        Assert.False(PlayerPrefs.HasKey("BlueTrail-Unlocked"));
        Assert.False(PlayerPrefs.HasKey("SelectedTrail"));
    }

    [Fact]
    public void PaidPurchaseUnlocksTrailAndFruit()
    {
        AppStoreBilling.Paid = true;
        // The buying click saves the unlock but does not select: the label reads Select, not
        // Selected.
        Assert.Equal("Select", ClickAndFrame(Store(StoreItemButton.ItemType.RedTrail)));
        Assert.True(PlayerPrefs.HasKey("RedTrail-Unlocked"));

        ClickAndFrame(Store(StoreItemButton.ItemType.Coconut));
        Assert.True(PlayerPrefs.HasKey("Coconut-Unlocked"));
        // A new Coconut button reads Unlocked after Start alone, before any frame, and a click
        // leaves it so.
        var coconut = Store(StoreItemButton.ItemType.Coconut);
        Assert.Equal("Unlocked", coconut.ButtonText.text);
        Assert.Equal("Unlocked", ClickAndFrame(coconut));
    }
}
