/*
 * Runs the camera image through a material whose "_colorTransform" matrix is picked from the
 * "ColorBlind" player preference. UpdateMaterial is private and is called only from Start, so the
 * preference is read once per component instance. The "Normal" preference, an empty or missing
 * value, or an unknown value writes the identity matrix and disables the component, so Unity stops
 * calling OnRenderImage and no blit runs. Any other listed preset leaves the component enabled,
 * and each frame's image is blitted through the material.
 */
using UnityEngine;

public class ColorBlindnessFilter : MonoBehaviour
{

    /// <summary>
    /// Must be assigned before Start; when it is null, UpdateMaterial returns at once and leaves
    /// the component enabled.
    /// </summary>
    public Material material;

    // Use this for initialization
    void Start()
    {
        UpdateMaterial();

    }

    // Postprocess the image
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (material != null)
        {
            Graphics.Blit(source, destination, material);
        }
    }

    void UpdateMaterial()
    {
        if (material == null)
            return;

        // PlayerPrefs.GetString returns an empty string for a missing key, which the next check
        // treats the same as "Normal".
        string name = PlayerPrefs.GetString("ColorBlind");

        if (string.IsNullOrEmpty(name))
            name = "Normal";

        switch (name)
        {
            case "Normal":
                {
                    var colorTransform = Matrix4x4.identity;
                    material.SetMatrix("_colorTransform", colorTransform);
                    // Disabling the behaviour stops OnRenderImage calls, so the identity case
                    // costs no extra blit per frame.
                    enabled = false;
                }
                break;

            case "Red":
                {
                    Matrix4x4 colorTransform = Matrix4x4.identity;
                    // Each preset overwrites the first three columns of an identity matrix and
                    // keeps column 3 as (0,0,0,1). Within each column the entries sum to 1; for
                    // example, 0.692 + 0.308 = 1.
                    colorTransform.SetColumn(0, new Vector4(0.692F, 0.308F, 0.000F, 0f));
                    colorTransform.SetColumn(1, new Vector4(0.4455f, 0.5545f, 0.000F, 0f));
                    colorTransform.SetColumn(2, new Vector4(0.000F, 0.1835f, 0.8165f, 0f));
                    colorTransform.SetColumn(3, new Vector4(0f, 0f, 0f, 1f));
                    material.SetMatrix("_colorTransform", colorTransform);
                }
                break;

            case "Blue":
                {
                    Matrix4x4 colorTransform = Matrix4x4.identity;
                    colorTransform.SetColumn(0, new Vector4(0.950F, 0.050F, 0.000F, 0f));
                    colorTransform.SetColumn(1, new Vector4(0.000F, 0.433F, 0.567f, 0f));
                    colorTransform.SetColumn(2, new Vector4(0.000F, 0.475F, 0.525f, 0f));
                    colorTransform.SetColumn(3, new Vector4(0f, 0f, 0f, 1f));
                    material.SetMatrix("_colorTransform", colorTransform);
                }
                break;

            case "Green":
                {
                    Matrix4x4 colorTransform = Matrix4x4.identity;
                    colorTransform.SetColumn(0, new Vector4(0.835F, 0.165F, 0.000F, 0f));
                    colorTransform.SetColumn(1, new Vector4(0.1696f, 0.8304f, 0.000F, 0f));
                    colorTransform.SetColumn(2, new Vector4(0.000F, 0.1104f, 0.8896f, 0f));
                    colorTransform.SetColumn(3, new Vector4(0f, 0f, 0f, 1f));
                    material.SetMatrix("_colorTransform", colorTransform);
                }
                break;

            // Unrecognised preference strings behave exactly like "Normal".
            default:
                {
                    Matrix4x4 colorTransform = Matrix4x4.identity;
                    material.SetMatrix("_colorTransform", colorTransform);
                    enabled = false;
                }
                break;
        }

    }


}
