/*
 * Displays the current pet's model under _petActor and drives its Animator from a state value.
 * UpdateView looks up the current pet and its skin, and AddPetModel rebuilds the child model only
 * when the prefab name changes. It positions and scales the model, caches the Animator from the
 * model's first child and resets the state to Stand. Setting petState plays the matching clip. The
 * static SetObjDepth is also used by PetSelectPopup to raise sprite depths and tint preview
 * models.
 */
using System;
using UnityEngine;

public class PetMainActor : MonoBehaviour
{
	[SerializeField]
	private GameObject _petActor;

	private Animator petAnim;

	private PetState _petstate;

	private string _petPrefabName;

	/// <summary>
	/// The setter plays the clip on every assignment, even when the value is unchanged; before any
	/// Animator is cached it does nothing.
	/// </summary>
	public PetState petState
	{
		get
		{
			return _petstate;
		}
		set
		{
			_petstate = value;
			PlayAnimatin();
		}
	}

	public PetMainActor()
	{
		_petstate = PetState.Stand;
	}

	private void OnDestory()
	{
		_petActor = null;
	}

	/// <summary>
	/// Walks all descendants depth-first and shifts the depth of sprites below 10 by the given
	/// amount, tinting them white when isHave is true and black otherwise; for example a depth of 3
	/// with 30 added becomes 33, which no longer passes the below-10 test on a later call.
	/// </summary>
	public static void SetObjDepth(GameObject obj, int depth, bool isHave)
	{
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			Transform child = obj.transform.GetChild(i);
			if (child.childCount > 0)
			{
				SetObjDepth(((Component)child).gameObject, depth, isHave);
			}
			UISprite component = ((Component)obj.transform.GetChild(i)).GetComponent<UISprite>();
			if (!((UnityEngine.Object)component == (UnityEngine.Object)null) && component.depth < 10)
			{
				component.depth += depth;
				if (isHave)
				{
					((UIWidget)component).color = new Color(1f, 1f, 1f, 1f);
				}
				else
				{
					((UIWidget)component).color = new Color(0f, 0f, 0f, 1f);
				}
			}
		}
	}

	private void ClearPetModel()
	{
		// Destroy is deferred to the end of the frame, so childCount stays constant and
		// index-based iteration reaches every child.
		for (int i = 0; i < _petActor.transform.childCount; i++)
		{
			Transform child = _petActor.transform.GetChild(i);
			UnityEngine.Object.Destroy((UnityEngine.Object)((Component)child).gameObject);
		}
	}

	private void AddPetModel(string name)
	{
		// Repeated UpdateView calls with the same prefab keep the existing model and its running
		// animation.
		if (!string.IsNullOrEmpty(_petPrefabName) && _petPrefabName == name)
		{
			return;
		}
		_petPrefabName = name;
		ClearPetModel();
		GameObject petModel = LPCommon.GetPetModel(name);
		petModel = NGUITools.AddChild(_petActor.gameObject, petModel);
		petModel.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		petModel.transform.localPosition = new Vector3(12f, -173f, 0f);
		// The Animator is taken from the model's first child.
		petAnim = ((Component)petModel.transform.GetChild(0)).GetComponent<Animator>();
		// Set through the property so the stand clip starts on the newly cached Animator.
		petState = PetState.Stand;
		SetObjDepth(petModel, 30, true);
	}

	public void UpdateView()
	{
		UserPetClientBean currentPetData = PetUIController.instance.GetCurrentPetData();
		if (currentPetData != null)
		{
			_petActor.SetActive(true);
			PetSkinBean skinData = PetUIController.instance.GetSkinData(currentPetData.pet_skin_id);
			AddPetModel(skinData.skin_prefab);
		}
		else
		{
			// With no current pet the actor is hidden; it is shown again once a pet appears.
			_petActor.SetActive(false);
		}
	}

	/// <summary>
	/// Any state not listed falls back to the stand clip.
	/// </summary>
	private void PlayAnimatin()
	{
		if (!((UnityEngine.Object)petAnim == (UnityEngine.Object)null))
		{
			switch (_petstate)
			{
			case PetState.Stand:
				petAnim.Play("stand");
				break;
			case PetState.Walk:
				petAnim.Play("walk");
				break;
			case PetState.Feed:
				petAnim.Play("feed");
				break;
			case PetState.In:
				petAnim.Play("in");
				break;
			case PetState.Die:
				petAnim.Play("die");
				break;
			default:
				petAnim.Play("stand");
				break;
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
