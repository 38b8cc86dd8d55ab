using UnityEngine;
using UnityEngine.UI;

/** Defines the text component. When script is attached to a UI Game Object, it acts as a counter
* that counts the number of soilders that have been rescued.
* When all of the soilders are rescued, it displays a win message.*/
[RequireComponent(typeof(Text))]
public class UICounter : MonoBehaviour
{
    private Text SoldiersSavedText;

    private void Awake()
    {
        SoldiersSavedText = GetComponent<Text>();
    }
    private void Update()
    {
        SoldiersSavedText.text = "Solders Saved: " + HelicopterMovement.soldiersRescued;

        // Reads the static array that HelicopterMovement fills in Start, so it assumes that script
        // has run first; before that the array is null.
        if (HelicopterMovement.soldiersRescued == HelicopterMovement.soldiers.Length)
        {
            SoldiersSavedText.text = "YOU WIN! Press R to Restart";
        }
    }

    
}
