/*
 * A Unity component that forwards game requests to an SDKGoogleMsdk instance it owns. Awake
 * publishes the instance through Singleton(). On Android only, Start passes this GameObject's name
 * to the Java side through RegisterRevU3DMsgObjName. The share, invite and item methods switch on
 * LoginType: 1 uses the FB wrappers, 2 uses the WX wrappers, and any other value sends nothing.
 */
using UnityEngine;

public class SDKGoogleMsdkManager : MonoBehaviour
{
	public int LoginType = 0;//0未登陆，1facebook ，2微信
                         
	private static SDKGoogleMsdkManager m_Interface = null;
	/// <summary>
	/// Returns null until an instance's Awake has run, and returns the last instance to wake if
	/// there are several.
	/// </summary>
	public static SDKGoogleMsdkManager Singleton()
	{
		return m_Interface;
	}

    private SDKGoogleMsdk m_SDK = new SDKGoogleMsdk();

	void Awake () 
	{
		m_Interface = this;
	}

    void Start() 
    {
        // The name is registered once per Start and only on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            m_SDK.RegisterRevU3DMsgObjName(gameObject.name);
        }
    }  

	public void FBLoginSDK()
	{
		m_SDK.FBLogin ();
	}

	public void WXLoginSDK()
	{
        Debug.Log("WechatLogin");
		m_SDK.WXLogin ();
	}

    public void GuestLoginSDK()
    {
        m_SDK.GuestLogin();
    }

    public void pay()
    {
        // Fixed product id and channel, passed in that order to the wrapper.
        DoPay("10001", "gwallet");
    }

	public void SharePhoto_wb()
	{
		// LoginType stays 2 after this call, so later share, invite and item calls also take the
		// type 2 path.
		LoginType = 2;
        Debug.Log("SharePhoto_wb");
		SharePhoto ("star", false);
	}

	public void SharePhoto_fb()
	{
		LoginType = 1;
        Debug.Log("SharePhoto_fb");
		SharePhoto ("star", false);
	}


    public void DoPay(string productid ,string payChannel)
    {
        m_SDK.DoPay(productid,payChannel);
    }

    /// <summary>
    /// Example: LoginType 2 with issession true calls WXSharePhotoToSession, and with false calls
    /// the friends-center variant; LoginType 1 ignores issession.
    /// </summary>
    public void SharePhoto(string imageName, bool issession = true)
    {
        switch (LoginType)
        {
            case 1:
                m_SDK.FBSharePhoto(imageName);
                break;
            case 2:
                if (issession)
                {
                    m_SDK.WXSharePhotoToSession(imageName);
                }
                else
                {
                    m_SDK.WXSharePhotoToFriendsCenter(imageName);
                }
                break;
            default: break;
        }

    }

    public void ShareUrl(string Url, bool issession = true)
    {
        // The title and description go out empty, and the image name is fixed.
        string title = string.Empty;
        string desc = string.Empty;
        string ImageName = "ic_launcher";
        switch (LoginType)
        {
            // Type 1 has no URL wrapper here, so nothing is sent.
            case 1:
                break;
            case 2:
                if (issession)
                {
                    m_SDK.WXShareUrlToSession(ImageName, Url, title, desc);
                }
                else
                {
                    m_SDK.WXShareUrlToFriendsCenter(ImageName, Url, title, desc);
                }
                break;
            default: break;
        }
    }

    public void InviteFriend(string title, string des)
    {
        string ImageName = "ic_launcher";
        switch (LoginType)
        {
            case 1:
                // The type 1 wrapper takes only the description, so the title is dropped.
                m_SDK.FBInviteFriends(des);
                break;
            case 2:
                m_SDK.WXInviteFriends(title, des, ImageName);
                break;
            default: break;
        }
    }

    public void SendItemToFriend(string friendId, string itemid)
    {
        string title = string.Empty;
        string des = string.Empty;

        switch (LoginType)
        {
            case 1:
                // The arguments are reordered so the item id comes first, as the wrapper expects;
                // title and description go out empty.
                m_SDK.FBSendItemToFriend(itemid, friendId, title, des);
                break;
            default: break;
        }
    }


    public void AskItemFromFriend(string friendId, string itemid)
    {
        string title = string.Empty;
        string des = string.Empty;

        switch (LoginType)
        {
            case 1:
                // This is the same reordering as SendItemToFriend; only type 1 sends anything.
                m_SDK.FBAskItemForFriend(itemid, friendId, title, des);
                break;
                default: break;
        }
    }


}
