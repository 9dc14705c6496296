/*
 * A static flag, islanded, shared by scripts without any instance.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {
	public static bool islanded;
}
