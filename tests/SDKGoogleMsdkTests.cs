/*
 * Drives the manager and SDKGoogleMsdk through the stub bridge and checks the printed lines: each
 * "Java com.tencent.sggp.MainActivity.<method>(args)" line shows which activity method was
 * reached, with which arguments and in what order. xUnit makes a new instance for each test, so
 * the constructor builds a fresh activity and GameObject, sends Start, and sends Console output to
 * a StringWriter. Dispose restores the console and clears the live activity. Parallel runs are off
 * because Console.Out, Application.platform, the live activity and the GameObject list are static
 * and shared. Most tests call Output first to discard what Start printed.
 */
using System;
using System.IO;
using com.tencent.sggp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Joins the parts as the game does: an activity, Android, one GameObject carrying the manager and
/// the receiver, sent Start; then reads what the bridge and Debug.Log print.
/// </summary>
public class SDKGoogleMsdkTests : IDisposable
{
	private const string Java = "Java com.tencent.sggp.MainActivity.";
	private readonly TextWriter m_console = Console.Out;
	private readonly StringWriter m_output = new StringWriter();
	/// <summary>
	/// A field initializer, so it runs before the constructor body: the activity is already the
	/// live instance when Start registers the object name.
	/// </summary>
	private readonly MainActivity m_activity = new MainActivity();
	private readonly SDKGoogleMsdkManager m_manager;

	public SDKGoogleMsdkTests()
	{
		// Redirected before Start runs, so its registration line is captured for the first test to
		// read.
		Console.SetOut(m_output);
		Application.platform = RuntimePlatform.Android;
		// The GameObject list is static and never cleared, so every test adds another "SDKObject".
		// Find returns the newest, which keeps the stub activity's answers reaching this test's
		// receiver.
		GameObject sdkObject = new GameObject("SDKObject");
		m_manager = sdkObject.AddComponent<SDKGoogleMsdkManager>();
		sdkObject.AddComponent<SDKGoogleMsdkJavaMsgReceiver>();
		sdkObject.SendMessage("Start");
	}

	public void Dispose()
	{
		Console.SetOut(m_console);
		m_activity.onDestroy();
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	private string Output()
	{
		string output = m_output.ToString();
		// Clearing the buffer makes the next call return only the text printed after this one.
		m_output.GetStringBuilder().Clear();
		return output;
	}

	[Fact]
	public void StartRegistersTheObjectNameOnAndroidOnly()
	{
		// The argument is the GameObject's own name, so later messages from the activity are sent
		// to this object.
		Assert.Contains(Java + "RegisterRevU3DMsgObjName(SDKObject)", Output());

		Application.platform = RuntimePlatform.WindowsEditor;
		// A second object started in the editor must not register, which shows that the platform
		// check runs on each Start.
		new GameObject("Editor").AddComponent<SDKGoogleMsdkManager>().gameObject.SendMessage("Start");
		Assert.DoesNotContain("RegisterRevU3DMsgObjName", Output());
	}

	[Fact]
	public void LoginsReachTheirJavaMethods()
	{
		Output();
		// Taking the count before the logins and checking it after shows that each login disposes
		// every Java reference it makes; one leaked reference would leave the count one higher.
		int liveReferences = AndroidJavaObject.LiveReferences;
		m_manager.FBLoginSDK();
		m_manager.WXLoginSDK();
		m_manager.GuestLoginSDK();
		string output = Output();
		Assert.Contains(Java + "LoginFacebook()", output);
		Assert.Contains(Java + "LoginWX()", output);
		Assert.Contains(Java + "LoginGuest()", output);
		Assert.Equal(liveReferences, AndroidJavaObject.LiveReferences);
	}

	[Fact]
	public void PaySendsProductThenChannelAndTheUnpaidAnswerReachesTheReceiver()
	{
		Output();
		m_manager.pay();
		string output = Output();
		// pay() with no arguments sends product 10001, then channel gwallet; the order of the two
		// values is what this checks.
		Assert.Contains(Java + "DoPay(10001, gwallet)", output);
		// The stub's DoPay answers through UnitySendMessage to the registered name, and the
		// receiver prints "method:payload".
		Assert.Contains("MidasPayCallBack:not paid: 10001", output);

		m_manager.DoPay("p2", "c2");
		Assert.Contains(Java + "DoPay(p2, c2)", Output());
	}

	[Fact]
	public void SharePhotoFollowsLoginTypeAndSession()
	{
		Output();
		// LoginType 1 sends the photo to Facebook, 2 to WeChat (session by default, friends center
		// when the flag is false), and 0 sends nothing.
		m_manager.LoginType = 1;
		m_manager.SharePhoto("img");
		Assert.Contains(Java + "callWGFBSharePhoto(img)", Output());

		m_manager.LoginType = 2;
		m_manager.SharePhoto("img");
		Assert.Contains(Java + "WGSendToWeixinWithPhoto_session(img)", Output());
		m_manager.SharePhoto("img", false);
		Assert.Contains(Java + "WGSendToWeixinWithPhoto_friends_center(img)", Output());

		m_manager.LoginType = 0;
		m_manager.SharePhoto("img");
		Assert.DoesNotContain(Java, Output());

		// The two fixed-image shares still call Java with LoginType 0, so they don't depend on the
		// login type.
		m_manager.SharePhoto_wb();
		Assert.Contains(Java + "WGSendToWeixinWithPhoto_friends_center(star)", Output());
		m_manager.SharePhoto_fb();
		Assert.Contains(Java + "callWGFBSharePhoto(star)", Output());
	}

	[Fact]
	public void ShareUrlGoesToWeChatOnly()
	{
		Output();
		m_manager.LoginType = 2;
		m_manager.ShareUrl("http://u");
		// The title and description are empty, so they print as nothing between the commas.
		Assert.Contains(Java + "callWGSendToWeixinWithUrl(ic_launcher, http://u, , )", Output());
		m_manager.ShareUrl("http://u", false);
		Assert.Contains(Java + "WGSendToWeixinWithUrl_friends_center(ic_launcher, http://u, , )", Output());

		m_manager.LoginType = 1;
		m_manager.ShareUrl("http://u");
		Assert.DoesNotContain(Java, Output());
	}

	[Fact]
	public void InviteFriendFollowsLoginType()
	{
		Output();
		m_manager.LoginType = 1;
		m_manager.InviteFriend("t", "d");
		// The Facebook invite carries only the description; WeChat gets the title, the description
		// and the image name ic_launcher.
		Assert.Contains(Java + "callWGFBInviteFriends(d)", Output());

		m_manager.LoginType = 2;
		m_manager.InviteFriend("t", "d");
		Assert.Contains(Java + "callWGSendToWeixin(t, d, ic_launcher)", Output());
	}

	[Fact]
	public void GiftsGoToFacebookWithItemBeforeFriend()
	{
		Output();
		m_manager.LoginType = 1;
		m_manager.SendItemToFriend("friend", "item");
		m_manager.AskItemFromFriend("friend", "item");
		string output = Output();
		// The arguments go in as friend then item but reach Java as item then friend, followed by
		// two empty strings.
		Assert.Contains(Java + "callWGFBSendItemToFriend(item, friend, , )", output);
		Assert.Contains(Java + "callWGFBAskItemForFriend(item, friend, , )", output);

		m_manager.LoginType = 2;
		m_manager.SendItemToFriend("friend", "item");
		m_manager.AskItemFromFriend("friend", "item");
		Assert.DoesNotContain(Java, Output());
	}

	[Fact]
	public void WeChatUserInfoAndShareToFriend()
	{
		Output();
		SDKGoogleMsdk sdk = new SDKGoogleMsdk();
		sdk.WXGetUserInfo();
		sdk.WXShareToFriend("t", "d", "ext", "thumb", "open");
		string output = Output();
		Assert.Contains(Java + "callWGQueryWXUserInfo()", output);
		Assert.Contains(Java + "callWGSendToWXGameFriend(t, d, ext, thumb, open)", output);
	}

	[Fact]
	public void MessagesFromAndroidReachTheRegisteredReceiver()
	{
		Output();
		foreach (string method in new[] { "LoginWXSuccess", "LoginFBSuccess", "LoginQKSuccess", "NoticeDiffLogin", "GotoUILogin", "MidasPayCallBack" })
		{
			m_activity.UnitySendMessage(method, "payload");
			// Exactly one line per message and nothing else: each named method exists on the
			// receiver.
			Assert.Equal(method + ":payload" + Environment.NewLine, Output());
		}

		// A new activity has registered no name, so its message is dropped. It also becomes the
		// live instance for the rest of this test.
		new MainActivity().UnitySendMessage("LoginWXSuccess", "lost");
		Assert.Equal("", Output());
	}

	[Fact]
	public void InvokeJavaMethodReportsFailures()
	{
		Output();
		SDKGoogleMsdk sdk = new SDKGoogleMsdk();
		bool exceptionCaused = true;
		// The flag comes in true, so this shows that a successful call sets it false, with null
		// args allowed.
		sdk.InvokeJavaMethod(false, "LoginGuest", null, ref exceptionCaused);
		Assert.False(exceptionCaused);

		// The stub throws UnityException for an unknown name, which InvokeJavaMethod logs with its
		// type name and reports through the flag.
		sdk.InvokeJavaMethod(false, "NoSuchMethod", new object[] { "a" }, ref exceptionCaused);
		Assert.True(exceptionCaused);
		Assert.Contains("UnityException", Output());

		// With no live activity, the call fails before reaching Java, so no LoginGuest line is
		// printed.
		m_activity.onDestroy();
		exceptionCaused = false;
		sdk.InvokeJavaMethod(false, "LoginGuest", null, ref exceptionCaused);
		Assert.True(exceptionCaused);
		Assert.DoesNotContain("LoginGuest", Output());
	}
}
