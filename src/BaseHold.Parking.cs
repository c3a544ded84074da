/*
 * Plays short positional effects for a hold: a four-frame crack flash and trail animations
 * ("parking") that are moved to a destination, played, then cleared and removed. The trail
 * coroutines fetch a TrailAnimation by indexer, wait for its length plus a caller delay, then
 * reset it and call RemoveObject. The bonus-block variant also raises the stage's hyperBangCount
 * and Jewel.readyCount while the trail plays.
 */
using System.Collections;
using UnityEngine;

public partial class BaseHold : StageObject
{
    IEnumerator _crackFrames(int frame)
    {
        crack.gameObject.SetActive(true);
        crack.SetFrame("Crack", frame);
        yield return new WaitForSeconds(0.05f);
        crack.SetFrame("Crack", frame + 1);
        yield return new WaitForSeconds(0.05f);
        crack.SetFrame("Crack", frame + 2);
        yield return new WaitForSeconds(0.05f);
        crack.SetFrame("Crack", frame + 3);
        yield return new WaitForSeconds(0.05f);
        crack.gameObject.SetActive(false);
    }

    IEnumerator _parkingHyper(Fly.Indexer type, Vector3 dest, bool checkBoosterReady, float delay)
    {
        var part = GetObject<TrailAnimation>(type);

        if (part)
        {
            dest.z -= 200f;
            part.gameObject.transform.position = dest;

            part.Clear();
            part.Play();
            yield return new WaitForSeconds(part.length + delay);
            part.Clear();
            part.ResetPosition();

            RemoveObject(type);
        }

        yield return null;
    }

    public IEnumerator _parkingHyperPackageForBonusBlock(Fly.Indexer type, Vector3 dest, bool checkBoosterReady, float delay)
    {
        var part = GetObject<TrailAnimation>(type);
        // Waits one frame before touching the shared counters or the trail.
        yield return 0;

        if (part)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            dest.z -= 200f;
            part.gameObject.transform.position = dest;

            part.Clear();
            part.Play();
            yield return new WaitForSeconds(part.length + delay);
            part.Clear();
            part.ResetPosition();

            RemoveObject(type);

            Jewel.readyCount--;
            _stage.hyperBangCount--;
        }

        yield return null;
    }

}
