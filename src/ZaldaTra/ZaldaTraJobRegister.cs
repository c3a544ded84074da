using System;
using System.Collections.Generic;

namespace ZaldaTra
{
	/// <summary>
	/// The pending native requests, at most one per serviceId, each stamped with the time it was
	/// registered so that callbackProcess can tell a stale reply.
	/// </summary>
	public class ZaldaTraJobRegister
	{
		static ZaldaTraJobRegister instance = null;
		Dictionary<string, LGAction> mJobs = new Dictionary<string, LGAction> ();

		private ZaldaTraJobRegister()
		{
		}

		public static ZaldaTraJobRegister Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ZaldaTraJobRegister ();
				}
				return instance;
			}
		}

		public bool isAvailableServiceId(string aServiceId)
		{
			return !mJobs.ContainsKey (aServiceId);
		}

		public LGAction registJob(string aServiceId, Action<string> aCallbackAction)
		{
			LGAction action = new LGAction ();
			action.actionObject = aCallbackAction;
			action.registTime = DateTime.UtcNow.Ticks;
			mJobs[aServiceId] = action;
			return action;
		}

		public LGAction getJob(string aServiceId)
		{
			LGAction action;
			if (aServiceId != null && mJobs.TryGetValue (aServiceId, out action))
			{
				return action;
			}
			return null;
		}

		public void deleteJob(string aServiceId)
		{
			if (aServiceId != null)
			{
				mJobs.Remove (aServiceId);
			}
		}

		public void deleteAllJob()
		{
			mJobs.Clear ();
		}
	}
}
