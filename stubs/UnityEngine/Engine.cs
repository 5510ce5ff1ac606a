// Stand-in for the Unity engine's player loop: the frame step that the host calls, and a reset.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// Game time one frame covers at a time scale of 1.
		public const float FrameTime = 0.1f;

		internal struct Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static double now;

		public static IEnumerable<GameObject> Roots
		{
			get { return objects.Where(go => go.transform.parent == null).ToList(); }
		}

		// One frame: Start, Update, due Invokes, then the destroys asked for during the frame.
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
				{
					// An earlier Start may have turned this one off.
					if (mb.started || !mb.enabled || !mb.gameObject.activeInHierarchy)
						continue;
					mb.started = started = true;
					mb.Call("Start");
				}
			}
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
					mb.Call("Update");
			}
			while (true)
			{
				List<Pending> due = invokes.Where(p => p.due <= now + 1e-6).OrderBy(p => p.due).Take(1).ToList();
				if (due.Count == 0)
					break;
				invokes.Remove(due[0]);
				if (due[0].target != null)
					due[0].target.Call(due[0].method);
			}
			while (pendingDestroy.Count > 0)
			{
				List<Object> list = pendingDestroy.ToList();
				pendingDestroy.Clear();
				list.ForEach(Object.DestroyImmediate);
			}
		}

		// Destroys every object and sets the clock back, for a new start in the same process.
		public static void Reset()
		{
			foreach (GameObject go in Roots)
				Object.DestroyImmediate(go);
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			now = 0;
			Time.timeScale = 1f;
		}
	}
}
