using UnityEngine;

public class Slot : MonoBehaviour
{
    private inventory inventory;

    /// <summary>
    /// Each child of a slot is one held item; dropping respawns it near the player and removes its
    /// button.
    /// </summary>
    public void DropItem()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<Spawn>().SpawnDroppedItem();
            Destroy(child.gameObject);
        }
    }

    public int i;
    
    // Start is called before the first frame update
    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<inventory>();    
    }

    // Update is called once per frame
    void Update()
    {
        // Frees the slot once its item button is gone, so PickUp can fill it again.
        if (transform.childCount <= 0)
        {
            inventory.isFull[i] = false;
        }
    }
}
