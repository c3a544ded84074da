/*
 * Base behaviour for objects placed in the horizontal lobby. Init lays an object out from a
 * LobbyData record under an anchor, and GetData writes position, scale and rotation back into a
 * record from the overridable MakeNewData. While the level editing tool exists, a left press
 * routes key presses to virtual handlers and a right press drags the object. Both paths end by
 * saving the stage.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 横版模式的场景应该使用的脚本。
/// </summary>
public class HorizontalObject : MonoBehaviour
{
    public const int MIN_LAYER = 4;
    public const int MAX_LAYER = 19;

    //相机
    private Camera _camera;
    /// <summary>
    /// Scale and rotation live on separate child transforms. Either may be unassigned, so Init and
    /// GetData skip the matching value when it is null.
    /// </summary>
    [SerializeField]
    private Transform _scale;   // 用于缩放
    [SerializeField]
    public Transform _rotate;   // 用于转动

    public Vector3 scale
    {
        get
        {
            return _scale.localScale;
        }
        set
        {
            _scale.localScale = value;
        }
    }

    public virtual Vector3 rotate
    {
        get
        {
            return _rotate.localEulerAngles;
        }
        set
        {
            _rotate.localEulerAngles = value;
        }
    }

    // 此回调方法子类重写的话，子类记得必须要调用基类的此方法
    public virtual void OnDestroy()
    {
        _camera = null;
        _scale = null;
        _rotate = null;
    }

    public virtual void Start()
    {
        // Finds the nearest Camera on this object or its parents. The drag coroutine reads it, so
        // Start must have run before a drag.
        _camera = NGUITools.FindInParents<Camera>(gameObject);
    }

    // 初始化的时候，增加基类的一些基本属性的调整
    public virtual void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        // The parent assignment keeps the world pose, so the local position is overwritten from
        // the record right after. The root scale is reset to one because the stored scale belongs
        // to _scale.
        transform.parent = anchor;
        transform.localPosition = data.pos;
        transform.localScale = Vector3.one;

        if (_scale != null)
        {
            scale = data.scale;
        }

        if (_rotate != null)
        {
            rotate = data.rotate;
        }
    }

    //存储
    public virtual LobbyData MakeNewData()
    {
        LobbyData data = new LobbyData();
        return data;
    }

    public virtual LobbyData GetData()
    {
        // The record comes from the virtual MakeNewData so subclasses can return their own type.
        // The saved position is local to the anchor.
        LobbyData data = MakeNewData();
        data.pos = transform.localPosition;
        if (_scale != null)
        {
            data.scale = scale;
        }

        if (_rotate != null)
        {
            data.rotate = rotate;
        }
        return data;
    }

    public void OnButtonPressed()
    {
        if (NewStageLevelTool.instance != null)
        {
            // The right button is tested first, so pressing both buttons in the same frame starts
            // only the drag.
            if (Input.GetMouseButtonDown(1))
            {
                OnMouseMove();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                StartCoroutine(_onButtonPressed());
            }
        }
    }

    IEnumerator _onButtonPressed()
    {
        // Loops while the left button is held. The yield comes before the key checks, so keys are
        // first read on the next frame, and the else-if chain handles at most one key per frame,
        // in the order listed.
        while (Input.GetMouseButton(0))
        {
            yield return null;

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                OnButtonUpArrow();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                OnButtonDownArrow();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                OnButtonRightArrow();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                OnButtonLeftArrow();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {
                OnButtonW();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                OnButtonS();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                OnButtonA();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                OnButtonD();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.C))
            {
                OnButtonC();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.Comma))
            {
                OnButtonComma();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.Period))
            {
                OnButtonPerid();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.Backspace))
            {
                OnButtonBackSpace();
                continue;
            }
            else if (Input.GetKeyDown(KeyCode.Delete))
            {
                // Delete releases the object and leaves the loop at once. Every other exit waits
                // for the left button to be let go, and either way the stage is saved once below.
                OnButtonDelete();
                break;
            }
        }

        if (HorizontalStageController.instance != null)
        {
            HorizontalStageController.instance.SaveStage();
        }
    }


    /// <summary>
    /// Empty hooks for subclasses. Each fires once per key press during a held left click.
    /// </summary>
    public virtual void OnButtonUpArrow()
    {

    }

    public virtual void OnButtonDownArrow()
    {

    }

    public virtual void OnButtonLeftArrow()
    {

    }

    public virtual void OnButtonRightArrow()
    {

    }

    public virtual void OnButtonW()
    {

    }

    public virtual void OnButtonS()
    {

    }

    public virtual void OnButtonA()
    {

    }

    public virtual void OnButtonD()
    {

    }

    public virtual void OnButtonC()
    {

    }

    public virtual void OnButtonComma()
    {

    }

    public virtual void OnButtonPerid()
    {

    }

    public virtual void OnButtonBackSpace()
    {

    }

    public virtual void OnButtonDelete()
    {
        Logger.Log("OnButtonDelete");
        if (NewLobbyControl.instance)
        {
            // Returns the object through the lobby control's flyweights.Release. Nothing happens
            // when there is no lobby control.
            NewLobbyControl.instance.flyweights.Release(gameObject);
        }
    }

    public virtual void OnMouseMove()
    {
        StartCoroutine(_OnMouseMove());
    }

    IEnumerator _OnMouseMove()
    {
        // The offset is the gap between the object and the cursor's world point at the object's
        // depth, so the object keeps the spot where it was grabbed. For example, with the object
        // at x 2 and the cursor at x 1.5, the offset is 0.5, and moving the cursor to x 3 puts the
        // object at x 3.5.
        Vector3 screenSpace = _camera.WorldToScreenPoint(transform.position);
        Vector3 offset = transform.position -
            _camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenSpace.z));

        while (Input.GetMouseButton(1))
        {

            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x,
                Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = _camera.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = curPosition;

            yield return null;
        }

        if (HorizontalStageController.instance != null)
        {
            HorizontalStageController.instance.SaveStage();
        }

        yield return null;
    }

    /// <summary>
    /// This does not check for the level editing tool. It releases the object and saves the stage
    /// whenever called.
    /// </summary>
    public virtual void OnButtonDoubleClicked()
    {
        if (NewLobbyControl.instance)
        {
            NewLobbyControl.instance.flyweights.Release(gameObject);
        }

        if (HorizontalStageController.instance != null)
        {
            HorizontalStageController.instance.SaveStage();
        }
    }
}
