/*
 * On touching the player, puts a copy of slotBtn into the first free inventory slot, marks that
 * slot full and removes the world item. If every slot is full, the item stays where it is.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    private inventory inventory;
    public GameObject slotBtn;
    
    // Start is called before the first frame update
    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<inventory>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            for (int i = 0; i < inventory.slots.Length; i++)
            {
                if (!inventory.isFull[i])
                {
                    inventory.isFull[i] = true;
                    Instantiate(slotBtn, inventory.slots[i].transform);
                    Destroy(gameObject);
                    // Stopping after the first free slot keeps one pickup from filling several
                    // slots.
                    break;
                }
            }
        }
    }
}
