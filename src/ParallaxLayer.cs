/*
 * Shifts a layer horizontally by the camera's movement times parallaxFactor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxLayer : MonoBehaviour
{
    public float parallaxFactor;

    public void Move(float delta)
    {
        Vector3 newPos = transform.localPosition; //current position
        // delta is old x minus new x. A camera move of +2 gives delta -2, so with factor 0.5 the
        // layer moves +1 and follows the camera at half speed.
        newPos.x -= delta * parallaxFactor;

        transform.localPosition = newPos;
    }
}
