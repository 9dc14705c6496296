using UnityEngine;
using Xunit;

/// <summary>Jobs 21 to 23: the dashboard, ghost replays and the car helpers.</summary>
public class CarTests : GameTest
{
	/// <summary>
	/// A car with a Rigidbody and one front and one back wheel, each wheel's collider on an object
	/// of its own.
	/// </summary>
	static JCar Car()
	{
		GameObject go = new GameObject("car");
		go.AddComponent<Rigidbody>();
		JCar car = go.AddComponent<JCar>();
		car.wheels = new[] { new JCar.WheelData { type = JWheelType.Front }, new JCar.WheelData { type = JWheelType.Back } };
		foreach (JCar.WheelData w in car.wheels) w.col = new GameObject("wheel").AddComponent<WheelCollider>();
		return car;
	}

	/// <summary>
	/// Local Euler angles, each in 0 to 360, so a negative angle reads down from 360.
	/// </summary>
	static Vector3 Angles(Component c) { return c.transform.localRotation.eulerAngles; }

	[Fact]
	public void NeedlesEaseTowardDriveGearModeRpmAndSpeedAndTheOdometerRolls()
	{
		JCar car = Car();
		car.wheelDrive = JWheelType.All;
		car.ShiftUp();
		car.wheels[0].col.rpm = car.wheels[1].col.rpm = 500;
		car.rigidbody.velocity = new Vector3(10, 0, 0);
		car.TotalDistance = 1999;
		JDisplayDrive drive = new GameObject("drive").AddComponent<JDisplayDrive>();
		JDisplayGear gear = new GameObject("gear").AddComponent<JDisplayGear>();
		JDisplayRPM rpm = new GameObject("rpm").AddComponent<JDisplayRPM>();
		JDisplaySpeed speed = new GameObject("speed").AddComponent<JDisplaySpeed>();
		drive.car = gear.car = rpm.car = speed.car = car;
		speed.dials = new[] { new GameObject("d0").transform, new GameObject("d1").transform };
		GameObject parked = new GameObject("controlled");
		// AddComponent on an inactive object skips Host.Wake, so the JControlledCar added below is
		// never woken.
		parked.SetActive(false);
		JDisplayGearMode mode = new GameObject("mode").AddComponent<JDisplayGearMode>();
		mode.car = parked.AddComponent<JControlledCar>();
		mode.car.automatic = false;
		Host.Frame();
		// The third argument is the number of decimal places compared.
		Assert.Equal(10.2f, Angles(drive).x, 2);
		// An angle of -14.4 degrees reads as 345.6.
		Assert.Equal(360f - 14.4f, Angles(gear).x, 2);
		Assert.Equal(7f, Angles(mode).x, 2);
		Assert.Equal(0.2f * 1000 * 0.0372f, Angles(rpm).y, 2);
		Assert.Equal(43.2f, Angles(speed).y, 2);
		Assert.Equal(1999.2f, car.TotalDistance, 3);
		Assert.Equal(0.36f, Angles(speed.dials[0]).x, 1);
		Assert.Equal(360f - 71.64f, Angles(speed.dials[1]).x, 1);
		Host.Run(2f);
		Assert.Equal(51f, Angles(drive).x, 1);
		car.MotorRunning = false;
		Host.Run(2f);
		Assert.Equal(0f, Angles(rpm).y, 1);
	}

	[Fact]
	public void MotorRpmNeverFallsBelowIdleAndGearsStayInRange()
	{
		JCar car = Car();
		Assert.Equal(800f, car.MotorRPM);
		car.wheels[1].col.rpm = -1000;
		car.ShiftDown();
		car.ShiftDown();
		// Extra shifts at either end are dropped, so the gear stays within 0 to 5.
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(3000f, car.MotorRPM);
		for (int i = 0; i < 9; i++) car.ShiftUp();
		Assert.Equal(5, car.CurrentGear);
	}

	// A recorder on the car, and the inactive ghost, with a front wheel of its own, that replays it.
	static JGhostCar Ghost(JCar car)
	{
		JRecordRoute record = new GameObject("record").AddComponent<JRecordRoute>();
		record.car = car;
		GameObject original = new GameObject("ghost");
		// Inactive, so AddComponent below does not wake the template's JGhostCar.
		original.SetActive(false);
		original.AddComponent<Rigidbody>();
		JGhostCar ghost = original.AddComponent<JGhostCar>();
		ghost.playback = record;
		GameObject wheel = new GameObject("ghostwheel");
		wheel.transform.parent = original.transform;
		ghost.wheels = new[] { new JCar.WheelData { type = JWheelType.Front, col = wheel.AddComponent<WheelCollider>() } };
		return ghost;
	}

	[Fact]
	public void GhostsReplayFromThePreviousSpawnToNowThenGo()
	{
		JCar car = Car();
		JGhostCar ghost = Ghost(car);
		JRecordRoute record = ghost.playback;
		GameObject original = ghost.gameObject;
		JSpawnGhosts spawner = new GameObject("spawner").AddComponent<JSpawnGhosts>();
		spawner.original = ghost;
		spawner.record = record;
		Host.Frame();
		spawner.DoSpawn();
		Assert.Null(GameObject.Find("ghost(Clone)"));
		for (int i = 1; i <= 5; i++)
		{
			car.transform.position = new Vector3(i, 0, 0);
			car.HandleMotor(0.5f, i);
			Host.Frame();
		}
		spawner.DoSpawn();
		GameObject replay = GameObject.Find("ghost(Clone)");
		// Vector3 equality allows for rounding (squared distance under about 1e-10), so positions
		// match to about 1e-5.
		Assert.Equal(new Vector3(1, 0, 0), replay.transform.position);
		Host.Run(0.04f);
		Assert.Equal(new Vector3(2, 0, 0), replay.transform.position);
		Assert.Equal(2f, replay.GetComponent<JGhostCar>().LastAcceleration);
		// The template's wheel is inactive through its parent, so Find cannot return it.
		Assert.Equal(15f, GameObject.Find("ghostwheel").GetComponent<WheelCollider>().steerAngle);
		Host.Run(0.08f);
		// Destroy only queues an object, so the check after the next frame is the one that sees it
		// gone.
		Assert.True(replay);
		Host.Frame();
		Assert.False(replay);
		// The template itself outlives its clone.
		Assert.True(original.GetComponent<JGhostCar>());
	}

	[Fact]
	public void AGhostWhoseStartIsNotRecordedIsDestroyed()
	{
		JGhostCar ghost = Ghost(Car());
		JRecordRoute record = ghost.playback;
		Host.Frame();
		JGhostCar copy = (JGhostCar)Object.Instantiate(ghost);
		copy.Activate(record.GetPos(), record.GetPos());
		Host.Frame();
		Assert.False(copy);
	}

	[Fact]
	public void FlipBackRightsTheCarKeepingItsHeading()
	{
		JCar car = Car();
		car.gameObject.AddComponent<JFlipBack>();
		car.rigidbody.velocity = new Vector3(5, 0, 0);
		car.transform.localRotation = Quaternion.Euler(30, 90, 40);
		Host.Key(KeyCode.R, true);
		Host.Frame();
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);
		Assert.Equal(new Vector3(0, 1, 0), car.transform.position);
		Vector3 e = car.transform.localRotation.eulerAngles;
		Assert.Equal(90f, e.y, 2);
		// Euler angles are never negative here, so a sum of 0 needs pitch and roll both back at 0.
		Assert.Equal(0f, e.x + e.z, 2);
	}

	[Fact]
	public void TeleportMovesTheEnteringBodyKeepingItsHeight()
	{
		JTeleport teleport = new GameObject("teleport").AddComponent<JTeleport>();
		teleport.dest = new GameObject("dest").transform;
		teleport.dest.position = new Vector3(50, 7, 3);
		JCar car = Car();
		car.transform.position = new Vector3(0, 2, 0);
		GameObject body = new GameObject("body");
		body.transform.parent = car.transform;
		// The collider sits on a child of the car, yet the car itself must move.
		teleport.gameObject.SendMessage("OnTriggerEnter", body.AddComponent<Collider>());
		// x and z come from dest; y is the car's 2 plus 0.1, not dest's 7.
		Assert.Equal(new Vector3(50, 2.1f, 3), car.transform.position);
	}

	[Fact]
	public void DirectionArrowPointsAtTheFinishRelativeToTheCar()
	{
		JCar car = Car();
		JShowDirection arrow = new GameObject("arrow").AddComponent<JShowDirection>();
		arrow.car = car;
		arrow.finish = new GameObject("finish").AddComponent<JFinish>();
		arrow.finish.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		Assert.Equal(90f, arrow.transform.rotation.eulerAngles.y, 2);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		// Facing the finish, the car has it straight ahead, so the arrow points along world
		// forward.
		Assert.Equal(new Vector3(0, 0, 1), arrow.transform.rotation * Vector3.forward);
		car.transform.position = new Vector3(9.9f, 0, 0);
		car.transform.rotation = Quaternion.Euler(0, 45, 0);
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 1), arrow.transform.rotation * Vector3.forward);
	}
}
