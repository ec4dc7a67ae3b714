using UnityEngine;

public class main_menu : MonoBehaviour {

	// Sound on; the beasts roar only while it is true.
	public static bool soundbool = true;
}
