/*
 * Bridges Unity calls to a Java object on Android. Each public wrapper packs its string arguments
 * into an object array and passes it, with a fixed Java method name, to InvokeJavaMethod.
 * InvokeJavaMethod finds the Java class named by mSDKClassName, gets an instance through the
 * static method named by mSDKGetInstanceFuncName, and calls the named method on that instance.
 * Nothing comes back to the caller except the exceptionCaused flag, and every wrapper here creates
 * that flag locally and does not read it.
 */
using UnityEngine;
public class SDKGoogleMsdk
{
	/// <summary>
	/// Both names are public static fields read on every call, so changing them at runtime
	/// redirects all later calls.
	/// </summary>
	public static string mSDKClassName = "com.tencent.sggp.MainActivity";
	public static string mSDKGetInstanceFuncName = "GetInstance";

	/// <summary>
	/// isMethodStatic chooses between CallStatic and Call, and a null javaMethodParams chooses the
	/// overload with no argument list. exceptionCaused ends true if no instance came back or the
	/// call threw a UnityException, and false after a call that returned normally.
	/// </summary>
	public void InvokeJavaMethod(bool isMethodStatic, string javaMethodName, object[] javaMethodParams, ref bool exceptionCaused)
	{
        // Both Java references are disposed when their blocks end, so every call does a fresh
        // class lookup and instance fetch.
        using (AndroidJavaClass SDKClass = new AndroidJavaClass(mSDKClassName))
        {         
            using AndroidJavaObject SDKInstance = SDKClass.CallStatic<AndroidJavaObject>(mSDKGetInstanceFuncName);
            // A null instance stops the method before any Java call, and failure is reported
            // through the flag.
            if(SDKInstance == null)
            {
                exceptionCaused = true;
                return;
            }

            try
            {
                if (isMethodStatic)
                {
                    // Example: FBLogin passes null, so LoginFacebook is called with no arguments.
                    if(javaMethodParams == null)
                    {
                        SDKInstance.CallStatic(javaMethodName);
                    }
                    else
                    {
                        SDKInstance.CallStatic(javaMethodName, javaMethodParams);
                    }
                }
                else
                {
                    if (javaMethodParams == null)
                    {
                        SDKInstance.Call(javaMethodName);
                    }
                    else
                    {
                        SDKInstance.Call(javaMethodName, javaMethodParams);
                    }
                }
                exceptionCaused = false;
            }
            catch (UnityEngine.UnityException E)
            {
                exceptionCaused = true;
                Debug.LogException(E);
            }
        }   
	}

    public void RegisterRevU3DMsgObjName(string objname)
    {

        Debug.Log("unity RegisterRevU3DMsgObjName..........");
        // The single string goes over as one Java argument, so the Java method must take exactly
        // one parameter.
        object[] javaMethodParams = { objname };
        bool exceptionCaused = false;
        InvokeJavaMethod(false, "RegisterRevU3DMsgObjName", javaMethodParams, ref exceptionCaused);
    }

    public void FBLogin()
    {
        bool exceptionCaused = false;
        InvokeJavaMethod(false, "LoginFacebook", null, ref exceptionCaused);
    }

    public void WXLogin()
    {        
        bool exceptionCaused = false;
        InvokeJavaMethod(false, "LoginWX", null, ref exceptionCaused);
    }

    public void GuestLogin()
    {
        bool exceptionCaused = false;
        InvokeJavaMethod(false, "LoginGuest", null, ref exceptionCaused);
    }

    public void DoPay(string productid,string payChannel)
    {
        bool exceptionCaused = false;
        // Array order is the order the Java method receives its arguments: product id first, then
        // channel.
        object[] javaMethodParams = { productid, payChannel };
        InvokeJavaMethod(false, "DoPay", javaMethodParams, ref exceptionCaused);
    }

	public void FBSharePhoto( string imageName )
	{
		bool exceptionCaused = false;
		object[] javaMethodParams = { imageName };
		InvokeJavaMethod(false, "callWGFBSharePhoto", javaMethodParams, ref exceptionCaused);
	}

	public void FBInviteFriends( string des )
	{
        bool exceptionCaused = false;
        object[] javaMethodParams = { des};
		InvokeJavaMethod(false, "callWGFBInviteFriends", javaMethodParams, ref exceptionCaused);
	}

    public void FBSendItemToFriend(string ItemID,string openId, string Title,string Des)
	{
        bool exceptionCaused = false;
        // Item id comes before openId here, while the manager's SendItemToFriend takes friendId
        // first and reorders the two.
        object[] javaMethodParams = { ItemID,openId, Title, Des };
        InvokeJavaMethod(false, "callWGFBSendItemToFriend", javaMethodParams, ref exceptionCaused);
	}

	public void FBAskItemForFriend( string ItemID,string openId, string Title,string Des )
	{
        bool exceptionCaused = false;
        object[] javaMethodParams = {ItemID,openId, Title, Des };
        InvokeJavaMethod(false, "callWGFBAskItemForFriend", javaMethodParams, ref exceptionCaused);
	}

    public void WXGetUserInfo()
    {
        bool exceptionCaused = false;
        InvokeJavaMethod(false, "callWGQueryWXUserInfo", null, ref exceptionCaused);
    }

	public void WXShareToFriend( string title, string description, string messageExt, string thumbMediaId, string openId )
	{
        bool exceptionCaused = false;
        // The five strings are passed positionally, so adding or removing one must match the Java
        // signature.
        object[] javaMethodParams = { title, description, messageExt, thumbMediaId, openId };
        InvokeJavaMethod(false, "callWGSendToWXGameFriend", javaMethodParams, ref exceptionCaused);
	}

    public void WXInviteFriends(string title, string desc, string ImageName)
    {
        bool exceptionCaused = false;
        object[] javaMethodParams = { title, desc, ImageName};
        InvokeJavaMethod(false, "callWGSendToWeixin", javaMethodParams, ref exceptionCaused);
    }

	public void WXSharePhotoToFriendsCenter( string ImageName )
	{
		Debug.Log ("WXSharePhotoToFriendsCenter");
		bool exceptionCaused = false;
		object[] javaMethodParams = { ImageName};
		InvokeJavaMethod (false, "WGSendToWeixinWithPhoto_friends_center", javaMethodParams, ref exceptionCaused);
	}

	public void WXSharePhotoToSession( string ImageName )
	{
		bool exceptionCaused = false;
		object[] javaMethodParams = {ImageName};
		InvokeJavaMethod(false, "WGSendToWeixinWithPhoto_session", javaMethodParams, ref exceptionCaused);
	}

	public void WXShareUrlToFriendsCenter( string ImageName,string Url ,string title ,string desc)
	{
		bool exceptionCaused = false;
		// The image name goes first, then the URL, title and description, the same order as the
		// session variant below.
		object[] javaMethodParams = { ImageName,Url,title,desc};
		InvokeJavaMethod(false, "WGSendToWeixinWithUrl_friends_center", javaMethodParams, ref exceptionCaused);     
	}

	public void WXShareUrlToSession( string ImageName,string Url ,string title ,string desc )
	{
		bool exceptionCaused = false;
		object[] javaMethodParams = { ImageName, Url ,title ,desc};
		InvokeJavaMethod(false, "callWGSendToWeixinWithUrl", javaMethodParams, ref exceptionCaused); 
	}
}
