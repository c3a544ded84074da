// The engine stand-in's scheduling that the game's jobs rest on: lifecycle order, coroutines on the stand-in clock, Invoke.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EngineTests
{
	sealed class Probe : MonoBehaviour
	{
		public readonly List<string> log = new List<string>();
		public int ticks;

		void Awake() { log.Add("Awake"); }
		void OnEnable() { log.Add("OnEnable"); }
		void Start() { log.Add("Start@" + Time.frameCount); }
		void Update() { log.Add("Update@" + Time.frameCount); }
		void OnDestroy() { log.Add("OnDestroy"); }
		void Tick() { ticks++; }
		void Once() { log.Add("Once@" + Time.frameCount); }

		public IEnumerator Outer()
		{
			log.Add("outer start");
			yield return Inner();
			log.Add("outer after inner@" + Time.frameCount);
			yield return new WaitForSeconds(1f);
			log.Add("outer after 1s@" + Time.frameCount);
		}

		IEnumerator Inner()
		{
			yield return null;
			log.Add("inner@" + Time.frameCount);
		}

		IEnumerator Forever()
		{
			while (true)
			{
				ticks++;
				yield return null;
			}
		}
	}

	static Probe NewProbe()
	{
		Engine.Reset();
		return new GameObject("probe").AddComponent<Probe>();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	[Fact]
	public void Lifecycle_awake_at_add_start_before_first_update_destroy_at_end_of_frame()
	{
		Probe p = NewProbe();
		Assert.Equal(new[] { "Awake", "OnEnable" }, p.log);

		Frames(2);
		Assert.Equal(new[] { "Awake", "OnEnable", "Start@0", "Update@0", "Update@1" }, p.log);

		GameObject go = p.gameObject;
		Object.Destroy(go);
		Assert.False(go == null);
		Engine.Frame();
		Assert.True(go == null);
		Assert.True(p == null);
		Assert.Equal("OnDestroy", p.log[p.log.Count - 1]);
		Assert.DoesNotContain(go, Engine.Roots);
	}

	[Fact]
	public void Coroutines_nest_wait_on_the_clock_and_stop_by_name()
	{
		Probe p = NewProbe();
		Coroutine outer = p.StartCoroutine(p.Outer());
		Assert.Equal("outer start", p.log[p.log.Count - 1]);

		Frames(2);
		Assert.Contains("inner@1", p.log);
		Assert.Contains("outer after inner@1", p.log);

		Frames(59);
		Assert.DoesNotContain(p.log, s => s.StartsWith("outer after 1s"));
		Frames(1);
		Assert.Contains("outer after 1s@61", p.log);

		// A routine that waits on another resumes when that one ends.
		p.log.Clear();
		IEnumerator Waiter()
		{
			yield return p.StartCoroutine(p.Outer());
			p.log.Add("waiter done@" + Time.frameCount);
		}
		p.StartCoroutine(Waiter());
		Frames(70);
		Assert.Contains(p.log, s => s.StartsWith("waiter done@"));

		// Started by name, stopped by name; a stopped routine never runs again.
		p.StartCoroutine("Forever");
		Frames(3);
		int ticks = p.ticks;
		Assert.True(ticks >= 3);
		p.StopCoroutine("Forever");
		Frames(3);
		Assert.Equal(ticks, p.ticks);

		// Deactivating the object stops its coroutines.
		p.StartCoroutine("Forever");
		p.gameObject.SetActive(false);
		ticks = p.ticks;
		Frames(3);
		Assert.Equal(ticks, p.ticks);
	}

	[Fact]
	public void Invoke_fires_on_the_clock_and_cancel_stops_it()
	{
		Probe p = NewProbe();
		p.Invoke("Once", 0.5f);
		Assert.True(p.IsInvoking("Once"));
		Frames(30);
		Assert.DoesNotContain(p.log, s => s.StartsWith("Once"));
		Frames(1);
		Assert.Contains("Once@30", p.log);
		Assert.False(p.IsInvoking("Once"));

		p.InvokeRepeating("Tick", 0f, 0.1f);
		Frames(60);
		Assert.InRange(p.ticks, 10, 11);
		p.CancelInvoke("Tick");
		int ticks = p.ticks;
		Frames(30);
		Assert.Equal(ticks, p.ticks);

		p.Invoke("Once", 0.1f);
		p.CancelInvoke();
		Assert.False(p.IsInvoking("Once"));
	}
}
