/*
 * Moves each child ParallaxLayer whenever the ParallaxCamera reports a horizontal shift. Start
 * subscribes to the camera's onCameraTranslate and collects the layers once. If no camera is
 * assigned and the main camera has no ParallaxCamera, nothing ever moves.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxBackground : MonoBehaviour
{
    List<ParallaxLayer> parallaxLayers = new List<ParallaxLayer>();
    public ParallaxCamera parallaxCamera;

    void Start()
    {
        if (parallaxCamera == null)
            parallaxCamera = Camera.main.GetComponent<ParallaxCamera>();
        if (parallaxCamera != null)
            parallaxCamera.onCameraTranslate += Move;

        SetLayers();
    }

    void SetLayers()
    {
        parallaxLayers.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            ParallaxLayer layer = transform.GetChild(i).GetComponent<ParallaxLayer>();

            if (layer != null)
            {
                // Names use the child index, so children without a ParallaxLayer leave gaps such
                // as Layer-0, Layer-2.
                layer.name = "Layer-" + i;
                parallaxLayers.Add(layer);
            }
        }
    }

    void Move(float delta)
    {
        foreach (ParallaxLayer layer in parallaxLayers)
        {
            layer.Move(delta); 
        }
    }

    
    
}
