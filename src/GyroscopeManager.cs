/*
 * Keeps a static displacement that starts at (0, -0.5) and can be read or changed from anywhere.
 */
using UnityEngine;

public static class GyroscopeManager
{

	public static  Vector2 GyroDisplacement = new Vector2(0f, -0.5f);

	
}
