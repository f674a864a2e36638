/*
 * Holds the inventory slots and their parallel isFull flags, which PickUp and Slot read by index.
 * Chest shows or hides the inventory panel.
 */
using UnityEngine;

public class inventory : MonoBehaviour
{
    public bool[] isFull;
    public GameObject[] slots;
    public GameObject inventoryGO;

    private bool inventoryOn;

    // Start is called before the first frame update
    void Start()
    {
        inventoryOn = false;
    }

    /// <summary>
    /// Each call flips the open state and sets the panel's active state to match.
    /// </summary>
    public void Chest()
    {
        if (!inventoryOn)
        {
            inventoryOn = true;
            inventoryGO.SetActive(true);
        }
        else if (inventoryOn)
        {
            inventoryOn = false;
            inventoryGO.SetActive(false);
        }
    }
}
