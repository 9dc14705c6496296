/*
 * A static flag, dest1crowd, that scripts share without an instance.
 */
using UnityEngine;

public class moveto : MonoBehaviour {
	public static bool dest1crowd;
}
