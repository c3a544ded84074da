/*
 * After base Start runs, passes the material's main texture width and height to the Sprite pixel
 * setters when fitSize is set.
 */
using UnityEngine;

public class PlainImage : Sprite
{
    [SerializeField]
    private bool fitSize = true;

    public override void Start()
    {
        base.Start();
        if (fitSize)
        {
            Texture mainTex = this.GetComponent<Renderer>().sharedMaterial.mainTexture;
            SetPixelDimensions(mainTex.width, mainTex.height);
            SetLowerLeftPixel(0, mainTex.height);
        }
    }
}
