/*
 * Runs a panel of head icons in which one is selected at a time. Init numbers the icons and wires
 * their clicks. Show marks the icon that matches LPCommon.HeadID and draws the panel above
 * parentPanel. A click reselects and passes the icon's Index to HeadIconClickHandler. Show acts
 * only from Close and Hide only from Show, so repeated calls do nothing.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class HeadIconPanel : MonoBehaviour {
public HeadIcon[] btnLst;

public UIPanel parentPanel;

UIPanel mUIPanel;

public Action<int> HeadIconClickHandler;

Action CompleteHandler;

public enum EffectState : int {Close, Show}

public void Init() {
    int index;
    for (index = 0; index < btnLst.Length; index++) {
        // Indices start at 1. The third entry gets Index 3, the value passed to
        // HeadIconClickHandler and compared with LPCommon.HeadID.
        btnLst[index].Index = index + 1;
        UIEventListener.Get(btnLst[index].gameObject).onClick = OnHeadIconClick;
    }
    // Init must run before Show, because Show writes mUIPanel.depth.
    mUIPanel = GetComponent<UIPanel>();
}

void OnHeadIconClick(GameObject head) {
    HeadIcon component;
    System.Int32 index;
    component = head.GetComponent<HeadIcon>();

    index = component.Index;
    for (int i = 0; i < btnLst.Length; i++) {
    btnLst[i].Selected = (btnLst[i].Index == index);
    }
    if (index != -1) {
    HeadIconClickHandler(index);
    }
}

public EffectState CurrState { get; set; }

public void Show(System.Action startHandler = null, System.Action completeHandler = null) {
    if (CurrState != EffectState.Close) {
    return;
    }
    ResetIconSelected();

    // One above parentPanel, so this panel draws over it.
    mUIPanel.depth = parentPanel.depth + 1;
    if (startHandler != null) {
    startHandler();
    }
    gameObject.SetActive(true);

    CompleteHandler = completeHandler;

    CurrState = EffectState.Show;
}

void ResetIconSelected() {
    int index;
    for (index = 0; index < btnLst.Length; index++) {
        btnLst[index].Selected = btnLst[index].Index == LPCommon.HeadID;
    }
}

public void Hide(System.Action startHandler = null, System.Action completeHandler = null) {
    if (CurrState != EffectState.Show) {
    return;
    }
    if (startHandler != null) {
    startHandler();
    }
    gameObject.SetActive(false);

    CompleteHandler = completeHandler;

    CurrState = EffectState.Close;

    Clear();
}

public void Clear() {
    if (CurrState != EffectState.Close) {
    CurrState = EffectState.Close;
    }
    if (gameObject.activeSelf) {
    gameObject.SetActive(false);
    }
}
}
