// Stand-in for the game's Android activity and the sign-in, payment and sharing SDK behind it,
// which run only on a device. The methods that SDKGoogleMsdk calls are only called (the bridge
// prints each call): this stand-in signs nobody in and shares nothing, and DoPay always answers
// unpaid.
using UnityEngine;

namespace com.tencent.sggp
{
	public class MainActivity
	{
		private static MainActivity m_instance = null;
		private string mU3DMsgObjName = null;

		/// <summary>
		/// Made by the host, as Android makes the activity; it becomes the live instance.
		/// </summary>
		public MainActivity()
		{
			m_instance = this;
		}

		public static MainActivity GetInstance()
		{
			return m_instance;
		}

		public void onDestroy()
		{
			m_instance = null;
		}

		public void RegisterRevU3DMsgObjName(string objname)
		{
			mU3DMsgObjName = objname;
		}

		/// <summary>
		/// Sends a message to the registered GameObject; it is lost where no object has that name.
		/// </summary>
		public void UnitySendMessage(string methodName, string message)
		{
			GameObject receiver = mU3DMsgObjName == null ? null : GameObject.Find(mU3DMsgObjName);
			if (receiver != null)
			{
				receiver.SendMessage(methodName, message);
			}
		}

		public void DoPay(string productid, string payChannel)
		{
			UnitySendMessage("MidasPayCallBack", "not paid: " + productid);
		}

		public void LoginFacebook() { }
		public void LoginWX() { }
		public void LoginGuest() { }
		public void callWGFBSharePhoto(string imageName) { }
		public void callWGFBInviteFriends(string des) { }
		public void callWGFBSendItemToFriend(string itemID, string openId, string title, string des) { }
		public void callWGFBAskItemForFriend(string itemID, string openId, string title, string des) { }
		public void callWGQueryWXUserInfo() { }
		public void callWGSendToWXGameFriend(string title, string description, string messageExt, string thumbMediaId, string openId) { }
		public void callWGSendToWeixin(string title, string desc, string imageName) { }
		public void WGSendToWeixinWithPhoto_friends_center(string imageName) { }
		public void WGSendToWeixinWithPhoto_session(string imageName) { }
		public void WGSendToWeixinWithUrl_friends_center(string imageName, string url, string title, string desc) { }
		public void callWGSendToWeixinWithUrl(string imageName, string url, string title, string desc) { }
	}
}
