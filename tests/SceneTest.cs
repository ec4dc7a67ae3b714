using System;
using UnityEngine;
using Xunit;

// The engine, the game's state and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with the game's state as a fresh start leaves it.</summary>
public abstract class SceneTest {

	protected SceneTest (){
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		CrossMarket.show = false;
		gui_script.stopescene = false;
		gui_script.kill = false;
		gui_script.currentscore = 0;
		gui_script.HEALTH = 100;
		main_menu.soundbool = true;
	}

	protected static MonoBehaviour Beast (Type type, Transform player, float z){
		return (MonoBehaviour)typeof(Scenes).GetMethod("Beast").MakeGenericMethod(type).Invoke(null, new object[] { player, 0f, z });
	}
}
