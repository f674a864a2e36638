using UnityEngine;
using UnityEngine.UI;

public class ManaControl : MonoBehaviour
{
    public float Mana;
    public Image manabar;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Mana is read as 0 to 100 and scaled to the 0 to 1 fill range, e.g. 25 gives 0.25.
        Mana = GameObject.Find("HeroKnight").GetComponent<HeroKnight>().Mana / 100f;
        manabar.fillAmount = Mana;
    }
}
