/*
 * Drives the bus level through the engine host and checks how the bus and its level respond. Level
 * builds a LEVEL scene holding the objects that the level scripts look up by name, and registers a
 * bus prefab as an asset. Each test then advances time with Host.Run or Host.Frame, feeds keys,
 * axes, taps and touches, and checks wheel torques, steering, gears, drag, cameras and scene
 * loads. Many checks read or set static fields, so the tests depend on the base class resetting
 * them and on parallel runs being switched off. The intro lasts about three seconds, so most tests
 * run 3.1 s before giving any input.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 16 to 20 and 25: driving a level, the passenger stops, damage, pause, mute and the
/// level cameras.</summary>
public class DriveTests : GameTest
{
	/// <summary>
	/// The bus prefab's front and back children. Their colliders are passed as the bus's own in
	/// stop-trigger messages, and front is the contact collider of obstacle hits.
	/// </summary>
	GameObject front, back;
	/// <summary>
	/// Looked up by name only after the scene has opened. The tests read their torque and steering,
	/// and write rpm to force gear changes.
	/// </summary>
	WheelCollider frontWheel, backWheel;

	/// <summary>
	/// Creates an empty named object under parent. A null parent leaves it at the scene root, which
	/// is how the level's loose markers are made.
	/// </summary>
	static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	// The level scene as the level script finds it, and the bus prefab that newsmoothfollow spawns.
	void Level(int n)
	{
		// The builder runs when Open loads the scene, and the wheel colliders are found only after
		// that. So Level must run before any use of frontWheel or backWheel.
		Open("LEVEL" + n, () =>
		{
			GameObject bus = new GameObject("Bus1");
			bus.AddComponent<Rigidbody>();
			Child("truck", bus.transform);
			front = Child("front", bus.transform);
			front.transform.localPosition = new Vector3(0, 0, 5);
			front.AddComponent<Collider>();
			back = Child("back", bus.transform);
			back.AddComponent<Collider>();
			JControlledCar car = bus.AddComponent<JControlledCar>();
			// One front and one back wheel, each with its own WheelCollider on a child named
			// wheelFront or wheelBack, the names that Level searches for at its end.
			car.wheels = new[] { new JCar.WheelData { type = JWheelType.Front }, new JCar.WheelData { type = JWheelType.Back } };
			foreach (JCar.WheelData w in car.wheels) w.col = Child("wheel" + w.type, bus.transform).AddComponent<WheelCollider>();
			// Registered as an asset named Bus1. The first test expects the car to stand at
			// Playerpos, (10, 0, 0), once the level starts.
			Host.Asset("Bus1", bus);

			Gui("driver");
			Child("Playerpos", null).transform.position = new Vector3(10, 0, 0);
			// Markers the level scripts find by name. The night-level and stop tests check several
			// of them by whether they are still active.
			foreach (string name in new[] { "BackFire", "buslights", "dooropen", "doorclose", "Takeoffpass", "Driverposition", "bus1trig", "offflight" })
				Child(name, null);
			// Driverposition1 sits 50 units up, and on completion the camera is expected to move
			// toward it.
			Child("Driverposition1", null).transform.position = new Vector3(0, 50, 0);
			Child("Health", null).AddComponent<GUIText>();
			Child("Rearcamera", null).AddComponent<Camera>();
			// Panel lays these out in one row at y = 0 and x = 0, 1/6, 2/6 and 3/6, each 10 by 10
			// pixels, so they stay clear of the pedals and the wheel.
			Panel("skip", "cameraborder", "pausescreen", "damagebar");
			Gui("pause", 0.9f, 0.9f);
			GameObject controls = Child("NewPlayareabtns", null);
			multitouch touch = Child("multitouch", null).AddComponent<multitouch>();
			// The pedals sit near the bottom at viewport x 0.8 and 0.65. The skip test presses the
			// centre of drive to check torque from touch input.
			touch.GDrivee = Gui("drive", 0.8f, 0.1f);
			touch.Gbrake = Gui("brake", 0.65f, 0.1f);
			Gui("gear", 0.5f, 0.1f).gameObject.AddComponent<changetexture>();
			// The wheel is 200 by 200, so the touch test can place points 50 pixels from its
			// centre and still land on it.
			Gui("wheel", 0.1f, 0.1f, 200, 200).gameObject.AddComponent<steerworking>();
			// With all four controls parented under NewPlayareabtns, one active flag shows or
			// hides them. The tests read that flag through multitouch.controls.
			foreach (string name in new[] { "drive", "brake", "gear", "wheel" }) GameObject.Find(name).transform.parent = controls.transform;
			MainCamera().gameObject.AddComponent<newsmoothfollow>();
		});
		frontWheel = GameObject.Find("wheelFront").GetComponent<WheelCollider>();
		backWheel = GameObject.Find("wheelBack").GetComponent<WheelCollider>();
	}

	/// <summary>
	/// Resolved on each read from the object named truck and its parent.
	/// </summary>
	static JControlledCar Car { get { return GameObject.Find("truck").transform.parent.GetComponent<JControlledCar>(); } }

	[Fact]
	public void AfterTheIntroTheAcceleratorDrivesTheDrivenWheelsAndTheBrakeDrags()
	{
		Level(2);
		Assert.Equal(new Vector3(10, 0, 0), Car.transform.position);
		// 3.1 s runs just past the intro. After it the camera is in view 4 and the touch controls
		// are active.
		Host.Run(3.1f);
		Assert.Equal(4, JControlledCar.camview);
		Assert.True(multitouch.controls.activeSelf);
		Host.Key(KeyCode.UpArrow, true);
		Host.Frame();
		Assert.Equal(0, Car.CurrentGear);
		// Forward gear is 0 and drives only the back wheels, at -1020, with drag 0.5. Holding the
		// brake instead raises drag to 2 and clears the torque.
		Assert.Equal(-1020f, backWheel.motorTorque, 2);
		Assert.Equal(0f, frontWheel.motorTorque);
		Assert.Equal(0.5f, Car.rigidbody.drag);
		Host.Key(KeyCode.UpArrow, false);
		Host.Key(KeyCode.DownArrow, true);
		Host.Frame();
		Assert.Equal(2f, Car.rigidbody.drag);
		Assert.Equal(0f, backWheel.motorTorque);
	}

	[Fact]
	public void SkipTapStartsAtOnceAndTheDrivePedalAnswersTouch()
	{
		Level(2);
		// (640, 400) lies on none of the scene's textures, yet the tap ends the intro at once and
		// removes skip, with no 3.1 s wait.
		Host.Tap(640, 400);
		Assert.Equal(4, JControlledCar.camview);
		Assert.False(GameObject.Find("skip"));
		// One frame passes after the skip before the press, which is then held 0.1 s so the pedal
		// is read over several frames.
		Host.Frame();
		Vector2 pedal = GameObject.Find("drive").guiTexture.GetScreenRect().center;
		Host.Press(pedal.x, pedal.y);
		Host.Run(0.1f);
		Assert.Equal(-1020f, backWheel.motorTorque, 2);
	}

	[Fact]
	public void ReverseShowsTheRearCameraAndDrivesBackward()
	{
		Level(2);
		Host.Run(3.1f);
		// Tapping gear sets swipegear. After that the accelerator selects gear 1, shows Rearcamera
		// and cameraborder, and drives the back wheels at +1200.
		TapOn("gear");
		Assert.True(changetexture.swipegear);
		Host.Key(KeyCode.UpArrow, true);
		Host.Frame();
		Assert.True(GameObject.Find("Rearcamera") && GameObject.Find("cameraborder"));
		Assert.Equal(1, Car.CurrentGear);
		Assert.Equal(1200f, backWheel.motorTorque, 2);
	}

	[Fact]
	public void AutomaticShiftsByRpmAndManualShiftsByKeys()
	{
		Level(2);
		Host.Run(3.1f);
		TapOn("gear");
		Host.Key(KeyCode.UpArrow, true);
		// The rpm is written straight onto the collider. Held at 1000 for 0.1 s it shifts up to
		// gear 2, and 100 with the pedal released shifts back to 1.
		backWheel.rpm = 1000;
		Host.Run(0.1f);
		Assert.Equal(2, Car.CurrentGear);
		Host.Key(KeyCode.UpArrow, false);
		backWheel.rpm = 100;
		Host.Frame();
		Assert.Equal(1, Car.CurrentGear);
		// G turns automatic off. From then on PageUp and PageDown shift up or down by one gear
		// each.
		Host.Key(KeyCode.G, true);
		Host.Frame();
		Assert.False(Car.automatic);
		Host.Key(KeyCode.PageUp, true);
		Host.Run(0.1f);
		Assert.Equal(2, Car.CurrentGear);
		Host.Key(KeyCode.PageUp, false);
		Host.Key(KeyCode.PageDown, true);
		Host.Frame();
		Assert.Equal(1, Car.CurrentGear);
	}

	[Fact]
	public void SteeringComesFromTheAxisOrOnAndroidFromTheWheel()
	{
		Level(2);
		Host.Run(3.1f);
		// An axis of -0.5 gives -15 degrees, so the axis is scaled by 30 here.
		Host.Axis("Horizontal", -0.5f);
		Host.Frame();
		Assert.Equal(-15f, frontWheel.steerAngle, 3);
		// On Android, steering comes from the wheel texture instead. A touch moved from 50 px
		// above its centre to 50 px right of it is a quarter turn clockwise. It reads as
		// wheelAngle -90 and front steer 27, and ending the touch returns the steer to 0.
		Application.platform = RuntimePlatform.Android;
		Vector2 c = GameObject.Find("wheel").guiTexture.GetScreenRect().center;
		Host.Touches(new Touch(3, c + new Vector3(0, 50), TouchPhase.Began));
		Host.Frame();
		Host.Touches(new Touch(3, c + new Vector3(50, 0), TouchPhase.Moved));
		Host.Run(0.04f);
		Assert.Equal(-90f, steerworking.wheelAngle, 3);
		Assert.Equal(27f, frontWheel.steerAngle, 3);
		Host.Touches(new Touch(3, c + new Vector3(50, 0), TouchPhase.Ended));
		Host.Run(0.04f);
		Assert.Equal(0f, frontWheel.steerAngle);
	}

	[Fact]
	public void TCyclesTheDriveModeAndClearsTorques()
	{
		Level(2);
		Host.Run(3.1f);
		backWheel.motorTorque = 99;
		// Starting from back-wheel drive, each T press steps the mode to Front, then All, then
		// Back. The key is released over a second frame so every loop sees a fresh press, and each
		// switch zeroes the torque of 99 set beforehand.
		foreach (JWheelType mode in new[] { JWheelType.Front, JWheelType.All, JWheelType.Back })
		{
			Host.Key(KeyCode.T, true);
			Host.Frame();
			Host.Key(KeyCode.T, false);
			Host.Frame();
			Assert.Equal(mode, Car.wheelDrive);
			Assert.Equal(0f, backWheel.motorTorque);
		}
	}

	[Theory]
	[InlineData(3, true)]
	[InlineData(7, true)]
	[InlineData(4, false)]
	public void NightLevelsLightTheBus(int level, bool lit)
	{
		// Levels 3 and 7 keep buslights active. Level 4 switches it off, so Find returns null.
		Level(level);
		Assert.Equal(lit, GameObject.Find("buslights") != null);
	}

	[Fact]
	public void CameraButtonCyclesViewsAndViewThreeRotates()
	{
		Level(2);
		Host.Run(3.1f);
		// (78, 744) is the camera button. From view 4 it goes to 2, then to 3, then back to 2.
		Host.Tap(78, 744);
		Assert.Equal(2, JControlledCar.camview);
		Host.Tap(78, 744);
		Assert.Equal(3, JControlledCar.camview);
		// The camera button and both rotate buttons are drawn.
		Assert.Equal(3, Host.Images.Count);
		// Fifteen seconds let the view settle before the rotate button at (288, 742) is held for a
		// second. The heading must then fall by more than 5 degrees.
		Host.Run(15f);
		float heading = Camera.main.transform.eulerAngles.y;
		Host.Press(288, 742);
		Host.Run(1f);
		Assert.True(Mathf.DeltaAngle(heading, Camera.main.transform.eulerAngles.y) < -5f);
		Host.Release();
		Host.Frame();
		Host.Tap(78, 744);
		Assert.Equal(2, JControlledCar.camview);
	}

	[Fact]
	public void PauseButtonStopsTimeMutesAndShowsThePauseScreen()
	{
		Level(2);
		Host.Run(3.1f);
		// skip is still active after the timed intro, since Find returns only active objects. It
		// is switched off before pause is tapped.
		GameObject.Find("skip").SetActive(false);
		TapOn("pause");
		Assert.True(GameObject.Find("pausescreen"));
		// Pause is expected to set timeScale and volume to 0 and to clear showbtns.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(newsmoothfollow.showbtns);
	}

	/// <summary>
	/// Sends trigger-enter to both check objects with the bus's front and back colliders, then runs
	/// a frame so the stop is acted on.
	/// </summary>
	void Stop(string checkFront, string checkBack)
	{
		GameObject.Find(checkFront).SendMessage("OnTriggerEnter", front.GetComponent<Collider>());
		GameObject.Find(checkBack).SendMessage("OnTriggerEnter", back.GetComponent<Collider>());
		Host.Frame();
	}

	[Fact]
	public void AStopHoldsTheBusOpensTheDoorsThenTheFinalStopCompletesTheLevel()
	{
		Host.Scene("LEVEL2", null);
		Level(2);
		foreach (string name in new[] { "checkfront1", "checkfrontfinal" }) new GameObject(name).AddComponent<frontcheck>();
		foreach (string name in new[] { "checkback1", "checkbackfinal" }) new GameObject(name).AddComponent<backcheck>();
		GameObject marker = new GameObject("destinationpoint1");
		Renderer sign = new GameObject("sign").AddComponent<Renderer>();
		sign.gameObject.AddComponent<destcolor>();
		Host.Run(3.1f);
		// At the first stop, drag jumps to 1000 to hold the bus, the controls hide and dooropen
		// shows. After 6 s doorclose replaces it, destinationpoint1 is switched off, the controls
		// return and the sign shows pbox.
		Stop("checkfront1", "checkback1");
		Assert.Equal(1000f, Car.rigidbody.drag);
		Assert.False(multitouch.controls.activeSelf);
		Assert.True(GameObject.Find("dooropen") && !GameObject.Find("doorclose"));
		Host.Run(6f);
		Assert.True(GameObject.Find("doorclose") && !GameObject.Find("dooropen"));
		Assert.False(marker.activeSelf);
		Assert.True(multitouch.controls.activeSelf);
		Assert.Equal("pbox", sign.material.mainTexture.name);
		// The final stop sets levelcomplete and shows Takeoffpass. For about 3 s the level stays
		// loaded while the camera turns to face offflight, within 0.05 in direction. Only then is
		// the levelcomplete scene loaded.
		Stop("checkfrontfinal", "checkbackfinal");
		Assert.True(JControlledCar.levelcomplete);
		Assert.True(GameObject.Find("Takeoffpass"));
		Assert.Equal("pbox1", sign.material.mainTexture.name);
		Host.Run(2.9f);
		Assert.Equal("LEVEL2", Application.loadedLevelName);
		Transform cam = Camera.main.transform;
		Assert.True(((GameObject.Find("offflight").transform.position - cam.position).normalized - cam.rotation * Vector3.forward).magnitude < 0.05f);
		Host.Run(0.2f);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void ObstacleHitsBurnAndShakeAndTheThirdFailsTheLevel()
	{
		Level(2);
		Host.Run(3.1f);
		GameObject obstacle = new GameObject("obstacle");
		// The contact names front as this bus's collider, so BackFire is placed at front's world
		// position.
		Collision hit = new Collision(obstacle, new ContactPoint { thisCollider = front.GetComponent<Collider>() });
		// Each hit vibrates once and moves the damage bar on, first to d2 and then to d3.
		// Collision exit switches BackFire off, and the third hit loads levelfail and sets the
		// levelfail flag.
		Car.gameObject.SendMessage("OnCollisionEnter", hit);
		Host.Frame();
		Assert.Equal(front.transform.position, GameObject.Find("BackFire").transform.position);
		Assert.Equal(1, Handheld.vibrations);
		Assert.Equal("d2", GameObject.Find("damagebar").guiTexture.texture.name);
		Car.gameObject.SendMessage("OnCollisionExit", hit);
		Assert.False(GameObject.Find("BackFire"));
		Car.gameObject.SendMessage("OnCollisionEnter", hit);
		Host.Frame();
		Assert.Equal("d3", GameObject.Find("damagebar").guiTexture.texture.name);
		Car.gameObject.SendMessage("OnCollisionEnter", hit);
		Host.Frame();
		Assert.Equal("levelfail", Application.loadedLevelName);
		Assert.True(JControlledCar.levelfail);
	}

	[Theory]
	[InlineData("OnCollisionEnter", "character2")]
	[InlineData("OnCollisionEnter", "AICar")]
	[InlineData("OnTriggerEnter", "LevelFailCollider")]
	public void CharactersTrafficAndFailCollidersFailTheLevel(string message, string value)
	{
		Level(2);
		GameObject other = new GameObject("other");
		// Only the tag picks the case, and every row is expected to load levelfail.
		other.tag = value;
		// The cast to object gives the conditional a single type: trigger messages carry a
		// Collider, collision messages a Collision.
		Car.gameObject.SendMessage(message, message == "OnTriggerEnter" ? (object)other.AddComponent<Collider>() : new Collision(other));
		Host.Frame();
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void BusTriggersSetTheirObstacleFlagAndSwitchOff()
	{
		Level(2);
		// bus1trigger is static and the base class does not reset it, so it is cleared here before
		// the trigger sets it.
		wpobstacle.bus1trigger = false;
		GameObject trigger = GameObject.Find("bus1trig");
		Car.gameObject.SendMessage("OnTriggerEnter", trigger.AddComponent<Collider>());
		Assert.True(wpobstacle.bus1trigger);
		Assert.False(trigger.activeSelf);
	}

	[Fact]
	public void PauseScreenResumesGoesHomeRetriesAndLinks()
	{
		Host.Scene("LEVEL5", () =>
		{
			MainCamera();
			GameObject wall = new GameObject("wall");
			wall.transform.position = new Vector3(0, 0, 10);
			wall.transform.localScale = new Vector3(1000, 1000, 1);
			wall.AddComponent<Collider>();
			// All six buttons share viewport (0, 0.5) and the default 100 by 100 inset. Only mute
			// holds the pausescreen script.
			foreach (string name in new[] { "retry", "mute", "home", "mgames", "Paused", "close" }) Gui(name, 0, 0.5f);
			GameObject.Find("mute").AddComponent<pausescreen>();
		});
		Host.Load("LEVEL5");
		// The paused state is set by hand before the first frame, in place of a press on the pause
		// button.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Host.Frame();
		// close restores timeScale and volume to 1, sets showbtns and removes the object that
		// holds the script.
		TapOn("close");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(newsmoothfollow.showbtns);
		Assert.Null(GameObject.Find("mute"));
		Host.Load("LEVEL5");
		// With mute1 set, retry leaves the volume at 0 instead of restoring it.
		mute.mute1 = true;
		Host.Frame();
		TapOn("mgames");
		Assert.StartsWith("market://search?q=", Assert.Single(Host.Urls));
		GameObject.Find("wall").SetActive(false);
		TapOn("retry");
		// Two loads come from the test itself and the third from retry.
		Assert.Equal(new[] { "LEVEL5", "LEVEL5", "LEVEL5" }, Host.Loaded);
		Assert.Equal(0f, AudioListener.volume);
		Time.timeScale = 0;
		Host.Frame();
		// home loads Menu 1 and sets timeScale back to 1 from the 0 set just before.
		TapOn("home");
		Assert.Equal("Menu 1", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MuteTogglesTheVolumeTextureAndFlag()
	{
		// Each tap flips the volume between 0 and 1, swaps in the matching texture and sets mute1
		// to match.
		mute toggle = Gui("mute").gameObject.AddComponent<mute>();
		toggle.Mute = new Texture2D();
		toggle.Unmute = new Texture2D();
		TapOn(toggle.guiTexture);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(toggle.Mute, toggle.guiTexture.texture);
		Assert.True(mute.mute1);
		TapOn(toggle.guiTexture);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(toggle.Unmute, toggle.guiTexture.texture);
		Assert.False(mute.mute1);
	}

	[Fact]
	public void LevelCameraFollowsTheIntroThenViewFourThenDriftsOnCompletion()
	{
		Level(2);
		Camera cam = Camera.main;
		// During the intro the far clip plane is 500. After it the camera sits 18 units from the
		// truck horizontally and looks straight at it.
		Host.Run(1f);
		Assert.Equal(500f, cam.farClipPlane);
		Host.Run(2.1f);
		Host.Frame();
		Vector3 toBus = GameObject.Find("truck").transform.position - cam.transform.position;
		Assert.Equal(18f, new Vector3(toBus.x, 0, toBus.z).magnitude, 2);
		Assert.True((toBus.normalized - cam.transform.rotation * Vector3.forward).magnitude < 1e-3f);
		Host.Run(2f);
		// About five seconds in, the timer label reads 00:02.
		Assert.Equal(new[] { "00:02" }, Host.Labels);
		// passcamera drops the far clip plane to 250 within one frame.
		JControlledCar.passcamera = true;
		Host.Frame();
		Assert.Equal(250f, cam.farClipPlane);
		JControlledCar.passcamera = false;
		float far = Vector3.Distance(cam.transform.position, GameObject.Find("Driverposition1").transform.position);
		// levelcomplete makes the camera drift toward Driverposition1, so one frame later it is
		// nearer than it was.
		JControlledCar.levelcomplete = true;
		Host.Frame();
		Assert.True(Vector3.Distance(cam.transform.position, GameObject.Find("Driverposition1").transform.position) < far);
	}

	[Fact]
	public void ChaseCameraEasesTowardItsViewAndDrawsTheTimer()
	{
		GameObject player = new GameObject("player");
		player.transform.position = new Vector3(0, 0, 100);
		// A smooth camera chases a target 100 units ahead. After 1 s smooth1 is 1.2 and the camera
		// is past z = 20 with a positive height offset; by about 5 s smooth1 is 6.
		smooth chase = MainCamera().gameObject.AddComponent<smooth>();
		chase.player = player.transform;
		Host.Run(1f);
		Assert.Equal(1.2f, chase.smooth1);
		Assert.True(chase.relCameraPos.y > 0 && chase.transform.position.z > 20);
		Host.Run(0.5f);
		// The timer label shows 00:01 after 1.5 s.
		Assert.Equal(new[] { "00:01" }, Host.Labels);
		Host.Run(3.6f);
		Assert.Equal(6f, chase.smooth1);
	}
}
