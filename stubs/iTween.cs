// Stand-in for iTween: PunchScale, and iTweenEvent, a named move that a script plays.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	//The target's scale grows by amount and is back after time
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.GetComponent<iTween>();
		if(!tween)
			tween = (iTween)target.AddComponent(typeof(iTween));
		tween.StartCoroutine(tween.Punch(amount, time));
	}

	private IEnumerator Punch(Vector3 amount, float time)
	{
		transform.localScale = transform.localScale + amount;
		yield return new WaitForSeconds(time);
		transform.localScale = transform.localScale - amount;
	}
}

public class iTweenEvent : MonoBehaviour
{
	public string tweenName;
	public Vector3 amount;
	public float time = 0.5f;
	public string oncomplete;
	public GameObject oncompletetarget;

	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		foreach(Component c in obj.m_Components)
		{
			iTweenEvent tween = c as iTweenEvent;
			if(!ReferenceEquals(tween, null) && tween.tweenName == name)
				return tween;
		}
		throw new ArgumentException("No iTweenEvent " + name + " on " + obj.name);
	}

	public void Play()
	{
		StartCoroutine(Move());
	}

	//Moves by amount over time, a step each frame, then sends oncomplete
	private IEnumerator Move()
	{
		Vector3 start = transform.position;
		float fDone = 0;
		while(fDone < time - 0.001f)
		{
			yield return null;
			fDone += Time.deltaTime;
			transform.position = start + amount * Math.Min(fDone / time, 1);
		}
		if(oncomplete != null)
			oncompletetarget.SendMessage(oncomplete);
	}
}
