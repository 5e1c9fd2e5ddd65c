/*
 * Flips a saved "GameVolume" preference between 1 (mute sprite) and 2 (unmute sprite) on click,
 * then reloads the current scene; Start stores 2 when the key is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetVolumeButton : MonoBehaviour
{
    public Sprite MuteSprite;
    public Sprite UnMuteSprite;
    private Image thisImage;
    private Button thisButton;
    int volume;

    // Start is called before the first frame update
    void Start()
    {
        thisImage = GetComponent<Image>();
        thisButton = GetComponent<Button>();

        if(!PlayerPrefs.HasKey("GameVolume"))
        {
            PlayerPrefs.SetInt("GameVolume", 2);
        }

        volume = PlayerPrefs.GetInt("GameVolume");

        SetImageSprite();
    }

    public void VolumeButtonClicked()
    {
        Debug.Log("getting volume call" + volume);

        // Both tests read the cached volume, which is not refreshed until after them, so 1 becomes
        // 2 without the second test flipping it back; any other stored value is left unchanged.
        if (volume == 1)
        {
            PlayerPrefs.SetInt("GameVolume", 2);
        }
        if (volume == 2)
        {
            PlayerPrefs.SetInt("GameVolume", 1);
        }

        volume = PlayerPrefs.GetInt("GameVolume");

        SetImageSprite();

        Application.LoadLevel(Application.loadedLevel);

    }

    private void SetImageSprite()
    {
        if (volume == 1)
        {

            thisImage.sprite = MuteSprite;
        }
        if (volume == 2)
        {

            thisImage.sprite = UnMuteSprite;
        }
    }
}
