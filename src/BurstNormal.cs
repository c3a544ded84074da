/*
 * Turns on emission for two legacy particle emitters when asked, and OnDestroy drops both
 * references.
 */
using UnityEngine;

public class BurstNormal : MonoBehaviour
{
    public ParticleEmitter _circle;
    public ParticleEmitter _effstar;

    void OnDestroy()
    {
        _circle = null;
        _effstar = null;
    }

    public void LoadParticle()
    {
        _circle.emit = true;
        _effstar.emit = true;
    }
}
