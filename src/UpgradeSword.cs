/*
 * Sells sword levels: Upgrade takes 10 × the current level from the hero's Money, raises the level
 * and places the button prefab for the new level under SlotBtn. DialogueManager calls it when an
 * upgrade dialogue ends. SwordScript reads SwordLevel each frame and destroys any clone whose name
 * does not match it.
 */
using UnityEngine;

public class UpgradeSword : MonoBehaviour
{
    /// <summary>
    /// Parent transform under which each new level button is instantiated.
    /// </summary>
    public GameObject SlotBtn;
    public GameObject Level1Btn;
    public GameObject Level2Btn;
    public GameObject Level3Btn;
    public GameObject Level4Btn;
    public GameObject Level5Btn;
    public GameObject Level6Btn;
    public GameObject Level7Btn;
    public GameObject Level8Btn;
    public GameObject Level9Btn;
    public GameObject Level10Btn;
    public GameObject Level11Btn;
    public GameObject Level12Btn;
    public GameObject Level13Btn;
    public GameObject Level14Btn;
    public GameObject Level15Btn;
    public GameObject Level16Btn;
    public GameObject Level17Btn;
    public GameObject Level18Btn;
    public GameObject Level19Btn;
    public GameObject Level20Btn;

    /// <summary>
    /// Starts at 1, so the first purchase costs 10 and makes level 2.
    /// </summary>
    public int SwordLevel = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Upgrade()
    {
        // Capped at 20; at the cap nothing is taken or placed.
        if(SwordLevel < 20 && GameObject.FindGameObjectWithTag("Player").GetComponent<HeroKnight>().Money >= 10 * SwordLevel)
        {
            // Example: at level 3 with 35 Money, 30 is taken, the level becomes 4 and Level4Btn is
            // placed, leaving 5 Money.
            GameObject.FindGameObjectWithTag("Player").GetComponent<HeroKnight>().buy(10 * SwordLevel);
            SwordLevel++;
            // The level is raised before this chain, so the button chosen matches the new level; a
            // purchase at level 19 places Level20Btn.
            if (SwordLevel == 1)
                Instantiate(Level1Btn, SlotBtn.transform);
            else if (SwordLevel == 2)
                Instantiate(Level2Btn, SlotBtn.transform);
            else if (SwordLevel == 3)
                Instantiate(Level3Btn, SlotBtn.transform);
            else if (SwordLevel == 4)
                Instantiate(Level4Btn, SlotBtn.transform);
            else if (SwordLevel == 5)
                Instantiate(Level5Btn, SlotBtn.transform);
            else if (SwordLevel == 6)
                Instantiate(Level6Btn, SlotBtn.transform);
            else if (SwordLevel == 7)
                Instantiate(Level7Btn, SlotBtn.transform);
            else if (SwordLevel == 8)
                Instantiate(Level8Btn, SlotBtn.transform);
            else if (SwordLevel == 9)
                Instantiate(Level9Btn, SlotBtn.transform);
            else if (SwordLevel == 10)
                Instantiate(Level10Btn, SlotBtn.transform);
            else if (SwordLevel == 11)
                Instantiate(Level11Btn, SlotBtn.transform);
            else if (SwordLevel == 12)
                Instantiate(Level12Btn, SlotBtn.transform);
            else if (SwordLevel == 13)
                Instantiate(Level13Btn, SlotBtn.transform);
            else if (SwordLevel == 14)
                Instantiate(Level14Btn, SlotBtn.transform);
            else if (SwordLevel == 15)
                Instantiate(Level15Btn, SlotBtn.transform);
            else if (SwordLevel == 16)
                Instantiate(Level16Btn, SlotBtn.transform);
            else if (SwordLevel == 17)
                Instantiate(Level17Btn, SlotBtn.transform);
            else if (SwordLevel == 18)
                Instantiate(Level18Btn, SlotBtn.transform);
            else if (SwordLevel == 19)
                Instantiate(Level19Btn, SlotBtn.transform);
            else if (SwordLevel == 20)
                Instantiate(Level20Btn, SlotBtn.transform);
        }
        
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
        }
    }
}
