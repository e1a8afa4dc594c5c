using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh run of the game: the scripts' static state cleared and nothing held.</summary>
public abstract class Play {

	protected Play () {
		foreach(Type t in typeof(PlayerController).Assembly.GetTypes()){
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)){
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
		Engine.fixedSteps = 1;
		Application.LoadLevel("");
		Input.axes.Clear();
		Program.Frame("");
	}

	protected static void Frames (int count, string line) {
		for(int i = 0; i < count; i++) Program.Frame(line);
	}

	protected static GameObject Player () {
		return GameObject.Find("Jugador");
	}

	/// <summary>Puts the player there, as a fall or a jump the engine does not simulate would.</summary>
	protected static void Place (float x, float y) {
		Player().transform.position = new Vector3(x, y, 0);
	}

	protected static Vector2 At (string name) {
		return GameObject.Find(name).transform.position;
	}
}
