/*
 * Enemy that hurts the hero while the hero stays inside its trigger and loses HP through
 * GetDamage. One countdown timer does two jobs: it holds a brief red hit tint and, after death,
 * the delay before the object is destroyed. A second timer spaces its attacks one second apart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Monster_script : MonoBehaviour
{
    public bool isHero = false;
    public Animator animator;
    public bool isAttack = false;
    public int monster_hp = 100;

    [Range(0, 100)]
    public int damage = 10;


    public float timeLeft;
    /// <summary>
    /// Set to 0.1 on a hit for the red flash, or to 1 on death for the time left before the object
    /// is destroyed.
    /// </summary>
    public float timer;

    public float timerAttack;
    [Range(0, 10)]
    public float checkRadius = 5.0f;

    public bool isDeath = false;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        timer -= Time.deltaTime;
        timerAttack -= Time.deltaTime;

        if (timer <= 0)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        }
        else if (!isDeath)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 0.4f, 0.4f);
        }

        // Destroys the enemy once the one-second death timer set in GetDamage runs out.
        if (timer <= 0 && isDeath)
        {
            Destroy(gameObject);

        }


        if (isHero && !isDeath)
        {
            // Entering the trigger resets this timer to 1, so the first hit lands one second after
            // contact and then once per second. With damage 10, a hero at 100 HP reaches 0 after
            // about ten seconds of contact.
            if (timerAttack < 0)
            {
                GameObject.Find("HeroKnight").GetComponent<HeroKnight>().GetDamage(damage);
                timerAttack = 1f;
            }
            animator.SetBool("Attack", true);
            isAttack = true;

        }
        else
        {
            animator.SetBool("Attack", false);
            isAttack = false;
        }
        
        
    }


    public void GetDamage(int damage)
    {
        // Hits after death are ignored, so the death timer cannot be restarted.
        if (!isDeath)
        {
            timer = 0.1f;
            monster_hp -= damage;

            if (monster_hp <= 0)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                animator.SetBool("Death", true);
                isDeath = true;
                timer = 1f;
            }
        }
        
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            timerAttack = 1f;
            isHero = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            isHero = false;
        }
        
    }
}
