/*
 * Shows a popup that announces a function, with its title, description and image taken from the id
 * of the bean given to SetFunc. SetFunc must run before Close, which unloads that image, and
 * before OnClosed, which hands the same bean to FuncOpenHelper.
 */
using UnityEngine;

public class FuncOpenPopup : LPCommonPopup
{
    [SerializeField]
    private UILabel _title;
    [SerializeField]
    private UITexture _img;
    [SerializeField]
    private UILabel _desc;

    private FunctionBean _func;

    public override void Awake()
    {
        base.Awake();
        _closed = OnClosed;
    }

    public void SetFunc(FunctionBean func)
    {
        _func = func;
        // For id 5 the keys are lb_func_5_open_title and lb_func_5_open_desc.
        _title.text = Localization.Get("lb_func_" + _func.id + "_open_title");
        _desc.text = Localization.Get("lb_func_" + _func.id + "_open_desc");
        _img.mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.FUNC_OPEN_IMG, _func.id.ToString()) as Texture2D;
    }

    public void Close()
    {
        LPDownload.instance.Unload(LPDownload.eResourceType.FUNC_OPEN_IMG, _func.id.ToString());
        OnClosePopupButtonClicked();
    }

    private void OnClosed()
    {
        FuncOpenHelper.instance.OnFuncOpenPopupClosed(_func);
    }
}
