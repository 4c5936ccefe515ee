using UnityEngine;
[System.Serializable]
public enum ConstraintAxis
{
   /// <summary>
  /// x axis
  /// </summary>
	X,	
  /// <summary>
  /// y axis
  /// </summary>
	Y,	
  /// <summary>
  /// z axis
  /// </summary>
	Z	
}
