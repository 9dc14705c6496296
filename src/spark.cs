using UnityEngine;

public class spark : MonoBehaviour {
    private GameObject parent;

    int n;
    void Start()
    {
        parent = GameObject.Find("truck");
        // n counts the children of "truck", read once. The loop names each of those children.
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
       print("spark"+parent.transform.GetChild(i).name);
      }

 }
}
