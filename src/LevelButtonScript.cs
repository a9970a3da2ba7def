/*
 * Sets up one level-select button: SetLevelNumber decides from saved progress whether the level is
 * unlocked, shows a number and picks the lock or unlock sprite, and LoadLevel later asks
 * MenuManager to load it only if unlocked. Calling LoadLevel before SetLevelNumber loads nothing,
 * since the button starts locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonScript : MonoBehaviour {
    public int LevelName;
    public Sprite unlockimg, lockimg;
    private Text _Text;
    bool LevelLocked = true;
	public void SetLevelNumber(int levelNumber)
	{
        _Text = GetComponentInChildren<Text> ();
        // The unlock sprite is taken from the first Image found on this object or above it, before
        // the sprite is swapped below.
        unlockimg = GetComponentInParent<Image>().sprite;

        LevelName = levelNumber;
		LevelLocked = true;
        // Any one of five pairs can unlock: a MenuManager lvlp flag that is set, with the level
        // not above that pack's saved maximum; a missing key reads as 0, so no level from 1 up
        // unlocks through it.
        if (LevelName <= PlayerPrefs.GetInt("levelMax") && MenuManager.lvlp1 == true)
        {
            LevelLocked = false;
        }
         if (LevelName <= PlayerPrefs.GetInt("levelMax1") && MenuManager.lvlp2 == true)
        {
            LevelLocked = false;
        }
        if (LevelName <= PlayerPrefs.GetInt("levelMax2") && MenuManager.lvlp3 == true)
        {
            LevelLocked = false;
        }
        if (LevelName <= PlayerPrefs.GetInt("levelMax3") && MenuManager.lvlp4 == true)
        {
            LevelLocked = false;
        }
        if (LevelName <= PlayerPrefs.GetInt("levelMax4") && MenuManager.lvlp5 == true)
        {
            LevelLocked = false;
        }

        if (!LevelLocked)
        {
            if (LevelName >= 1 || LevelName <= 8)
            {
                // This writes the raw number; for 9 to 40 a later branch replaces it with the
                // place within its group of eight, so level 18 shows 2.
                _Text.text = string.Empty + LevelName;
            }
            if (LevelName == 9 || LevelName == 17 || LevelName == 25 || LevelName == 33)
            {
                _Text.text = string.Empty + 1;
            }
            if (LevelName == 10 || LevelName == 18 || LevelName == 26 || LevelName == 34)
            {
                _Text.text = string.Empty + 2;
            }
            if (LevelName == 11 || LevelName == 19 || LevelName == 27 || LevelName == 35)
            {
                _Text.text = string.Empty + 3;
            }
            if (LevelName == 12 || LevelName == 20 || LevelName == 28 || LevelName == 36)
            {
                _Text.text = string.Empty + 4;
            }
            if (LevelName == 13 || LevelName == 21 || LevelName == 29 || LevelName == 37)
            {
                _Text.text = string.Empty + 5;
            }
            if (LevelName == 14 || LevelName == 22 || LevelName == 30 || LevelName == 38)
            {
                _Text.text = string.Empty + 6;
            }
            if (LevelName == 15 || LevelName == 23 || LevelName == 31 || LevelName == 39)
            {
                _Text.text = string.Empty + 7;
            }
            if (LevelName == 16 || LevelName == 24 || LevelName == 32 || LevelName == 40)
            {
                _Text.text = string.Empty + 8;
            }


            transform.GetComponent<Image>().sprite = unlockimg;

			if (PlayerPrefs.HasKey("best" + LevelName))
			{
				System.TimeSpan bestTime = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat("best" + LevelName));
			}
			else
			{
			}
		}
		else
		{
            transform.GetComponent<Image>().sprite = lockimg;

        }
    }

	public void LoadLevel()
	{
		// The click sound plays even when the level is locked.
		MenuManager.Instance.PlayButtonSound();
		if (!LevelLocked)
			MenuManager.Instance.LoadLevel(LevelName);
	}
}
