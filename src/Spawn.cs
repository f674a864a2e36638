/*
 * Places a copy of item 2 units right of and 0.3 units above the player, whose transform is found
 * by the Player tag in Start.
 */
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public GameObject item;
    private Transform player;

    public void SpawnDroppedItem()
    {
        Vector2 playerPos = new Vector2(player.transform.position.x + 2f, player.transform.position.y + 0.3f);
        Instantiate(item, playerPos, Quaternion.identity);
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

}
