using System.Collections;
using UnityEngine;

// Stray: BaseHold.play_effectCapture from another version (it uses TrailAnimation.index and
// CaptureEgg, which this version's TrailAnimation does not have); nothing calls it.
public partial class BaseHold : StageObject
{
    IEnumerator play_effectCapture(Fly.Indexer type, TrailAnimation component, Vector3 dest, float delay)
    {
        Speaker.instance.Play(SoundTags.IG_FX_EGG_RELEASE);
        GameObject anim = GetObject(type);
        var pos = transform.position;
        pos.z -= 45;
        anim.transform.position = pos;
        PackedSprite sprite = anim.GetComponentInChildren<PackedSprite>();
        sprite.SetFrame((int)component.index, 0);
        sprite.color.a = 1;

        var ani = anim.GetComponentInChildren<UnityEngine.Animation>();
        if (ani != null)
        {
            ani.Play("EggEscape");
            yield return new WaitForSeconds(ani["EggEscape"].length);
        }
        else
        {
            // A zero destination skips the flight, and the capture still fires after the animation
            // branch.
            if (dest != Vector3.zero)
            {
                var delta = dest - pos;
                delta.x = delta.x - 25;
                delta.z = 0;
                var time = 0.04f * delta.magnitude;
                int steps = (int)time;
                // Unlike the egg crack, the per-step wait is scaled by the caller's delay, and
                // zero steps fails here in the same way.
                var deltaTime = delay * time / steps;

                Logger.Log("delta.sqrMagnitude = " + delta.sqrMagnitude + ", time = " + time);
                var deltaPos = delta / steps;

                for (int i = 0; i < steps; ++i)
                {
                    anim.transform.position += deltaPos;
                    yield return new WaitForSeconds(deltaTime);
                }
            }
        }

        component.CaptureEgg();

        var d = 0.025f;
        for (int i = 0; i < 40; ++i)
        {
            sprite.color.a -= d;
            yield return new WaitForSeconds(0.01f);
        }

        Destroy(anim);
        anim = null;
    }
}
