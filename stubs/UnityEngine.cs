// Stand-in for the Unity engine, which can't run here: only the parts that src/, the example and
// the tests call. AndroidJavaObject is the bridge to the Java side; here it reaches the stand-in
// classes of this folder by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject
	{
		private static readonly List<GameObject> m_objects = new List<GameObject>();
		private readonly List<MonoBehaviour> m_components = new List<MonoBehaviour>();

		public string name;

		public GameObject(string name)
		{
			this.name = name;
			m_objects.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			Invoke(component, "Awake", null);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour component in m_components)
			{
				Invoke(component, methodName, value);
			}
		}

		/// <summary>
		/// The newest object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return m_objects.FindLast(o => o.name == name);
		}

		private static void Invoke(MonoBehaviour component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
			{
				// A method the component lacks is skipped silently here, whereas Unity's
				// SendMessage by default logs an error when nothing receives it.
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		Android
	}

	public static class Application
	{
		/// <summary>
		/// Settable here so a host can pick the platform; Unity's Application.platform is
		/// read-only.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		private readonly Type m_class;
		private readonly object m_instance;

		/// <summary>
		/// References made and not yet disposed, as a device holds a JNI reference for each.
		/// </summary>
		public static int LiveReferences { get; private set; }

		protected AndroidJavaObject(Type javaClass, object instance)
		{
			m_class = javaClass;
			m_instance = instance;
			LiveReferences++;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(false, methodName, args);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(true, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			object result = Invoke(true, methodName, args);
			return result == null ? null : (T)new AndroidJavaObject(result.GetType(), result);
		}

		public void Dispose()
		{
			LiveReferences--;
		}

		private object Invoke(bool isStatic, string methodName, object[] args)
		{
			// Prints each call, which Unity doesn't; the tests read these lines.
			Console.WriteLine("Java " + m_class.FullName + "." + methodName + "(" + string.Join(", ", args) + ")");
			BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			foreach (MethodInfo method in m_class.GetMethods(flags))
			{
				// Matches by name and argument count only, where Unity picks the Java method by a
				// signature built from the argument types.
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					try
					{
						return method.Invoke(isStatic ? null : m_instance, args);
					}
					catch (TargetInvocationException e)
					{
						throw new UnityException(e.InnerException.Message);
					}
				}
			}
			throw new UnityException("java.lang.NoSuchMethodError: " + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(FindClass(className), null)
		{
		}

		private static Type FindClass(string className)
		{
			Type javaClass = typeof(AndroidJavaClass).Assembly.GetType(className);
			if (javaClass == null)
			{
				throw new UnityException("java.lang.ClassNotFoundException: " + className);
			}
			return javaClass;
		}
	}
}
