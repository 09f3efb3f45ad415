// The scene registry: a static method marked [Scene("NAME")] builds scene NAME when the game
// loads it (Engine.SceneBuilder = Scenes.Build). A name with no builder loads an empty scene.
using System;
using System.Collections.Generic;
using System.Reflection;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public static class Scenes
{
	static Dictionary<string, MethodInfo> builders;

	static Dictionary<string, MethodInfo> Builders
	{
		get
		{
			if (builders != null) return builders;
			builders = new Dictionary<string, MethodInfo>();
			foreach (Type t in typeof(Scenes).Assembly.GetTypes())
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					foreach (SceneAttribute a in m.GetCustomAttributes<SceneAttribute>())
						builders.Add(a.Name, m);
			return builders;
		}
	}

	public static void Build(string name)
	{
		if (Builders.TryGetValue(name, out MethodInfo m))
		{
			try { m.Invoke(null, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
