/*
 * Drives a board piece with a turn countdown that targets its hold and then devours the jewels
 * there and on the neighbouring holds. SetInfo binds the hold and resets the visuals. BujangTarget
 * highlights the hold for one target animation, then calls back. DevourNeighbor plays the appear,
 * devour and quiet sequence, holding Jewel.readyCount up for most of it.
 */
using UnityEngine;
using System.Collections;

public class Bujang : MonoBehaviour {

	[SerializeField]
	BaseHold _basehold;
	[SerializeField]
	Animation _animShown;
	[SerializeField]
	Animation _animDevour;
	[SerializeField]
	Animation _animQuiet;
	[SerializeField]
	Animation _animTarget;
	[SerializeField]
	Animation[] _animEffects;
	[SerializeField]
	GameObject _stretch;
	[SerializeField]
	GameObject _gathering;
	[SerializeField]
	GameObject _mouse;
	[SerializeField]
	GameObject _effect;

	int _leftTurn;

	public int leftTurn
	{
		get { return _leftTurn; }
		// Keeps the count within 0 to 10, so RemoveTurn at 0 stays at 0.
		set { _leftTurn = Mathf.Clamp (value, 0, 10); }  
	}

	public void Start()
	{

	}

	public void SetInfo(BaseHold basehold, int leftTurn)
	{
		if ( basehold == null ) {
			Logger.Log("Bujang : BaseHold is null.");
			return;
		}
		// Invalid input leaves the previous state untouched. A valid count is written to the field
		// directly, so the property's 0–10 clamp does not apply here.
		if ( leftTurn <= 0 ) {
			Logger.Log("Bujang : Please set left turn more than 0.");
			return;
		}
		
		_leftTurn = leftTurn;
		_basehold = basehold;
		_animShown.gameObject.SetActive (false);
		_animQuiet.gameObject.SetActive (false);
        _animTarget.gameObject.SetActive(false);
        _animDevour.transform.localScale = Vector3.one;
	}

	public void OnDestroy()
	{
		_basehold = null;
		_animShown = null;
		_stretch = null;
		_gathering = null;
		_mouse = null;
		_effect = null;
		_animDevour = null;
        _animQuiet = null;
        _animTarget = null;
        _animEffects = null;
	}

	public void BujangTarget(System.Action next)
	{
		StartCoroutine (_targetting (next));
	}

	public void RemoveTurn()
	{
		leftTurn--;
	}

	public void DevourNeighbor()
	{
		StartCoroutine (_devourNeighbor ());
	}

	IEnumerator _targetting(System.Action next)
	{
		_animShown.gameObject.SetActive (false);
		_animQuiet.gameObject.SetActive (false);
        _animTarget.gameObject.SetActive(true);
		_basehold.highlighted = true;

		Speaker.instance.Play(SoundTags.IG_FX_BUJANG_A);

		_animTarget.Play ("target");
		yield return new WaitForSeconds (_animTarget["target"].length);
        _animTarget.gameObject.SetActive(false);
        _basehold.highlighted = false;

		if (next != null) {
			next();
		}
	}

	IEnumerator _devourNeighbor()
	{
		// The count stays raised until the devoured jewels are unloaded and the quiet animation is
		// about to start.
		Jewel.readyCount++;
		_stretch.SetActive (true);
		_gathering.SetActive (false);
		_effect.SetActive (false);
		_mouse.SetActive (false);
		_animShown.gameObject.SetActive (true);
        _animTarget.gameObject.SetActive(false);

		Speaker.instance.Play(SoundTags.IG_FX_BUJANG_B);
		_animShown.Play ("appear_bujang");
		yield return new WaitForSeconds (_animShown["appear_bujang"].length);


		_effect.SetActive (true);

		foreach (var i in _animEffects) {
			i.Play();
		}

		_stretch.SetActive (false);
		_gathering.SetActive (true);
		_mouse.SetActive (true);

		yield return new WaitForSeconds (0.2f);

		// Neighbours are collected after the appear animation and the 0.2 s pause.
		BaseHold[] neighbors = _basehold.CollectNeighbors ();

		var peripheral = new System.Collections.Generic.List<Jewel> ();
		var forPare = new System.Collections.Generic.List<BaseHold> ();

		if(_basehold != null)
		{
			// Pared holds are handed to ParePeripheral instead of losing their jewel. Cup cakes
			// are never devoured.
			if(_basehold.IsPared)
			{
				forPare.Add(_basehold);
			}
			else if (_basehold.jewel != null && !_basehold.jewel.IsCupCake)
			{
				// Reparenting under _animDevour makes the jewel follow the devour animation.
				// Zeroing z aligns it with that transform's plane before the hold releases it.
				_basehold.jewel.transform.parent = _animDevour.transform;
				Vector3 a = _basehold.jewel.transform.localPosition;
				a.z = 0f;
				_basehold.jewel.transform.localPosition = a;
				peripheral.Add (_basehold.jewel);
				_basehold.ClearJewel();
			}
		}

		foreach (var i in neighbors) {
			if (i != null) {
				if(i.IsPared)
				{
					forPare.Add(i);
				}
				else if (i.HasJewel () && !i.jewel.IsCupCake) {
					i.jewel.transform.parent = _animDevour.transform;
					Vector3 a = i.jewel.transform.localPosition;
					a.z = 0f;
					i.jewel.transform.localPosition = a;
					peripheral.Add (i.jewel);
					i.ClearJewel ();
				}
			}
		}

		_animDevour.Play ("devour");
		// After a fixed 1 s wait, not the clip length, the jewels are unloaded and pared holds
		// processed.
		yield return new WaitForSeconds (1f);

		foreach(var i in peripheral) {
			i.Unload ();
		}
		peripheral.Clear ();

		foreach(var i in forPare)
		{
			i.ParePeripheral();
		}
		forPare.Clear ();

		_effect.SetActive (false);
		_mouse.SetActive(false);
		yield return new WaitForSeconds (0.2f);

		_animShown.gameObject.SetActive (false);
		_animQuiet.gameObject.SetActive (true);
		Jewel.readyCount--;
		_animQuiet.Play ("quiet");
		yield return new WaitForSeconds (_animQuiet["quiet"].length);
	}
}
