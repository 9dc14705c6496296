/*
 * Puts single props and traffic scripts into an otherwise empty scene and checks how they move and
 * switch over set times. The subjects are waypoint followers along the x axis, a trigger that
 * starts listed traffic, a lift, light, arrow, texture and music props, and spark logging. Each
 * test builds its own objects, so no scene is loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 24 and 26: traffic and moving props, and the level props.</summary>
public class PropTests : GameTest
{
	/// <summary>
	/// One waypoint per x value, all on the x axis, so progress reads straight from position.x.
	/// </summary>
	static Transform[] Points(params float[] xs)
	{
		return xs.Select(x => { GameObject p = new GameObject("wp"); p.transform.position = new Vector3(x, 0, 0); return p.transform; }).ToArray();
	}

	[Fact]
	public void FrontTriggerStartsTheListedTrafficOnItsWaypoints()
	{
		WayPointsScript_R ai = new GameObject("ai").AddComponent<WayPointsScript_R>();
		ai.waypoints = Points(10, 20);
		TriggerAI trigger = new GameObject("trigger").AddComponent<TriggerAI>();
		trigger.AI_List = new[] { ai.gameObject };
		// The car stays at 0 for 0.5 s, and an untagged collider does not start it. Only the
		// Front_Trigger tag does, after which it covers 2 units in 1 s.
		Host.Run(0.5f);
		Assert.Equal(0f, ai.transform.position.x);
		GameObject bus = new GameObject("bus");
		trigger.gameObject.SendMessage("OnTriggerEnter", bus.AddComponent<Collider>());
		Host.Frame();
		Assert.Equal(0f, ai.transform.position.x);
		bus.tag = "Front_Trigger";
		trigger.gameObject.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
		Host.Run(1f);
		Assert.Equal(2f, ai.transform.position.x, 3);
	}

	[Fact]
	public void ObstacleBusesWaitForTheirTriggerAndFlightsFlyThenVanish()
	{
		wpobstacle bus = new GameObject("obstaclebus2").AddComponent<wpobstacle>();
		bus.waypoints = Points(10);
		wpobstacle flight = new GameObject("Airflight").AddComponent<wpobstacle>();
		flight.waypoints = Points(1);
		flight.waypointRadius = 0.01f;
		Host.Frame();
		// bus1trigger leaves obstaclebus2 in place; only bus2trigger starts it, moving it 1 unit
		// in 0.5 s. Airflight needs no trigger and is switched off once it reaches its one
		// waypoint at x 1.
		wpobstacle.bus1trigger = true;
		Host.Run(0.2f);
		Assert.Equal(0f, bus.transform.position.x);
		Assert.True(flight.transform.position.x > 0.3f && flight.gameObject.activeSelf);
		wpobstacle.bus2trigger = true;
		Host.Run(0.5f);
		Assert.Equal(1f, bus.transform.position.x, 3);
		Assert.False(flight.gameObject.activeSelf);
	}

	[Fact]
	public void CharactersWalkTheirWaypointsAndGoAtTheSecond()
	{
		wpchar walker = new GameObject("walker").AddComponent<wpchar>();
		walker.waypoints = Points(1, 2, 9);
		walker.waypointRadius = 0.01f;
		// At 2 units a second the walker is at 0.6 after 0.3 s. It switches off at the second
		// waypoint, stopping at 2.04 instead of going on to 9.
		Host.Run(0.3f);
		Assert.Equal(0.6f, walker.transform.position.x, 3);
		Host.Run(0.8f);
		Assert.False(walker.gameObject.activeSelf);
		Assert.Equal(2.04f, walker.transform.position.x, 3);
	}

	[Fact]
	public void FrontLiftsTheBaseOnce()
	{
		GameObject platform = new GameObject("base");
		basemove lift = new GameObject("lift").AddComponent<basemove>();
		Host.Frame();
		// A collider named back is ignored, and a second front does not restart the lift. The base
		// rises to about 5 by 1.5 s and stops at 10.
		lift.gameObject.SendMessage("OnTriggerEnter", new GameObject("back").AddComponent<Collider>());
		Collider front = new GameObject("front").AddComponent<Collider>();
		lift.gameObject.SendMessage("OnTriggerEnter", front);
		lift.gameObject.SendMessage("OnTriggerEnter", front);
		Host.Run(1.5f);
		Assert.Equal(5f, platform.transform.position.y, 1);
		Host.Run(2f);
		Assert.Equal(10f, platform.transform.position.y, 3);
	}

	[Fact]
	public void LevelPropsRun()
	{
		Renderer brake = new GameObject("backlight").AddComponent<Renderer>();
		brake.gameObject.AddComponent<backlight>();
		arrowrotate arrow = new GameObject("arrow").AddComponent<arrowrotate>();
		Pop pop = new GameObject("pop").AddComponent<Pop>();
		pop.gameObject.AddComponent<Renderer>();
		pop.StartAnimation = true;
		pop.AnimationSpeed = 0.5f;
		FullScreen full = new GameObject("full").AddComponent<FullScreen>();
		full.Image = Gui("image");
		GameObject radio = new GameObject("radio");
		AudioSource music = radio.AddComponent<AudioSource>();
		radio.AddComponent<standby>();
		new GameObject("setup").AddComponent<setupscript>();
		// While deAccelG is set the backlight shows f11. Once it is cleared, the backlight shows
		// 451 a second later.
		multitouch.deAccelG = true;
		Host.Frame();
		Assert.Equal("colors/f11", brake.material.mainTexture.name);
		Assert.Equal(5f, arrow.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(new Rect(0, 0, 1280, 800), full.Image.pixelInset);
		multitouch.deAccelG = false;
		Host.Run(1f);
		Assert.Equal("colors/451", brake.material.mainTexture.name);
		// With AnimationSpeed 0.5, the offset has stepped to 0.125 by 1 s and to 0.25 by 1.5 s.
		Assert.Equal(0.125f, pop.renderer.material.mainTextureOffset.x);
		Host.Run(0.5f);
		Assert.Equal(0.25f, pop.renderer.material.mainTextureOffset.x);
		// The music is off just under nine seconds in and playing a fifth of a second later.
		Host.Run(7.4f);
		Assert.False(music.isPlaying);
		Host.Run(0.2f);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SparksNameTheTrucksChildrenWhateverHits()
	{
		GameObject truck = new GameObject("truck");
		GameObject other = new GameObject("wall");
		foreach (string name in new[] { "a", "b" }) new GameObject(name).transform.parent = truck.transform;
		new GameObject("spark").AddComponent<spark>();
		Host.Frame();
		// Each child of truck is logged as spark plus its name, whatever object the collision came
		// from.
		GameObject.Find("spark").SendMessage("OnCollisionEnter", new Collision(other));
		Assert.Equal(new[] { "sparka", "sparkb" }, Host.Log);
	}
}
