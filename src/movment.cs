using UnityEngine;

/// <summary>
/// The beast's own movement component; spinosaurus disables it on each hit.
/// </summary>
public class movment : MonoBehaviour {
}
