// The level scenes of the game, built in code as the engine would load them.
using UnityEngine;

public static partial class Scenes
{
	static void Level(string level)
	{
		Common();
		if (level == "0101") Go("LoadScenceVideo").AddComponent<LoadScenceVideo>();
	}
}
