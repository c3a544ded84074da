using UnityEngine;
using RENVIVIA;
public class InviteEnter : MonoBehaviour
{
	public GameObject _eff;
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Asks the server to open the friend invitation screen; the reply is handled by the network
	/// layer.
	/// </summary>
	public void onClick()
	{
		
		REQ_FriendInvitationOpen msg = new REQ_FriendInvitationOpen ();
		NetworkController.instance.HttpAsyncCall (msg, true, false, -1, "rest/");
	}

	public void setEffect(bool val)
	{
		_eff.SetActive (val);
	}
}
