/*
 * At start, unlocks or locks a UI element depending on whether abilitiesList holds powerName. A
 * Button is made interactable or not; otherwise an Image is drawn at full or half opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLock : MonoBehaviour
{
    public string powerName;

    void Start()
    {
        if (GameController.gameController.abilitiesList.Contains(powerName))
        {
            // A Button takes precedence; the Image branch runs only when no Button is attached.
            if (GetComponent<Button>())
            {
                GetComponent<Button>().interactable = true;
            }
            else if (GetComponent<Image>())
            {
                Color tmp = GetComponent<Image>().color;
                tmp.a = 1f;
                GetComponent<Image>().color = tmp;
            }
        }
        else
        {
            if (GetComponent<Button>())
            {
                GetComponent<Button>().interactable = false;
            }
            else if (GetComponent<Image>())
            {
                Color tmp = GetComponent<Image>().color;
                tmp.a = 0.5f;
                GetComponent<Image>().color = tmp;
            }
        }
    }
}
