/*
 * Patrols an NPC between minX and maxX. On reaching either bound it stops, plays idle for five
 * seconds, then walks back the other way. isRight makes each bound fire only once per pass, and
 * the scale's sign follows the walking direction.
 */
using UnityEngine;

public class NPC : MonoBehaviour
{
    [Range(-5f, 5f)]
    [SerializeField]
    public float m_speed = 0.01f;
    public Animator animator;
    public int maxX = -209;
    public int minX = -242;
    private int direc = 1;
    private bool recharge = false;
    private bool isRight = true;
    private float timeLeft;
    private Rigidbody2D m_body2d;
    // Start is called before the first frame update
    void Start()
    {
        m_body2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;

        if ((transform.position.x) >= maxX && isRight)
        {
            animator.SetBool("isIdle", true);
            direc = -1;
            // While recharge is set the velocity is not refreshed, so the NPC stays stopped until
            // timeLeft runs out.
            recharge = true;
            timeLeft = 5f;
            m_body2d.velocity = new Vector2(0, m_body2d.velocity.y);
            isRight = false;
        }
        else if ((transform.position.x) <= minX && !isRight) 
        {
            animator.SetBool("isIdle", true);
            direc = 1;
            recharge = true;
            timeLeft = 5f;
            m_body2d.velocity = new Vector2(0, m_body2d.velocity.y);
            isRight = true;
        }

        Vector3 theScale = transform.localScale;
        // The x scale is rebuilt from direc each frame with size 3.5, so facing always matches the
        // walking direction.
        theScale.x = direc * 3.5f;
        transform.localScale = theScale;

        if (!recharge)
            m_body2d.velocity = new Vector2(m_speed * direc, m_body2d.velocity.y);
        if (timeLeft <= 0)
        {
            animator.SetBool("isIdle", false);
            recharge = false;
        }
        
    }
}
