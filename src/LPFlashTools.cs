/*
 * Lights up a set of GameObjects in timed patterns by switching their active state. OnEnable hides
 * every light and starts one coroutine picked by lightType: a forward chase, a paired chase, or
 * blinking the whole set. Each coroutine does one step, waits _interval seconds, and starts a new
 * copy of itself while isPlay is true. OnDisable clears isPlay so the chain stops at its next
 * check. _index holds the chase position between steps and is not reset on enable.
 */
using UnityEngine;
using System.Collections;

public class LPFlashTools : MonoBehaviour {

    [SerializeField]
    private float _interval;

    [SerializeField]
    private float _delay;

    [SerializeField]
    private int _lightCount;

    [SerializeField]
    private System.Collections.Generic. List<GameObject> _lightList = new System.Collections.Generic.List<GameObject>();

    [SerializeField]
    private LIGHTTYPE lightType;

    /// <summary>
    /// OnEnable sets this to true whatever the inspector holds.
    /// </summary>
    [SerializeField]
    private bool isPlay = true;

    private bool isShow;

    private int _index = 0;

    void OnEnable()
    {
        //初始化
        isPlay = true;
        ShowHideImage(false);

        switch(lightType)
        {
            case LIGHTTYPE.ORDERONE:
                StartCoroutine(ShowOrderOne());
                break;
            case LIGHTTYPE.ORDERTWO:
                StartCoroutine(ShowOrderTwo());
                break;
            case LIGHTTYPE.SHOWHIDE:
                StartCoroutine(ShowHide());
                break;
            default:
                StartCoroutine(ShowOrderOne());
                isShow = true;
                break;
        }
    }

    void OnDisable()
    {
        isPlay = false;
    }

    // 整体闪烁
    IEnumerator ShowHide()
    {
        // isShow flips each step and is not reset in OnEnable. The first blink after re-enabling
        // therefore depends on the value left from the last run or from the default branch.
        if (isShow)
        {
            isShow = false;
        }
        else
        {
            isShow = true;
        }

        ShowHideImage(isShow);

        yield return new WaitForSeconds(_interval);

        if (isPlay)
        {
            StartCoroutine(ShowHide());
        }
    }

    IEnumerator ShowOrderTwo()
    {
        ShowImageOrderTwo();

        yield return new WaitForSeconds(_interval);

        if (isPlay)
        {
            StartCoroutine(ShowOrderTwo());
        }
    }

    void ShowImageOrderTwo()
    {
        // The list needs at least one light, because every index is taken modulo its count.
        if(_lightList != null)
        {
            int count = _lightList.Count;

            for (int i = 0; i < _lightCount; i++)
            {
                // Only the lit positions move with i; the off positions depend on _index alone.
                // With 12 lights, _lightCount 1 and _index 0, the first block turns off 10, 9, 2
                // and 3 and turns on 0 and 1. The second block turns off 4, 3, 8 and 9 and turns
                // on 6 and 7.
                int index1 = (_index - 2 + count) % count;
                int index1N = (_index - 3 + count) % count;
                int index2 = (_index + _lightCount * i) % count;
                int index3 = (_index + 1 + _lightCount * i) % count;
                int index4 = (_index + 2) % count;
                int index4N = (_index + 3) % count;

                _lightList[index1].SetActive(false);
                _lightList[index1N].SetActive(false);
                _lightList[index2].SetActive(true);
                _lightList[index3].SetActive(true);
                _lightList[index4].SetActive(false);
                _lightList[index4N].SetActive(false);

                int index1_N = (_index - 8 + count) % count;
                int index1N_N = (_index - 9 + count) % count;
                int index2_N = (_index + 6 + _lightCount * i) % count;
                int index3_N = (_index + 7 + _lightCount * i) % count;
                int index4_N = (_index + 8) % count;
                int index4N_N = (_index + 9) % count;

                _lightList[index1_N].SetActive(false);
                _lightList[index1N_N].SetActive(false);
                _lightList[index2_N].SetActive(true);
                _lightList[index3_N].SetActive(true);
                _lightList[index4_N].SetActive(false);
                _lightList[index4N_N].SetActive(false);
            }

            // Advances the chase by one and wraps, e.g. with 12 lights index 11 becomes 0.
            _index = ++_index % count;
        }
    }

    IEnumerator ShowOrderOne()
    {

        ShowImageOrderOne();

        yield return new WaitForSeconds(_interval);

        if (isPlay)
        {
            StartCoroutine(ShowOrderOne());
        }
    }

    void ShowImageOrderOne()
    {
        if(_lightList != null)
        {
            int count = _lightList.Count;

            for (int i = 0; i < _lightCount; i++)
            {
                // _lightCount sets both how many lights are lit and their spacing. With 12 lights,
                // _lightCount 3 and _index 0, lights 0, 3 and 6 turn on and their neighbours 11,
                // 1, 2, 4, 5 and 7 turn off.
                int index1 = (_index + _lightCount * i) % count;
                int index2 = (index1 - 1 + count) % count;
                int index3 = (index1 + 1) % count;

                _lightList[index1].SetActive(true);
                _lightList[index2].SetActive(false);
                _lightList[index3].SetActive(false);
            }

            _index = ++_index % count;
        }
    }

    // 遍历light组件父物体（显隐切换）
    void ShowHideImage(bool isShow)
    {
        if(_lightList != null)
        {
            int i = 0;
            int count = _lightList.Count;

            while (i < count)
            {
                _lightList[i].SetActive(isShow);
                i++;
            }
        }
    }

    void OnDestroy()
    {
        //清理
        _index = 0;
        _delay = 0;
        _interval = 0;
        StopCoroutine("Show");
    }
}
