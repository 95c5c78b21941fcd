/*
 * xUnit checks of single game behaviours: the brake, camera zones, a wheel's own damper size, the
 * speed limit and a rewarded ad. Each test starts its own run, sets input or contact events, steps
 * frames and asserts on components, saved keys or the scene name.
 */
using UnityEngine;
using Xunit;

public class FaultTests
{
	[Fact]
	public void TheBrakeSlowsTheWheelsAndMakesThemHeavierUntilReleased()
	{
		Run.Scene("Level_001");
		Rigidbody2D wheel = Run.Get<Rigidbody2D>("BackWheel");
		Host.Ground(Run.Find("BackWheel"), Run.Find("Ground"));
		Host.Axis("Jump", 1);
		Host.Frame();
		// With Jump held, a back-wheel spin of -1000 must drop to -600 within one frame, and the
		// wheel's mass must rise from 0.5 to 0.5 × 20 = 10.
		wheel.angularVelocity = -1000;
		Host.Frame();
		Assert.Equal(-600, wheel.angularVelocity, 0.1);
		Assert.Equal(0.5f * 20, wheel.mass, 0.001);

		Host.Axis("Jump", 0);
		Host.Frames(2);
		Assert.Equal(0.5f, wheel.mass, 0.001);
	}

	[Fact]
	public void ACameraZonePullsTheCameraBackWhileTheCarIsInside()
	{
		Run.Scene("Level_001");
		Host.Trigger(Run.Find("Car"), Run.Find("CameraZone"));
		Assert.Equal(10f, GlobalScript.fCameraMover);
		Host.Leave(Run.Find("Car"), Run.Find("CameraZone"));
		Assert.Equal(0f, GlobalScript.fCameraMover);
	}

	[Fact]
	public void AWheelWithItsOwnDamperSizeRestsItsSpringInTheMiddleOfItsTravel()
	{
		Run.New();
		Host.AddScene("Level_own_damper", () =>
		{
			Scenes.Level();
			Wheel2D own = GameObject.Find("FrontWheel").GetComponent<Wheel2D>();
			own.UseThisSettings = true;
			own.DamperSize = 0.3f;
		});
		Host.Load("Level_own_damper");
		GameObject pivot = Run.Find("FrontWheelPivot");
		Assert.Equal(0.3f, pivot.GetComponent<SliderJoint2D>().limits.max);
		Assert.Equal(pivot.transform.localPosition.y - 0.3f, pivot.GetComponent<SpringJoint2D>().connectedAnchor.y, 0.0001);
	}

	[Fact]
	public void TheVelocityLimitKeepsTheDirection()
	{
		Run.Scene("Level_001");
		Rigidbody2D car = Run.Get<Rigidbody2D>("Car");
		// The limit must bring (-150, -150) into -100 to -50 on both axes, so both components stay
		// negative.
		car.velocity = new Vector2(-150, -150);
		Host.Frame();
		Assert.InRange(car.velocity.x, -100, -50);
		Assert.InRange(car.velocity.y, -100, -50);
	}

	[Fact]
	public void AnAdMobRewardedAdUnlocksTheNextLevel()
	{
		Run.Scene("Scene_Menu");
		Host.Online(true);
		Host.Load("Scene_Unlock");
		Host.Frame();
		Assert.True(Prime31.AdMobAndroid.isRewardBasedAdReady());
		Run.Tap(960, 432);
		Assert.True(PlayerPrefs.HasKey("Level_001"));
		Assert.Equal("Scene_Menu", Host.SceneName);
	}
}
