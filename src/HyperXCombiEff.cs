/*
 * Starts and stops a paired particle effect. LoadParticle plays the ParticleSystem and turns on
 * the legacy emitter. UnLoadParticle stops the system, turns off emission and clears live
 * particles. Each reference is null-checked, so either one may be left unassigned.
 */
using UnityEngine;

public class HyperXCombiEff : MonoBehaviour
{
    public ParticleSystem _flower;
    public ParticleEmitter _spark;

    private void OnDestroy()
    {
        _flower = null;
        _spark = null;
    }

    public void LoadParticle()
    {
        if (_flower)
        {
            _flower.Play();
        }

        if (_spark)
        {
            _spark.emit = true;
        }
    }

    public void UnLoadParticle()
    {
        if (_flower)
        {
            _flower.Stop();
        }

        if (_spark)
        {
            _spark.emit = false;
            _spark.ClearParticles();
        }
    }
}
