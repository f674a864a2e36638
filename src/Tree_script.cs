using UnityEngine;

public class Tree_script : MonoBehaviour
{
    public bool isHero = false;

    [Range(0, 10)]
    public float checkRadius = 5.0f;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Hero_check();

        // The E key removes the tree only while another collider is in range.
        if(isHero && Input.GetKeyDown(KeyCode.E))
        {
            Destroy(gameObject);
        }
    }

    private void Hero_check()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(new Vector2(transform.position.x, transform.position.y), checkRadius);

        // More than one collider counts as the hero being near, since the tree's own collider is
        // also found.
        if (collider.Length > 1)
        {
            isHero = true;
        }
        else
        {
            isHero = false;
        }
    }
}
