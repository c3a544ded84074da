/*
 * Panel that stores the rank list it is given. SetPanelData runs the base handling, then casts the
 * first parameter to RES_GetLevelRankList. A different type or an empty parameter array makes the
 * cast or the index throw.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;

public class AwardRecodeListContainer : BasePanel
{
    [SerializeField]
    private UIButton _firstPlayerButton;
    [SerializeField]
    private UIDragPanelWithPaging scrollView;

    public const int PageCount = 30;

    private Vector3 _dragPanelPos;

    private RES_GetLevelRankList _rankData;
    private List<RES_LevelRankListData> dataLst;

    private int maxPage = 1;
    private int currPage;

    short beforeCurrentIndex = 0;

    UIPanel _panel;
    int _curMinPage = 0;
    int _curMaxPage = 0;
    int _pageCount = 4;
    float _cellHeight = 122;
    int _dir;

    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);

        RES_GetLevelRankList data = (RES_GetLevelRankList)params_[0];        
        _rankData = data;
    }
}
