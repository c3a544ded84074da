/*
 * Manages an ordered chain of road segments taken from the lobby's object pool, plus an ignition
 * marker and a single arrow. A scroll fraction set through value is split across the segments in
 * order, and the ignition marker is placed along the chain at that fraction. Keyboard-style button
 * handlers grow the chain from its last segment or cut it at an index. A right-button drag moves
 * the whole controller, and the offset is then copied into each segment and child button before
 * the stage is saved. Segments and the arrow go back to the pool on removal or destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HorizontalRoadController : MonoBehaviour {
    
    /// <summary>
    /// Found once in Start and then used by the drag coroutine to convert between screen and world
    /// space, so a drag started before Start has run has no camera to work with.
    /// </summary>
    private Camera _camera;

    //terminal
    [SerializeField]
    private GameObject _ignition;
    //arrow
    private GameObject _arrow;
    //路径
    private string _prefix = string.Empty;
    public string prefix
    {
        get { return _prefix; }

        set { _prefix = value; }
    }
    /// <summary>
    /// List order is path order: each segment is initialised with its list index, and both the
    /// scroll split and GetPosition walk the list front to back.
    /// </summary>
    private List<HorizontalRoad> _lstRoad = new List<HorizontalRoad>();

    public List<HorizontalRoad> GetRoads()
    {
        return _lstRoad;
    }

    public void Start() {
        _camera = NGUITools.FindInParents<Camera>(gameObject);
    }
    public void OnDestroy(){
        RemoveAll();
        _camera = null;
        _arrow = null;
        _lstRoad.Clear();
    }

    //scroll value
    private float _value;
    public float value
    {
        get { return _value; }

        set {
            _value = value;
            // Each segment in turn takes up to one full unit of value * Count; with 3 segments and
            // value 0.5, val is 1.5, so the segments get 1, 0.5 and 0.
            float val = value * _lstRoad.Count;
            for (int i = 0; i < _lstRoad.Count; i ++) {
                //只是记录在里面,没有去判断应不应该显示
                _lstRoad[i].value = Mathf.Min(1, val);
                val = Mathf.Max(val - 1f, 0f);
            }
            // The ignition marker shows only while the scroll is strictly between 0 and 1, so it
            // is hidden at both ends and moved along the chain otherwise.
            if (_ignition != null)
            {
                if (_value > 0 && _value < 1)
                {
                    if (!_ignition.activeSelf)
                    {
                        _ignition.SetActive(true);
                    }
                    _ignition.transform.localPosition =GetPosition(_value);
                }
                else
                {
                    if (_ignition.activeSelf)
                    {
                        _ignition.SetActive(false);
                    }
                }

            }
        }
    }

    public void hideIgnition()
    {
        if (_ignition == null) 
        {
            return;
        }

        if (_ignition.activeSelf)
        {
            _ignition.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the marker if it is hidden, then places it at the given local position without going
    /// through GetPosition.
    /// </summary>
    public void changeIgnitionPosition(Vector3 vet3)
    {
        if (_ignition == null)
        {
            return;
        }

      if (!_ignition.activeSelf)
      {
         _ignition.SetActive(true);
       }
       _ignition.transform.localPosition = vet3;
    }


    public GameObject GetIgnition()
    {
        return _ignition;
    }

    public int GetRoadCount() {
        return _lstRoad.Count;

    }
    /// <summary>
    /// Returns null for an index outside the list instead of throwing.
    /// </summary>
    public RoadData GetData(int index) {
        if (index < 0 || index >= _lstRoad.Count) {
            return null;
        }
        return _lstRoad[index].GetData();
    }

    /// <summary>
    /// Truncates the chain, removing the segment at index and every segment after it, walking from
    /// the end so earlier indices stay valid.
    /// </summary>
    public void Remove(int index) {
        if (index < 0 || index >= _lstRoad.Count) {
            return;
        }

        //删除
        for (int i = _lstRoad.Count - 1; i >= index; i--)
        {
            // With no lobby instance the segment is not returned to the pool, but it is still
            // dropped from the list.
            if (NewLobbyControl.instance)
            {
                NewLobbyControl.instance.flyweights.Release(_lstRoad[i].gameObject);
            }
            _lstRoad.RemoveAt(i);
		}
    }
    /// <summary>
    /// The arrow is released first, then every remaining segment, and the list is emptied even when
    /// the pool cannot be reached.
    /// </summary>
    public void RemoveAll() {
        RemoveArrow();
        if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
        {
            foreach (HorizontalRoad road in _lstRoad)
            {
                if (road)
                {
                    NewLobbyControl.instance.flyweights.Release(road.gameObject);
                }
            }
        }
        _lstRoad.Clear();
    }

    public HorizontalRoad GetLast()
    {
        if (_lstRoad.Count == 0)
        {
            return null;
        }
        return _lstRoad[_lstRoad.Count - 1];
    }
    public void AddRoad(RoadData data){
        GameObject obj = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)FlyweightObjectIndex.ROAD);
        if (obj == null)
        {
            Logger.Log("HorizontalRoad is null.");
            return;
        }

        HorizontalRoad road = obj.GetComponent<HorizontalRoad>();
        if (_lstRoad == null)
        {
            Logger.Log("_lstRoad = null;");
        }
        if (data == null)
        {
            Logger.Log("data = null;");
        }
        if (road == null)
        {
            Logger.Log("road = null;");
        }
        // The index given to Init is the current count, so it matches the position the segment
        // takes in the list on the next line.
        road.Init(_lstRoad.Count, data, this);
        _lstRoad.Add(road);
    }
    // arrow
    public void AddArrow(){
        // At most one arrow exists; it needs at least one segment and is placed beside the last
        // one.
        if (_lstRoad == null || _lstRoad.Count == 0 || _arrow != null) {
            return;
        }
        var road = _lstRoad[_lstRoad.Count - 1];
        if (road == null) {
            return;
        }
        var newArrow = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)FlyweightObjectIndex.ARROW_RIGHT);
        if (newArrow != null) {
            newArrow.transform.parent = transform;
            newArrow.transform.localScale = Vector3.one;
            var vec = road.transform.localPosition;
            // The arrow keeps the last segment's y and z but always sits at local x 260.
            vec.x = 260;
            newArrow.transform.localPosition = vec;

            _arrow = newArrow;
            UIEventListener.Get(_arrow).onClick= OnArrowClick;

            UISprite sprite = newArrow.GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.ParentHasChanged();
            }
        }
    }
    public void RemoveArrow(){
        if (_arrow == null)
        {
            return;
        }
        if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
        {
            NewLobbyControl.instance.flyweights.Release(_arrow);
        }
        _arrow = null;
    }
    public void AddRoad(RoadCategory direction){
        HorizontalRoad lastRoad = GetLast();
        // A WEST_IN segment ends the chain, so nothing can be appended after it.
        if (lastRoad == null || lastRoad.category == RoadCategory.WEST_IN) {
            return;
        }
        RoadCategory category = RoadCategory.NONE;
        if (direction == RoadCategory.WEST_IN) {
            // WEST_IN is allowed only when the last segment's category, masked with IN, equals
            // EAST_OUT.
            if ((lastRoad.category & RoadCategory.IN) != RoadCategory.EAST_OUT) {
                return;
            }
            category = direction;
        }
        else {
            // For any other direction the last segment picks the follow-on category, and a result
            // of zero means the turn is not allowed.
            category = lastRoad.GetNextCategory(direction);
            if ((int)category == 0) {
                return;
            }
        }

        RoadData newData = new RoadData();
        //路径
        newData.prefix = lastRoad.prefix;
        newData.category = (int)category;
        // The new segment keeps the last one's prefix and starts at the position the last segment
        // gives for the chosen category.
        newData.pos = lastRoad.GetNextPosition(category);

        AddRoad(newData);
    }

    /// <summary>
    /// The fraction is spread over the segments; with 4 segments and 0.6, value is 2.4, so segment
    /// 2 gets a local fraction of 0.4, while 1 gives index 3 and a local fraction of 1 after
    /// clamping. An empty chain gives the origin.
    /// </summary>
    public Vector3 GetPosition(float val){
        if (_lstRoad.Count == 0) {
            return Vector3.zero;
        }
        val = Mathf.Clamp01(val);
        float value = val * _lstRoad.Count;
        int index = (int)value;
        index = Mathf.Clamp(index, 0, _lstRoad.Count - 1);
        float v = value - index;
        return _lstRoad[index].GetPosition(v);
    }

    public virtual void OnButtonUpArrow(int index) { }
    public virtual void OnButtonDownArrow(int index) { }
    public virtual void OnButtonLeftArrow(int index) { }
    public virtual void OnButtonRightArrow(int index) { }
    public virtual void OnButtonW(int index)
    {
        AddRoad(RoadCategory.NORTH_OUT);
    }
    
    public virtual void OnButtonS(int index)
    {
        AddRoad(RoadCategory.SOUTH_OUT); 
    }

    public virtual void OnButtonA(int index)
    {
        AddRoad(RoadCategory.WEST_OUT);
    }

    public virtual void OnButtonD(int index)
    {
        AddRoad(RoadCategory.EAST_OUT); 
    }

    public virtual void OnButtonC(int index){
        AddRoad(RoadCategory.WEST_IN);
    }

    public virtual void OnButtonComma(int index) { }
    public virtual void OnButtonPerid(int index) { }
    public virtual void OnButtonBackSpace(int index) { }
    /// <summary>
    /// Deletes the segment at index together with every segment after it.
    /// </summary>
    public void OnButtonDelete(int index)
    {
        Remove(index);
    }

    public void OnMouseMove() {
        StartCoroutine(_OnMouseMove());
    }

    /// <summary>
    /// Follows the mouse for as long as the right button is held, and runs one step per frame.
    /// </summary>
    IEnumerator _OnMouseMove() {
        Vector3 p = _camera.WorldToScreenPoint(transform.position);
        // The offset between the controller and the cursor's world point, at the controller's
        // screen depth, keeps the grabbed spot under the cursor and stops it from jumping.
        Vector3 offset = transform.position - _camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, p.z));
        
        while (Input.GetMouseButton(1))
        {
            Vector3 mp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, p.z);
            Vector3 sp = _camera.ScreenToWorldPoint(mp) + offset;
            transform.position = sp;
            yield return null;
        }

        // After release, the drag offset is moved into the segments so that their stored positions
        // change before the stage is saved.
        UpdateMove();

        if(HorizontalStageController.instance != null)
        {
            HorizontalStageController.instance.SaveStage();
        }
    }

    /// <summary>
    /// Moves the controller's local offset into each segment and each HorizontalButton child, then
    /// resets the controller to zero, so the children keep their on-screen places.
    /// </summary>
    public void UpdateMove() {
        // With no segments the controller keeps its moved position, because nothing else can take
        // the offset.
        if (_lstRoad.Count == 0) {
            return;
        }
        var vet3 = transform.localPosition;
        transform.localPosition = Vector3.zero;
        foreach (HorizontalRoad road in _lstRoad) {
            road.transform.localPosition += vet3;
            road.AttuneToWindow();
        }
        var buttons = GetComponentsInChildren<HorizontalButton>();
        if (buttons != null)
        {
            foreach (var button in buttons)
            {
                button.transform.localPosition += vet3;
            }
        }
    }

    /// <summary>
    /// Gives the stage scroll view a small negative-x momentum and then runs its drag-finished
    /// handling.
    /// </summary>
    public void OnArrowClick(GameObject obj)
    {
        HorizontalStageController.instance._scroll.currentMomentum = new Vector3(-0.1f, 0f, 0f);
        HorizontalStageController.instance.OnDragFinished(false);
    }
}
