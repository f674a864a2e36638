/*
 * Drives the player hero from UI button calls. Left, Right and ButtonUp set a horizontal input
 * that FixedUpdate turns into velocity. A ground probe decides whether Jump works and which
 * animation runs. Attack and ButtonAttackUp bracket the time in which an enemy inside the hero's
 * trigger takes damage. It also keeps the HP text current, quits at zero HP and spends Money.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroKnight : MonoBehaviour
{
    [Header("Hero Stats")]
    [Range(0, 100)]
    public int HP = 100;
    [Range(0, 100)]
    public int damage = 10;
    [Range(0, 100)]
    public int Mana = 100;
    public int Money;

    [Range(0, 10)]
    public float speed = 1.0f;

    [Range(0, 1500)]
    public float jumpForce = 8.0f;
    [Range(0, 10)]
    public int dop_jump = 1;

    private Rigidbody2D rb;



    


    /// <summary>
    /// Holds -speed, 0 or +speed as set by the buttons; FixedUpdate multiplies it by 10, so a speed
    /// of 1 gives 10 units per second.
    /// </summary>
    private float HorizontalMove = 0f;
    private bool FacingRight = true;

    public int duoble_jump = 0;
    public bool isAttack = false;

    [Space]
    [Header("Ground")]
    
    public bool isGrounded = false;
    [Range(-5f, 5f)]
    public float checkGroundY = -1.5f;
    [Range(0, 5)]
    public float checkGroundRadius = 0.3f;

    public Text hpTxt;

    public Animator animator;


    // Start is called before the first frame update
    void Start()
    {
        HorizontalMove = 0f;
        hpTxt.text = HP.ToString();
        duoble_jump = dop_jump;
        rb = GetComponent<Rigidbody2D>();
        // Begins mirrored: the scale is flipped once and FacingRight becomes false, so Update's
        // flip logic starts from a left-facing sprite.
        FacingRight = !FacingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    
    // Update is called once per frame
    void Update()
    {
        hpTxt.text = HP.ToString();
        if (!isGrounded)
        {
            animator.SetBool("Jump", true);
    }
        else
        {
            animator.SetBool("Jump", false);
        }
        // The run animation starts only when the input is exactly ±1, which happens only while
        // speed is exactly 1.
        if (Mathf.Abs(HorizontalMove) == 1)
        {
            animator.SetBool("Horizontal_Move", true);

        }
        else
        {
            animator.SetBool("Horizontal_Move", false);
        }

        if (HorizontalMove < 0 && FacingRight)
        {
            Flip();
        }
        else if (HorizontalMove > 0 && !FacingRight)
        {
            Flip();
        }

    }

    public void Jump()
    {
        if (isGrounded)
        {
            duoble_jump--;
            // Applies an instant upward impulse of jumpForce; jumping is ignored while airborne.
            rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
            if (isGrounded)
            {
                duoble_jump = dop_jump;
            }
        }
        
    }
    
    public void Left()
    {
        HorizontalMove = - speed;
        

    }
    public void Right()
    {
        HorizontalMove = speed;

    }

    public void ButtonUp()
    {
        HorizontalMove = 0f;

    }

    public void Attack()
    {
        isAttack = true;
    }

    public void ButtonAttackUp()
    {
        isAttack = false;
    }



    private void FixedUpdate()
    {
        Vector2 movement = new Vector2(HorizontalMove * 10, rb.velocity.y);
        // Keeps the vertical velocity so gravity and jumps are not cancelled by steering.
        rb.velocity = movement;
        
        CheckGround();

    }


    private void Flip()
    {
        FacingRight = !FacingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

    }

    private void CheckGround()
    {
        Collider2D[] collider = Physics2D.OverlapCircleAll(new Vector2(transform.position.x, transform.position.y + checkGroundY), checkGroundRadius);

        // The ground counts only when more than one collider overlaps the probe circle; a single
        // overlapping collider does not count as ground.
        if (collider.Length > 1)
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }
    }

    public void GetDamage(int damage)
    {
        HP -= damage;

        if (HP <= 0)
        {
            hpTxt.text = HP.ToString();
            Destroy(gameObject);
            // Destroys the hero and asks the application to quit when HP reaches zero or below.
            Application.Quit();

        }
        hpTxt.text = HP.ToString();
    }

    public void buy(int price)
    {
        // Does not check the balance, so callers such as UpgradeSword.Upgrade must check that
        // Money is enough first.
        Money -= price;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Runs every physics step while the attack is held, so an enemy in the trigger takes
        // damage repeatedly, not once per press.
        if (isAttack)
        {
            if (other.CompareTag("Enemy"))
            {
                other.GetComponent<Monster_script>().GetDamage(damage);
            }
        }
    }



}
