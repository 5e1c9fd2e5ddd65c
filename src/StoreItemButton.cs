/*
 * Drives one store button that buys or selects a trail, or buys a fruit item, depending on whether
 * a PlayerPrefs key ending in "-Unlocked" exists. Start adds exactly one click listener chosen by
 * itemType and that key, and this class chooses listeners nowhere else, so the choice holds while
 * the component runs. Every frame, Update rewrites the label for the three trail types from the
 * unlock key and the "SelectedTrail" value (1 white, 2 red, 3 blue). Fruit labels are set only in
 * Start or by their buy clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreItemButton : MonoBehaviour
{
    public enum ItemType
    {
        WhiteTrail,
        RedTrail,
        BlueTrail,
        WaterMillon,
        Coconut,
        RedPepperPointer
    };
    /// <summary>
    /// Every buy listener calls this, so it must be assigned before a buy button for a locked item
    /// is clicked.
    /// </summary>
    public IAPManager iapManager;
    /// <summary>
    /// For trail types this text is rewritten every frame, so labels set by their click handlers
    /// last at most one frame.
    /// </summary>
    public Text ButtonText;
    public ItemType itemType;
    private Button thisbutton;

    private void Start()
    {
        thisbutton = GetComponent<Button>();
        UpdateButtonListner();
    }

    private void Update()
    {
        // All three run each frame, but each returns at once unless itemType matches, so only the
        // one for this button touches the label.
        UpdateRedTrailButtonStatus();
        UpdateBlueTrailButtonStatus();
        UpdateWhiteTrailButtonStatus();
    }
    /// <summary>
    /// ///////////////////////////////Button Changing Logic At Start//////////////////
    /// </summary>
    /// 
    private void UpdateButtonListner()
    {
        switch (itemType)
        {
            case ItemType.WhiteTrail:
                thisbutton.onClick.AddListener(SetListner_Select_WhiteTrail);
                break;
            case ItemType.RedTrail:
                // Only the presence of the unlock key counts, not its stored value, and it is read
                // just once here at Start.
                if (!PlayerPrefs.HasKey("RedTrail-Unlocked"))
                {
                    thisbutton.onClick.AddListener(SetRedTrail_BuyListner);
                }
                else
                {
                    thisbutton.onClick.AddListener(SetListner_Select_RedTrail);
                }
                break;
            case ItemType.BlueTrail:
                if (!PlayerPrefs.HasKey("BlueTrail-Unlocked"))
                {
                    thisbutton.onClick.AddListener(SetBlue_BuyListner);
                }
                else
                {
                    thisbutton.onClick.AddListener(SetListner_Select_BlueTrail);
                }
                break;
            // For Fruit NInja Life
            case ItemType.WaterMillon:
                if (!PlayerPrefs.HasKey("WaterMillion-Unlocked"))
                {
                    thisbutton.onClick.AddListener(SetWatermillion_BuyListner);
                }
                else
                {
                    // Unlocked fruit gets no listener from this class, only the Unlocked label, so
                    // clicking it does nothing here.
                    SetListner_Unlock_WaterMillion();
                }
                break;
            case ItemType.Coconut:
                if (!PlayerPrefs.HasKey("Coconut-Unlocked"))
                {
                    thisbutton.onClick.AddListener(Coconut_BuyListner);
                }
                else
                {
                    SetListner_Unlock_Coconut();
                }
                break;
            case ItemType.RedPepperPointer:
                if (!PlayerPrefs.HasKey("RedPepperPointed-Unlocked"))
                {
                    thisbutton.onClick.AddListener(RedPepperPointed_BuyListner);
                }
                else
                {
                    SetListner_Unlock_RedPepperPointed();
                }
                break;


        }


    }
    private void SetRedTrail_BuyListner()
    {
        iapManager.Buy_Red_Trail_Pack();
        ButtonText.text = "BUY";
    }
    private void SetBlue_BuyListner()
    {
        ButtonText.text = "BUY";
        iapManager.Buy_Blue_Trail_Pack();
    }
    // For Fruit NINja
    private void SetWatermillion_BuyListner()
    {
        ButtonText.text = "BUY";
        iapManager.Buy_Fruit_1_Pack();
    }
    private void Coconut_BuyListner()
    {
        ButtonText.text = "BUY";
        iapManager.Buy_Fruit_2_Pack();

    }
    private void RedPepperPointed_BuyListner()
    {
        ButtonText.text = "BUY";
        iapManager.Buy_Fruit_3_Pack();
    }

    /// <summary>
    /// /////////Listner Called After Buy From UI ======= I UNLOCK////// SELECT
    /// </summary>
    private void SetListner_Select_WhiteTrail()
    {
        // Rechecks itemType because the listener stays attached; if itemType is changed after
        // Start, the preference is left untouched.
        if (itemType == ItemType.WhiteTrail)
        {
            // 1, 2 and 3 are the values the Update methods compare against to show Selected on the
            // white, red and blue buttons.
            PlayerPrefs.SetInt("SelectedTrail", 1);
        }
    }
    private void SetListner_Select_RedTrail()
    {
        if (itemType == ItemType.RedTrail)
        {
            PlayerPrefs.SetInt("SelectedTrail", 2);
        }
    }
    private void SetListner_Select_BlueTrail()
    {
        if (itemType == ItemType.BlueTrail)
        {
            PlayerPrefs.SetInt("SelectedTrail", 3);
        }
    }

    // For Fruit NInja life  Unlcoked
    private void SetListner_Unlock_WaterMillion()
    {

        ButtonText.text = "Unlocked";

    }
    private void SetListner_Unlock_Coconut()
    {
        ButtonText.text = "Unlocked";
    }
    private void SetListner_Unlock_RedPepperPointed()
    {
        ButtonText.text = "Unlocked";
    }


    /// <summary>
    ////////// //////////////////UPDATE METHODD\\\\\\\\\\\\\\\\\\\\\\\\///////////////////////
    /// </summary>
    private void UpdateRedTrailButtonStatus()
    {
        if (itemType == ItemType.RedTrail)
        {


            if (!PlayerPrefs.HasKey("RedTrail-Unlocked"))
            {

                ButtonText.text = "BUY";

            }
            else
            {
                // GetInt returns 0 for a missing SelectedTrail key, so until a trail is chosen no
                // trail button reads Selected.
                if (PlayerPrefs.GetInt("SelectedTrail") == 2)
                {
                    ButtonText.text = "Selected";
                }
                else
                {
                    ButtonText.text = "Select";
                }
            }
        }

    }
    private void UpdateBlueTrailButtonStatus()
    {
        if (itemType == ItemType.BlueTrail)
        {

            if (!PlayerPrefs.HasKey("BlueTrail-Unlocked"))
            {
                ButtonText.text = "BUY";

            }
            else
            {
                if (PlayerPrefs.GetInt("SelectedTrail") == 3)
                {
                    ButtonText.text = "Selected";
                }
                else
                {
                    ButtonText.text = "Select";
                }

            }
        }




    }
    private void UpdateWhiteTrailButtonStatus()
    {
        if (itemType == ItemType.WhiteTrail)
        {
            // White has no unlock key to check, so only the saved selection decides between
            // Selected and Select.
            if (PlayerPrefs.GetInt("SelectedTrail") == 1)
            {
                ButtonText.text = "Selected";
            }
            else
            {
                ButtonText.text = "Select";
            }
        }
    }
}
