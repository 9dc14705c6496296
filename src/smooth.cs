using UnityEngine;
using System.Collections;

/// <summary>
/// Chase camera with views selected by camviewvalue; Start sets view 1. OnGUI draws a countdown
/// label.
/// </summary>
public class smooth : MonoBehaviour {
  public static bool isnotReset=true;
 public float smooth1 = 6f;
 public Transform player;
 public Vector3 relCameraPos;
 private float relCameraPosMag;

 private Vector3 newPos;
 private int camviewvalue;
 private Vector3 camview1;
 private Vector3 driverposition;
 private Quaternion driverot;

 // Start timestamp
 public static float startTime;
 public static float restSeconds;
 // This value is used for output purposes only
 public static int roundedRestSeconds;
 // Helping Variables for minutes and seconds
 private int displaySeconds;
 private int displayMinutes;
 private int countDownSeconds;
 // String with GUI output
 private string text;
 // Font
 public Font myFont;


 void Start(){
  camviewvalue=1;
  // For the first 5 seconds the camera follows with smooth1 at 1.2, then at 6.
  StartCoroutine(wait(5.0f));
  // Set the Start-Timestamp:
  ResetTimer();
 }
 IEnumerator wait(float sec){
  smooth1= 1.2f;
  yield return new WaitForSeconds(sec);
  smooth1= 6f;
 }

 void  FixedUpdate (){
   driverposition=JControlledCar.drivepos;
   driverot=JControlledCar.driverrotation;

    // Views 1 and 2 ease the offset toward a fixed target. Any other view snaps the camera to the
    // driver pose from JControlledCar.
    if(camviewvalue==1){
     camview1=new Vector3(5f,16f,45f);
     relCameraPos=Vector3.Lerp(relCameraPos,camview1,0.5f*Time.deltaTime);

     // newPos is set later in this method, so the move uses the previous step's value.
     transform.position = Vector3.Lerp(transform.position, newPos, smooth1 * Time.deltaTime);
     SmoothLookAt();
     
    }
    else if(camviewvalue==2){
     camview1=new Vector3(5f,32f,45f);
     relCameraPos=Vector3.Lerp(relCameraPos,camview1,0.5f*Time.deltaTime);

     transform.position = Vector3.Lerp(transform.position, newPos, smooth1 * Time.deltaTime);
     SmoothLookAt();
     
    }
    else{
     camview1=driverposition;
     transform.position=driverposition;
     transform.rotation=driverot;
    }

	Vector3 baseTempPosition = player.position + relCameraPos;
	Vector3 noCollisionOffset = player.position + Vector3.up * relCameraPosMag;
    // Morph from the cameras offset vector to the up vector (to the player’s head).
    Vector3[] checkPoints = new Vector3[5];
    checkPoints[0] = baseTempPosition;
    checkPoints[1] = Vector3.Lerp(baseTempPosition, noCollisionOffset, 0.25f);
    checkPoints[2] = Vector3.Lerp(baseTempPosition, noCollisionOffset, 0.5f);
    checkPoints[3] = Vector3.Lerp(baseTempPosition, noCollisionOffset, 0.75f);
    checkPoints[4] = noCollisionOffset;
    // ViewingPosCheck always returns true, so the loop stops at checkPoints[0].
    for (int i = 0; i < checkPoints.Length; i++) {
         if (ViewingPosCheck(checkPoints[i])) { break; }
	}
 }
 bool ViewingPosCheck (Vector3 checkPos) {
  newPos=checkPos;
  return true;
 }
 void SmoothLookAt () {
  // Create a vector from the camera towards the player.
	Vector3 relPlayerPosition = player.position - transform.position;
  // Create a rotation based on the relative position of the player being the forward vector.
	Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
	transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
 }


 void OnGUI(){
  // Styling
  GUIStyle guiStyle = new GUIStyle();
  guiStyle.font = myFont;
  guiStyle.normal.textColor = Color.white;
  guiStyle.fontSize = 20;

  // Calculate timer string
  float t = Time.time - startTime;
  restSeconds= countDownSeconds-t;
  if (restSeconds == 60)
    {
      print("One Minute Left");
    }
    // If the time is up:
    if (restSeconds == 0)
    {
    }

  // ROund up for output purposes
  roundedRestSeconds = Mathf.CeilToInt(restSeconds);
  // Convert the extra number-seconds into minutes and seconds
  displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
  displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
  text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
  // Display the counter on screen
  GUI.Label(new Rect(Screen.width/2-100, Screen.height/20, 100, 50), text, guiStyle);
 }
 // Use this for resetting the Reset-Timer
 public static void ResetTimer(){
   // startTime is static, so this restarts the countdown for every reader.
   startTime = Time.time;
 }
}
