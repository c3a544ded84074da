/*
 * Plays a boss-break effect: Start hides three lights, and Play shakes the image while a coroutine
 * turns the lights on in order. OnDestroy clears every reference.
 */
using UnityEngine;
using System.Collections;

public class BreakBoss : MonoBehaviour
{
    public GameObject _image;
    public GameObject _lightA;
    public GameObject _lightB;
    public GameObject _lightC;

    private void OnDestroy()
    {
        _image = null;
        _lightA = null;
        _lightB = null;
        _lightC = null;
    }

    // Use this for initialization
    public void Start()
    {
        _lightA.SetActive(false);
        _lightB.SetActive(false);
        _lightC.SetActive(false);
    }

    public void Play()
    {
        StartCoroutine(_animation());

        Shake.Do(_image, new Vector3(10f, 0f, 0f), 30, 2f, 0);
    }

    IEnumerator _animation()
    {
        // The lights turn on at 0.5s, 1.0s and 1.5s after Play, and each stays on.
        yield return new WaitForSeconds(0.5f);
        _lightA.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        _lightB.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        _lightC.SetActive(true);
    }
}
