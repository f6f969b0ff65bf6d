using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads MainMenu, then carries out one line of standard input at a time and prints
/// the screen after it.
///   OBJECT METHOD [ARG...]   calls that public method of a script on the active object OBJECT
///   wait SECONDS             runs that much game time
///   load SCENE               loads MainMenu or GamePlay
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Execute("load MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
			Execute(line);
	}

	// Half a second of frames follows each line, so that the scripts' 0.1 s click waits finish.
	public static void Execute(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			Carry(words);
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do \"" + line.Trim() + "\": " + (e.InnerException ?? e).Message);
			return;
		}
		World.Run(0.5f);
		PrintScreen();
	}

	static void Carry(string[] words)
	{
		if (words[0] == "wait")
			World.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "load")
			SceneManager.LoadScene(words[1]);
		else
		{
			GameObject target = GameObject.Find(words[0]);
			if (target == null)
				throw new ArgumentException("no active object " + words[0]);
			var calls = target.GetComponents<MonoBehaviour>().SelectMany(script => script.GetType().GetMethods()
				.Where(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2).Select(m => new { script, m }));
			var call = calls.FirstOrDefault();
			if (call == null)
				throw new ArgumentException(words[0] + " has no method " + words[1] + " with " + (words.Length - 2) + " arguments");
			ParameterInfo[] parameters = call.m.GetParameters();
			call.m.Invoke(call.script, parameters.Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
		}
	}

	static void PrintScreen()
	{
		Console.WriteLine("--- " + Application.loadedLevelName + ", " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject root in World.objects.Where(o => o.transform.parent == null))
			Print(root.transform, "");
	}

	static void Print(Transform item, string indent)
	{
		if (!item.gameObject.activeSelf)
			return;
		string state = string.Join("; ", item.gameObject.GetComponents<Component>()
			.Where(c => c.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object)).Select(c => c.ToString()));
		Console.WriteLine(indent + item.gameObject.name + (state == "" ? "" : ": " + state));
		for (int i = 0; i < item.childCount; i++)
			Print(item.GetChild(i), indent + "  ");
	}
}
