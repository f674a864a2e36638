using UnityEngine;

public class SwordScript : MonoBehaviour
{
    private int SwordLevel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SwordLevel = GameObject.Find("UpgradeSword").GetComponent<UpgradeSword>().SwordLevel;

        // Keeps only the button clone whose name matches the current sword level, e.g. level 3
        // keeps SwordBTN (3)(Clone).
        if (gameObject.name != "SwordBTN (" + SwordLevel + ")(Clone)")
        {
            Destroy(gameObject);
        }
    }
}
