/*
 * Flies pooled coin objects along curved iTween paths to a target. Play starts each idle coin with
 * delays 0.1 seconds apart and marks it busy. OnPlayFinish, invoked by iTween, resets that coin
 * and frees its slot. The object stays hidden except while coins are busy.
 */
using XLua;
using UnityEngine;
using System.Timers;

public class LPCoinCollectCartoon : MonoBehaviour
{
		public static LPCoinCollectCartoon instance;

		public GameObject[] coins;
		private int[] mBusyIdxArr;
		private int mBusyCount;

		void Awake ()
		{
				instance = this;
	
		}

		void Start ()
		{
				int coinCount = coins.Length;
				for (int i = 0; i < coinCount; i++) {
						coins [i].SetActive (false);
				}
				mBusyIdxArr = new int[coinCount];
				gameObject.SetActive (false);		
		}

		public int Play (int coin, Vector3 targetGlobalPos)
		{
				float delayTime = 0;
				int iCount = coins.Length;
				if (coin > 0) {
						gameObject.SetActive (true);
						for (int idx = 0; idx < iCount; idx++) {
								if (mBusyIdxArr [idx] != 0)
										continue;

								var go = coins [idx];
								go.SetActive (true);
				
								var deltaVector = (targetGlobalPos - go.transform.position);

								var sqrtDistance = deltaVector.sqrMagnitude;	
								// The control point is half the squared distance along the target
								// direction, plus 0.04 of it along that direction rotated -90
								// degrees about z.
								var modify = deltaVector.normalized * sqrtDistance * 0.5f;
								var rotAngle = -90.0f;
								var direct = Quaternion.AngleAxis (rotAngle, Vector3.forward) * deltaVector.normalized;
								modify += direct * sqrtDistance * 0.04f;

								Vector3[] path = new Vector3[]{go.transform.position,modify,targetGlobalPos};
		
								iTween.MoveTo (coins [idx], iTween.Hash ("path", path, "movetopath", true, "time", 0.4f,
					"delay", delayTime, "onstart", "OnPlayStart", "onstarttarget", gameObject, "onstartparams", idx, 
					"oncomplete", "OnPlayFinish", "oncompletetarget", gameObject, "oncompleteparams", idx, "easetype", iTween.EaseType.linear));
								mBusyIdxArr [idx] = 1;
								delayTime += 0.1f;
				
				
								mBusyCount++;
								// Launching stops when the shared busy count reaches five.
								if (mBusyCount == 5)
										break;
						}
				}
				// The result is the total busy count, including coins launched by earlier calls.
				return mBusyCount;
		}
		void OnPlayStart(int idx){

		}
		void OnPlayFinish (int idx)
		{
				var go = coins [idx];
				go.GetComponent<ParticleEmitter> ().ClearParticles ();
				go.transform.localPosition = Vector3.zero;
				go.SetActive (false);
				mBusyIdxArr [idx] = 0;
				mBusyCount--;	
				if (mBusyCount <= 0) {
						gameObject.SetActive (false);
				}	
		}
}
