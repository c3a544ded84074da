#if !XLUA_GENERAL && !MONO_XLUA_ALLEGACY
using XLua;
#endif
using UnityEngine;

public class MyUICamera : MonoBehaviour
{
    public Camera _camera;


    void Awake()
    {
        if (!_camera)
        {
            _camera = GetComponent<Camera>();
        }

        AdjustViewPort(_camera);
    }

    public static void AdjustViewPort(Camera camera)
    {
        float fRatio = (float)Screen.height/Screen.width;
        float fOrgRatio = 1.775f;


        if ((fRatio <= fOrgRatio + 0.05f) && fRatio > 1.5f)
        {
            float fOrigrtho = (((float) Screen.height*640/Screen.width)*0.5f);

            camera.orthographicSize = Mathf.Min(fOrigrtho, (568));
			camera.aspect = (float) Screen.width/(float) Screen.height;
            camera.rect = new Rect(0, 0, 1, 1);
        }
        else
        {
            camera.orthographicSize = 568;
            camera.aspect = (float)Screen.width / (float)Screen.height;
            camera.rect = new Rect(0, 0, 1, 1);
        }
    }
}
