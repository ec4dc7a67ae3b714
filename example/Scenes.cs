using UnityEngine;

/// <summary>
/// Stands in for the game's Unity scenes: builds what the menu scene and a level hold, set as the
/// inspector would set them, and delivers collisions, as there is no physics.
/// </summary>
public static class Scenes {

	public static live_manue Menu (){
		var menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		var manue = menu.AddComponent<live_manue>();
		manue.MainMenuePanel = new GameObject("MainMenuePanel");
		manue.QuitePanel = Panel("QuitePanel");
		manue.HelpBackground = Panel("HelpBackground");
		manue.LevelTitleBg = Panel("LevelTitleBg");
		var button = new GameObject("SoundButton");
		button.AddComponent<UnityEngine.UI.Image>();
		manue.SoundButton = button.AddComponent<UnityEngine.UI.Button>();
		manue.SoundONSprite = new Sprite { name = "sound on" };
		manue.SoundOFFSprite = new Sprite { name = "sound off" };
		return manue;
	}

	static GameObject Panel (string name){
		var panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	public static Transform Player (){
		var player = new GameObject("Target");
		player.AddComponent<AudioSource>();
		return player.transform;
	}

	/// <summary>A beast of type T at distance z in front of the player.</summary>
	public static T Beast<T> (Transform player, float x, float z) where T : MonoBehaviour, new() {
		var beast = new GameObject(typeof(T).Name);
		beast.transform.position = new Vector3(x, 0, z);
		beast.AddComponent<Animation>();
		dynamic script = beast.AddComponent<T>();
		script.Target = player;
		script.tex = new Texture { name = "overlay" };
		if (script is spinosaurus){
			script.dist = 25;
			script.head = new GameObject("head");
			beast.AddComponent<movment>();
		}
		return script;
	}

	public static flyingscript Flyer (){
		new GameObject("flyingpointA").transform.position = new Vector3(100, 30, 0);
		new GameObject("flyingpointB").transform.position = new Vector3(0, 30, 100);
		new GameObject("flyingpointC").transform.position = new Vector3(-100, 30, 0);
		var flyer = new GameObject("flyer");
		flyer.transform.position = new Vector3(0, 30, -100);
		return flyer.AddComponent<flyingscript>();
	}

	public static GameObject Bullet (Vector3 position){
		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.transform.position = position;
		return bullet;
	}

	/// <summary>A bullet flies in for a frame and hits the beast.</summary>
	public static void Shoot (Component beast){
		var bullet = Bullet(beast.transform.position);
		Engine.Run();
		beast.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
		Engine.Run();
	}
}
