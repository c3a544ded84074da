/*
 * Extension helpers for Unity MonoBehaviours. DoActiveTask runs an action with the script's
 * GameObject temporarily detached and activated when it is inactive in the hierarchy. Extensions
 * wraps Unity's name-based Invoke family so a delegate can be passed in place of a method name.
 */
using System;
using UnityEngine;

public static class ScriptExtensions
{
	public static void DoActiveTask(this MonoBehaviour script, Action task)
	{
		// 首先，保存该脚本组件当前的父节点、该脚本所处GameObject的激活状态
		Transform parent = script.transform.parent;
		bool isActive = script.gameObject.activeSelf;

		// 如果脚本所在GameObject已经处于激活状态，则直接执行任务.否则才考虑为执行任务而必须的动作
		if (!script.gameObject.activeInHierarchy)
		{
			// 将脚本所在GameObject临时从父节点上脱离，避免受未激活的父节点影响
			script.transform.parent = null;
			
			// 如果script脚本所在的GameObject处于“未激活”状态下，则将它临时激活，供后续执行Invoke等相关操作
			if (!script.gameObject.activeSelf)
				script.gameObject.SetActive(true);

			// 执行任务
			task();

			// 将脚本所在GameObject的父节点恢复为原状
			script.transform.parent = parent;

			// 如果script脚本所在的GameObject初始为“未激活”状态下，则恢复为“未激活”状态
			if (!isActive)
				script.gameObject.SetActive(false);
		}
		else
		{
			// 执行任务
			task();
		}
	}
}
public static class Extensions
{
	public delegate void Method();

	/// <summary>
	/// Only del.Method.Name is passed on, so Unity looks that name up on obj itself and the
	/// delegate's own target is not used.
	/// </summary>
	public static void Invoke<T>(this T obj, Method del, float delay) where T : MonoBehaviour
	{
		obj.Invoke(del.Method.Name, delay);
	}

	public static void InvokeRepeating<T>(this T obj, Method del, float delay, float interval) where T : MonoBehaviour
	{
		obj.InvokeRepeating(del.Method.Name, delay, interval);
	}

	public static void CancelInvoke<T>(this T obj, Method del) where T : MonoBehaviour
	{
		obj.CancelInvoke(del.Method.Name);
	}

	public static bool IsInvoking<T>(this T obj, Method del) where T : MonoBehaviour
	{
		return obj.IsInvoking(del.Method.Name);
	}
}
