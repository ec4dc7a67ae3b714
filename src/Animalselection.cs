/*
 * Enumerates four animal choices; declaration order fixes each one's integer value.
 */
using UnityEngine;

public enum Animalselection {elephant,stag,loin,wolf}
