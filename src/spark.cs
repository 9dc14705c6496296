using UnityEngine;

public class spark : MonoBehaviour {
    private GameObject parent;

    int n;
    void Start()
    {
        parent = GameObject.Find("truck");
        // n counts the children of "truck", read once. The loop indexes the colliding object's
        // children with it, so that object needs at least n children.
        n = parent.transform.childCount;
	}
	void  Update (){
	}

     void  OnCollisionEnter (Collision col){


   for(int i=0;i<n;i++)
     {
       if(col.gameObject.name=="truck")
      {
       print("spark hit"+col.gameObject.name);
      }
       print("spark"+col.gameObject.transform.GetChild(i).name);
      }

 }
}
