// Plays the engine's and the device's part for the scripts of src/: makes the activity and the
// GameObject that carries SDKGoogleMsdkManager and SDKGoogleMsdkJavaMsgReceiver, starts it, then
// takes one command a line from standard input (see README.md).
using System;
using System.Reflection;
using com.tencent.sggp;
using UnityEngine;

// The constructor makes this the live activity, so it must exist before Start, which registers the
// object name with it.
MainActivity activity = new MainActivity();
// Start registers the name only on Android, as the tests check. Without this line, send commands
// would find no receiver.
Application.platform = RuntimePlatform.Android;
GameObject sdkObject = new GameObject("SDKGoogleMsdk");
sdkObject.AddComponent<SDKGoogleMsdkManager>();
sdkObject.AddComponent<SDKGoogleMsdkJavaMsgReceiver>();
// Sent after both components are added, so each one gets Start. AddComponent has already run
// Awake.
sdkObject.SendMessage("Start");

const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
	{
		continue;
	}
	// A malformed LoginType line falls through to the lookup below and ends as "No method", since
	// LoginType isn't a method.
	if (words[0] == "LoginType" && words.Length == 2 && int.TryParse(words[1], out int loginType))
	{
		SDKGoogleMsdkManager.Singleton().LoginType = loginType;
		continue;
	}
	if (words[0] == "send" && words.Length >= 2)
	{
		// For example, "send LoginWXSuccess a  b" delivers "a b", because the empty entries are
		// dropped; "send X" delivers an empty message.
		activity.UnitySendMessage(words[1], string.Join(" ", words, 2, words.Length - 2));
		continue;
	}

	object target = SDKGoogleMsdkManager.Singleton();
	// Manager methods win over SDKGoogleMsdk methods of the same name. DeclaredOnly keeps
	// inherited ones such as ToString out.
	MethodInfo method = typeof(SDKGoogleMsdkManager).GetMethod(words[0], flags);
	if (method == null)
	{
		target = new SDKGoogleMsdk();
		method = typeof(SDKGoogleMsdk).GetMethod(words[0], flags);
	}
	if (method == null)
	{
		Console.WriteLine("No method " + words[0]);
		continue;
	}

	ParameterInfo[] parameters = method.GetParameters();
	object[] values = new object[parameters.Length];
	try
	{
		for (int i = 0; i < parameters.Length; i++)
		{
			if (i + 1 < words.Length)
			{
				// Converts, for example, "true" for a bool parameter. A word that doesn't parse
				// throws FormatException, which is caught below.
				values[i] = Convert.ChangeType(words[i + 1], parameters[i].ParameterType);
			}
			else if (parameters[i].HasDefaultValue)
			{
				values[i] = parameters[i].DefaultValue;
			}
			else
			{
				throw new ArgumentException("too few arguments");
			}
		}
		// Checked only after every parameter is filled, so a word left over past the last
		// parameter is rejected here.
		if (words.Length - 1 > parameters.Length)
		{
			throw new ArgumentException("too many arguments");
		}
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
	{
		Console.WriteLine(words[0] + " takes " + parameters.Length + " argument(s) of type string or bool: " + e.Message);
		continue;
	}
	method.Invoke(target, values);
}
