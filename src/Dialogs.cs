/*
 * Five dialog kinds that an enum value can select, from Success to warning.
 */
using UnityEngine;

public enum Dialogs { Success, Crashed, TimeOver , Paused , warning}
