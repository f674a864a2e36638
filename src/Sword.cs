/*
 * Mirrors the sword sprite and sets animator flags from button calls. Left and Right set move
 * flags and turn the sword. ButtonUp clears the flags and faces it right again. Attack chooses the
 * moving or standing attack animation from those flags.
 */
using UnityEngine;

public class Sword : MonoBehaviour
{

    private bool FacingRight = true;
    public bool Move_Left = false;
    public bool Move_Right = false;

    public Animator animator;


    /// <summary>
    /// Left and Right turn the sword that way and the release turns it back right, so the pair
    /// restores the facing.
    /// </summary>
    public void Left()
    {
        // Flips without checking the facing, so two Left presses in a row turn the sword back to
        // the right.
        Move_Left = true;
        Flip();


    }
    public void Right()
    {
        Move_Right = true;
        if (!FacingRight)
            Flip();

    }

    public void ButtonUp()
    {
        if (!FacingRight)
            Flip();
        if (Move_Left)
        {
            Move_Left = false;
        }
        if (Move_Right)
        {
            Move_Right = false;
        }

    }

    public void Attack()
    {
        // Either move flag selects the moving attack animation; with neither set, the standing one
        // plays.
        if(Move_Right || Move_Left)
        {
            animator.SetBool("isMoveAttack", true);
        }
        else
        {
            animator.SetBool("isAttack", true);
        }


    }

    public void ButtonAttackUp()
    {
        
        // Both flags are cleared because the release does not know which attack started.
        animator.SetBool("isAttack", false);
        animator.SetBool("isMoveAttack", false);



    }
    private void Flip()
    {
        FacingRight = !FacingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

    }
}
