// Stands in for NGUI's EventDelegate: a target's method (found by name, by reflection) or a callback.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	// The arguments set for the method (NGUI's inspector parameters); unset ones get their type's default.
	public object[] parameters;
	Callback callback;

	public EventDelegate(Callback call) { callback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	// A method target counts only while its object is not destroyed.
	public bool isValid { get { return callback != null || (target && !string.IsNullOrEmpty(methodName)); } }

	public bool Execute()
	{
		if (callback != null) { callback(); return true; }
		if (!isValid) return false;
		MethodInfo m = null;
		for (System.Type t = target.GetType(); t != null && m == null; t = t.BaseType)
			foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (c.Name == methodName && (m == null || c.GetParameters().Length == 0)) m = c;
		if (m == null) { Debug.LogError("EventDelegate: " + target.GetType().Name + "." + methodName + " not found"); return false; }
		ParameterInfo[] ps = m.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			args[i] = parameters != null && i < parameters.Length ? parameters[i] : ps[i].ParameterType.IsValueType ? System.Activator.CreateInstance(ps[i].ParameterType) : null;
		try { m.Invoke(target, args); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	// Adds the delegate unless the list already holds one for the same target and method.
	public static void Add(List<EventDelegate> list, EventDelegate del)
	{
		foreach (EventDelegate d in list)
			if (d.callback == null && d.target == del.target && d.methodName == del.methodName) return;
		list.Add(del);
	}

	// Runs every delegate of the list in order (ones added meanwhile run too).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null) list[i].Execute();
	}
}
