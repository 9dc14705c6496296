using UnityEngine;

public class backcheck : MonoBehaviour {


	/// <summary>
	/// Holds this object's name while the last thing to enter was "back", else empty; static, so
	/// shared by every instance.
	/// </summary>
	public static string isback;


	// Use this for initialization
	void Start ()
	{
		isback ="";
	}

	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="back")
		{
			isback = gameObject.name;
		}
		else
		{
			isback = "";
		}
	}
}
