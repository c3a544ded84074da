/*
 * Shows one selectable head icon. Setting Selected switches which of two backgrounds and two icon
 * objects are active, so one object of each pair is visible.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class HeadIcon : MonoBehaviour {
public UISprite icon;

public UnityEngine.GameObject unselectIcon;

public UnityEngine.GameObject selectIcon;

public UnityEngine.GameObject unselectBg;

public UnityEngine.GameObject selectBg;

[HideInInspector] public Int32 Index = 1;

bool _selected;

public Boolean Selected {
    get {
        return _selected;
    }
    set {
        _selected = value;

        unselectBg.SetActive(!_selected);

        selectBg.SetActive(_selected);

        unselectIcon.SetActive(!_selected);

        selectIcon.SetActive(_selected);
    }
}
}
