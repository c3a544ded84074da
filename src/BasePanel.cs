/*
 * Base class for Unity panels that track a four-step lifecycle in one state field. Init sets
 * Initialize, ReqData sets WaitingData, SetPanelData sets Already, and Clear returns the panel to
 * Unavailable. Subclasses override these virtual steps and the CurrState property.
 */
using System;
using UnityEngine;
using XLua;

public abstract class BasePanel : MonoBehaviour
{
    protected Enum_PanelState _currState = Enum_PanelState.Unavailable;

    [HotFix]
    protected BasePanel()
    {
    }

    [BlackList, DoNotGen]
    public virtual Enum_PanelState CurrState
    {
        get
        {
            return this._currState;
        }
        set
        {
            this._currState = value;
        }
    }

    [HotFix]
    public virtual void Clear()
    {
        this.CurrState = Enum_PanelState.Unavailable;
    }

    [HotFix]
    protected virtual void OffNetHandler()
    {
        // Writes the field directly, so an override of the CurrState setter does not run on this
        // path.
        this._currState = Enum_PanelState.Already;
    }

    [HotFix]
    private void OnDisable()
    {
    }

    [HotFix]
    private void OnEnable()
    {
    }

    [HotFix]
    public virtual void ReqData()
    {
        this.CurrState = Enum_PanelState.WaitingData;
    }

    [HotFix]
    public virtual void SetPanelData(params object[] params_)
    {
        this.CurrState = Enum_PanelState.Already;
    }

    [HotFix]
    public virtual void Init(object value)
    {
        this.CurrState = Enum_PanelState.Initialize;
    }

    [Serializable]
    public enum Enum_PanelState
    {
        Unavailable,
        Initialize,
        WaitingData,
        Already
    }
}
