using System;
using UnityEngine;

/// <summary>
/// Receives the payment result that the Android side sends to the object named "Msg", and hands
/// it to whoever waits for it; "0" means paid.
/// </summary>
public class Msg : MonoBehaviour
{
	private static Msg _instance;

	public Action<string> onCallBack;

	public static Msg Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	void OnPayResult(string mesg)
	{
		if (onCallBack != null)
		{
			onCallBack(mesg);
		}
	}
}
