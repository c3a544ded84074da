/*
 * Pools ruby objects and flies them along a three-point iTween path to a target position.
 * mBusyIdxArr marks each pool entry in flight with 1, and mBusyCount counts them. Play launches
 * free entries staggered by 0.1 seconds and stops once the busy count reaches 5. OnPlayFinish
 * returns an entry to the pool and hides the whole object when none remain busy.
 */
using UnityEngine;

public class LPRubyCollectCartoon : MonoBehaviour {

	public static LPRubyCollectCartoon instance;
	public GameObject[] rubys;
	int[] mBusyIdxArr;
	int mBusyCount;

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		// Hides every pool entry, sizes the busy flags to the pool and deactivates the root until
		// Play needs it.
		int i, len = rubys.Length;
		for (i=0; i<len; i++) {
			rubys[i].SetActive(false);
		}

		mBusyIdxArr = new int[len];
		gameObject.SetActive(false);
	}

	//返回值为队列中1状态的元素个数
	public int Play(int coin, Vector3 targetGlobalPos)
	{
		float delayTime = 0f;
		int i, len = rubys.Length;
		
		// coin only gates whether anything plays; the number of launched rubies depends on free
		// entries and the busy count.
		if (coin > 0) {
			gameObject.SetActive (true);
			for (i=0; i<len; i++) {
				if (mBusyIdxArr [i] == 0) {
					GameObject currKoin = rubys [i];
					currKoin.SetActive(true);

					//钻石的飞行路线
					Vector3 spend = targetGlobalPos - currKoin.transform.position;
					float sqrdis = spend.sqrMagnitude;
					// The middle point is built from the offset vector alone, using its squared
					// length: an offset of (2,0,0) gives v1 (4,0,0), then adds (0,0.16,0) along
					// the perpendicular to make (4,0.16,0).
					Vector3 v1 = spend.normalized * sqrdis * 0.5f;
					float angle = 90;
					Vector3 v2 = Quaternion.AngleAxis (angle, Vector3.forward) * spend.normalized;
					v1 += v2 * sqrdis*0.04f;

					Vector3[] path = new Vector3[] {
						currKoin.transform.position,
						v1,
						targetGlobalPos
					};
					
					iTween.MoveTo (rubys [i], 
					                            iTween.Hash ("path", path, 
					                                         "movetopath", true, 
					                             				 "time", 0.4f, 
					                             				  "delay", delayTime, 
					                             				  "onstart", "OnPlayStart", 
					                                         	  "onstarttarget",  gameObject, 
					                                         	  "onstartparams", i,
					                             				  "oncomplete", "OnPlayFinish", 
					                                         	  "oncompletetarget", gameObject, 
					                            				  "oncompleteparams", i, 
					                             				  "easetype", iTween.EaseType.linear));
					
					// The entry is marked busy at launch, not at start, so a later Play call in
					// the same frame skips it.
					mBusyIdxArr [i] = 1;
					delayTime += 0.1f;
					mBusyCount++;
				
					if (mBusyCount == 5) 
						break;
				}
			}
		}
		
		return mBusyCount;
	}

	void OnPlayStart(int idx)
	{

	}
	
	void OnPlayFinish(int idx)
	{
		GameObject g = rubys[idx];

		// Clears trails and re-centres the entry so its next flight starts from the pool origin.
		g.GetComponent<ParticleEmitter>().ClearParticles();
		g.transform.localPosition = Vector3.zero;
		g.SetActive(false);
		mBusyIdxArr[idx] = 0;
		mBusyCount--;

		if (mBusyCount <= 0) {
			gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
