/*
 * Tints the assigned material at start from MenuManager's level flags; lvlp1 wins, and with
 * neither flag the colour is unchanged.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    public Material stuntMat;
    void Start()
    {
        if (MenuManager.lvlp1)
        {
            stuntMat.color = new Color32(191, 99, 35, 255);
        }
        else if (MenuManager.lvlp2)
        {
            stuntMat.color = new Color32(137, 137, 137, 255);
        }
    }
    
}
