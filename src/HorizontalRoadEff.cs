// 循环光效，挂脚本创建循环线条光效  走完了自动停止

using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the "lb_allgold_road" animation once along a road piece, rotated to match its category,
/// then hides itself.
/// </summary>
public class HorizontalRoadEff : MonoBehaviour
{
    [SerializeField]
    Animation _light = null;
    [SerializeField]
    Transform _anchor = null;

    private Coroutine _showCoroutine = null;

    /// <summary>
    /// True while the anchor is active, that is from SetRoadEff until the clip ends or HideRoadEff
    /// runs.
    /// </summary>
    public bool isPlaying { get { return _anchor.gameObject.activeSelf; } }

    public void OnDestroy()
    {
        _light = null;
        _anchor = null;
    }

    //隐藏循环光效
    public void HideRoadEff()
    {
        // Stopping the coroutine first keeps it from hiding the anchor later.
        if (_showCoroutine != null)
        {
            StopCoroutine(_showCoroutine);
            _showCoroutine = null;
        }

        if (_light)
        {
            _light.Stop("lb_allgold_road");
        }

        if (_anchor)
        {
            _anchor.gameObject.SetActive(false);
        }
    }

    //设置道路的旋转朝向
    public void SetRoadEff(RoadCategory category, Vector3 globalPosition)
    {
        transform.position = globalPosition;

        // Each category sets a fixed rotation of the anchor.
        switch (category)
        {
            case RoadCategory.EINO:
                _anchor.localEulerAngles = new Vector3(0, 180, 180);
                break;
            case RoadCategory.EISO:
                _anchor.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case RoadCategory.NIEO:
                _anchor.localEulerAngles = new Vector3(0, 0, 270);
                break;
            case RoadCategory.NIWO:
                _anchor.localEulerAngles = new Vector3(0, 180, 270);
                break;
            case RoadCategory.SIEO:
                _anchor.localEulerAngles = new Vector3(0, 180, 90);
                break;
            case RoadCategory.SIWO:
                _anchor.localEulerAngles = new Vector3(0, 0, 90);
                break;
            case RoadCategory.WINO:
                _anchor.localEulerAngles = new Vector3(0, 0, 180);
                break;
            case RoadCategory.WISO:
                _anchor.localEulerAngles = new Vector3(0, 180, 0);
                break;
            // Any other category keeps the previous rotation.
            default:
                break;
        }

        //need to active the game object
        _anchor.gameObject.SetActive(true);
        // The handle is stored so HideRoadEff can stop this run.
        _showCoroutine = StartCoroutine(_ShowRoadEff());
    }

    IEnumerator _ShowRoadEff()
    {
        _light.Play("lb_allgold_road");

        // Waits the clip's full length before hiding the anchor.
        yield return new WaitForSeconds(_light["lb_allgold_road"].length);

        _anchor.gameObject.SetActive(false);
    }
}
