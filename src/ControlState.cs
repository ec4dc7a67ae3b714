/*
 * Lists seven named states of a touch control flow, from first touch to no fingers.
 */
using UnityEngine;

public enum ControlState {
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers
}
