using UnityEngine;

/// <summary>
/// Tracks the state that our simple touch control system is in.
/// </summary>
[System.Serializable]
public enum ControlState
{
    /// <summary>
    /// Starts in WaitingForFirstTouch; WaitingForNoFingers waits until all touches end.
    /// </summary>
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers
}
