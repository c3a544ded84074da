/*
 * Unity component that routes native replies and events to C# delegates. callNative registers a
 * job per serviceId through ZaldaTraJobRegister, stamps the request with the job's registTime and
 * the object and method names for the reply, and hands it to ZaldaTraController. callbackProcess
 * passes a reply to the job's action only when a job exists and its registTime matches, and it
 * deletes the job first. Every other payload goes to reverseCallbackProcessFromCore, which
 * dispatches by serviceId. Awake keeps the object alive across scene loads.
 */
using System;
using UnityEngine;
using ZaldaTra;

public class ZaldaTraBehavior : MonoBehaviour {
    /// <summary>
    /// callNative writes gGameObjectName and gCallbackName into each request as the target object
    /// and method for the reply.
    /// </summary>
    public static readonly string gGameObjectName = "ZaldaTraGameObject";
    public static readonly string gCallbackName = "callbackProcess";
	public static readonly string gDelimiterString = "$";
    public static readonly string gReserveCallbackName = "reverseCallbackProcessFromCore";

	public string mLineChannelID {get; set;}

    void Start () {

		ZaldaTraLogger.log("ZaldaTraBehavior Start() called!!!!!!!!!!!!");

	}

	private void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);

		ZaldaTraController.Instance.initialize();

		ZaldaTraLogger.log("ZaldaTraBehavior Awake() called!!!!!!!!!!!!");
	}

	private void OnDestroy()
	{
		ZaldaTraController.Instance.cleanObject();

		ZaldaTraLogger.log("ZaldaTraBehavior OnDestroy() called!!!!!!!!!!!!");
	}

    public Action<string> reverseCallbackFromCore;
    public Action<string> onGameStart;
    public Action<string> onGamePause;
    public Action<string> onGameResume;
    public Action<string> onGameRestart;
    public Action<string> onGameExit;
    public Action<string> onNoticeResult;
    public Action<string> onInAppBillingResult;

    private string makeCallbackMethodName(int aTargetCallbackName)
	{
		// For example, an argument of 3 gives "callbackProcess$3".
		return gCallbackName + gDelimiterString +aTargetCallbackName;
	}

    public void reverseCallbackProcessFromCore(string aParam)
    {
        ZaldaTraLogger.logError("PARAM(reverseCallbackProcessFromCore):" + aParam);

        UnityJson.ZaldaTraJSONUtil aDecoder = new UnityJson.ZaldaTraJSONUtil();
        aDecoder.jsonString = aParam;
        aDecoder.makeReader();

        string aServiceId = aDecoder.GetVal("serviceId");
        ZaldaTraLogger.log(">>>>serviceId:" + aServiceId);

        // Each matching event invokes its delegate directly, so a handler field must be assigned
        // before its event arrives. Invoking an unset delegate throws NullReferenceException.
        if (aServiceId == LGService.onGameStart)
        {
            onGameStart(aParam);
        }
        else if (aServiceId == LGService.onGamePause)
        {
            onGamePause(aParam);
        }
        else if (aServiceId == LGService.onGameResume)
        {
            onGameResume(aParam);
        }
        else if (aServiceId == LGService.onGameRestart)
        {
            onGameRestart(aParam);
        }
        else if(aServiceId == LGService.onGameExit)
        {
            onGameExit(aParam);
        }
        else if (aServiceId == LGService.onNoticeResult)
        {
            onNoticeResult(aParam);
        }
        else if (aServiceId == LGService.onInAppBillingResult)
        {
            onInAppBillingResult(aParam);
        }
        else
        {
            reverseCallbackFromCore(aParam);
        }
    }

    public void callbackProcess(string aParam)
	{
        ZaldaTraLogger.logError("PARAM:" + aParam);

        UnityJson.ZaldaTraJSONUtil aDecoder = new UnityJson.ZaldaTraJSONUtil();
		aDecoder.jsonString = aParam;
		aDecoder.makeReader();

        string serviceId = aDecoder.GetVal ("serviceId");
        string command = aDecoder.GetVal ("command");
		// status and RstMsg are read only for logging. A non-numeric status string still makes
		// Convert.ToInt32 throw before any dispatch.
		int status = System.Convert.ToInt32(aDecoder.GetVal ("status"));
        ZaldaTraLogger.log("Status:" + status);
        ZaldaTraLogger.log ("serviceId:" + serviceId);
        ZaldaTraLogger.log ("command:" + command);

        // registTime is parsed the same way, and it is the value that ties this reply to its job.
        long registTime = System.Convert.ToInt64(aDecoder.GetVal("registTime"));

        if (aDecoder.GetVal("RstMsg") != string.Empty){
            string rstMsg = aDecoder.GetVal("RstMsg");
            ZaldaTraLogger.log("$$RstMsg:" + rstMsg);
        }

        // Jobs are looked up by serviceId alone.
        LGAction action = ZaldaTraJobRegister.Instance.getJob(serviceId);

		if (action == null) {
            ZaldaTraLogger.logError("action is null -> reserveCallbackProcessFromCore will run.");
            reverseCallbackProcessFromCore(aParam);
			return;
		}
		// A mismatched time means the reply belongs to an earlier request whose job is gone, so it
		// is handled as if nothing were pending and the current job waits for its own reply.
		if (registTime != action.registTime) {
            ZaldaTraLogger.logError("callback time:" + registTime + ", action time:" + action.registTime);
            reverseCallbackProcessFromCore(aParam);
			return;
		} 
		
        ZaldaTraLogger.logError("deleteJob:" + serviceId + ", callback time:" + registTime + ", action time:" + action.registTime);

		// The job is removed before the action runs. A new request for the same serviceId
		// registered from inside the action is therefore not deleted by this call.
		ZaldaTraJobRegister.Instance.deleteJob (serviceId);

        Action<string> actionMethod = action.actionObject;
		actionMethod.Invoke (aParam);
	}

	public void initialize()
	{
		ZaldaTraController.Instance.initialize ();
	}

	public void setCallbackMethodName(string aCallbackName)
	{
		ZaldaTraController.Instance.setCallbackMethodName (aCallbackName);
	}

	/// <summary>
	/// After clear, a reply whose job is no longer registered takes the action == null path in
	/// callbackProcess.
	/// </summary>
	public void clear()
	{	
        ZaldaTraJobRegister.Instance.deleteAllJob();
	}

	/// <summary>
	/// A cancelled job's late reply reaches reverseCallbackProcessFromCore instead of the original
	/// callback.
	/// </summary>
	public void jobCancel(string aServiceId)
	{
		ZaldaTraJobRegister.Instance.deleteJob (aServiceId);
	}

    /// <summary>
    /// Returns the registered LGAction, whose registTime callNative copies into the request.
    /// Returns null when isAvailableServiceId rejects the serviceId; then nothing is sent and the
    /// callback never runs.
    /// </summary>
    private LGAction checkAndSet(Action <string> aCallbackAction, string aServiceId)
    {
        if(ZaldaTraJobRegister.Instance.isAvailableServiceId(aServiceId))
        {
            LGAction newAction = ZaldaTraJobRegister.Instance.registJob(aServiceId, aCallbackAction);

            ZaldaTraController.Instance.initialize();

            return newAction;
        }

        ZaldaTraLogger.log("serviceId[" + aServiceId + "] is aleady runnung.");

        return null;
    }

    public void callNative (Action<string> aCallbackAction, ZaldaTraRequestDataModel aModel)
	{
        LGAction newAction = checkAndSet(aCallbackAction, aModel.serviceId);

        if (newAction == null) return;

        // These three values travel to the native side with the request. The reply must echo
        // registTime for callbackProcess to accept it.
        aModel.callbackName = gCallbackName;
        aModel.gameObjectName = gGameObjectName;
		aModel.registTime = newAction.registTime;

		ZaldaTraController.Instance.call (aModel);
	}
}
