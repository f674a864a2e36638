using UnityEngine;
using UnityEngine.UI;

public class HPControl : MonoBehaviour
{
    public float HP;
    public Image healthbar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // HeroKnight HP is read as 0 to 100 and scaled to the 0 to 1 fill range, e.g. 40 gives
        // 0.4.
        HP = GameObject.Find("HeroKnight").GetComponent<HeroKnight>().HP / 100f;
        healthbar.fillAmount = HP;
    }
}
