/*
 * Each public method takes one string and only writes it to the log, prefixed with the method
 * name; for example, LoginWXSuccess("x") logs "LoginWXSuccess:x". Awake stores the instance in a
 * static field read through mIntance, so the last instance to wake replaces earlier ones.
 */
using UnityEngine;

public class SDKGoogleMsdkJavaMsgReceiver : MonoBehaviour
{

	private static SDKGoogleMsdkJavaMsgReceiver m_intance = null;

	public static SDKGoogleMsdkJavaMsgReceiver mIntance
	{
		get
		{
			return m_intance;
		}
	}

	/// <summary>
	/// Starts false, and isSDKInited exposes it read-only.
	/// </summary>
	private static bool mSDKInited = false;

	public static bool isSDKInited
	{
		get
		{
			return mSDKInited;
		}
	}

    private void Awake()
    {
		m_intance = this;
    }

    public void LoginWXSuccess(string data)
    {
		Debug.Log ("LoginWXSuccess:" + data);
    }

    public void LoginFBSuccess(string data)
    {
		Debug.Log ("LoginFBSuccess:" + data);
    }

    public void LoginQKSuccess(string data)
    {
		Debug.Log ("LoginQKSuccess:" + data);
    }

    public void NoticeDiffLogin(string info)
    {
		Debug.Log ("NoticeDiffLogin:" + info);
    }

    public void GotoUILogin(string info)
    {
		Debug.Log ("GotoUILogin:" + info);
    }

    public void MidasPayCallBack(string data)
    {
        Debug.Log("MidasPayCallBack:" + data);
    }

}
