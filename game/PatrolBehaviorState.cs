/*
 * Serializable two-value enum: moving to the next patrol point, or waiting.
 */
using UnityEngine;

[System.Serializable]
public enum PatrolBehaviorState
{
   MovingToNextPatrolPoint, WaitingForNextMove
}
