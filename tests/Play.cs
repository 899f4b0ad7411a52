// Runs the host's own scenes and commands as a player would, from a clean world and empty
// PlayerPrefs, and gives back what the game printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	public static string Fresh(string scene, params string[] commands) {
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		return Run(scene, commands);
	}

	// Boots the host again, as a restart would, keeping PlayerPrefs.
	public static string Run(string scene, params string[] commands) {
		return Printed(() => Program.Boot(scene)) + More(commands);
	}

	public static string More(params string[] commands) {
		return Printed(() => {
			foreach(string c in commands)
				Program.Run(c);
		});
	}

	static string Printed(Action run) {
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			run();
		}
		finally {
			Console.SetOut(before);
		}
		return output.ToString();
	}

	public static god Sun {
		get { return GameObject.FindGameObjectWithTag("GOD").GetComponent<god>(); }
	}
}
