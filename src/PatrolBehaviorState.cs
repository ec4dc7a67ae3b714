/// <summary>
/// Two patrol states: moving toward the next point, or waiting to move.
/// </summary>
public enum PatrolBehaviorState {
    MovingToNextPatrolPoint,
    WaitingForNextMove
}
