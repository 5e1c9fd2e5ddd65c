using UnityEngine;

/// <summary>
/// Buys trail and fruit packs from the app store; a paid purchase saves the "-Unlocked" key that
/// StoreItemButton reads.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public void Buy_Red_Trail_Pack()
    {
        Buy("red_trail_pack", "RedTrail-Unlocked");
    }
    public void Buy_Blue_Trail_Pack()
    {
        Buy("blue_trail_pack", "BlueTrail-Unlocked");
    }
    public void Buy_Fruit_1_Pack()
    {
        Buy("fruit_1_pack", "WaterMillion-Unlocked");
    }
    public void Buy_Fruit_2_Pack()
    {
        Buy("fruit_2_pack", "Coconut-Unlocked");
    }
    public void Buy_Fruit_3_Pack()
    {
        Buy("fruit_3_pack", "RedPepperPointed-Unlocked");
    }

    private void Buy(string productId, string unlockKey)
    {
        if (AppStoreBilling.Purchase(productId))
        {
            PlayerPrefs.SetInt(unlockKey, 1);
        }
        else
        {
            Debug.Log("Purchase of " + productId + " was refused");
        }
    }
}
