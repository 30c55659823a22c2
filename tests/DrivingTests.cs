/*
 * Builds a car with Program.Car and drives it through the input stubs. The Vertical axis, a screen
 * press, tilt and set wheel data must turn into gear, torques, steering, smoke, sound, wheel spin,
 * height, downforce and the clock.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest {
	[Fact]
	public void PedalsAxisAndTiltDriveTheWheels() {
		Global.DistFinish = 3000;
		CarControl car = Program.Car(Vector3.zero);
		Run(1);
		Input.SetAxis("Vertical", 1);
		Run(2);
		Assert.Equal(1, car.transmission);
		Assert.Equal(car.Power, car.WhilesZ[0].motorTorque);

		Input.SetAxis("Vertical", 0);
		car.rigidbody.velocity = new Vector3(0, 0, 20);
		// A held press at (83, 78) while the car moves brakes it and lights the brake texture.
		// Once the car stops, the gear goes to 0 and a frame later to -1.
		Input.mousePosition = new Vector3(83, 78, 0);
		Input.SetMouseButton(0, true);
		Run(2);
		Assert.Equal(1, car.transmission);
		Assert.Equal(car.MaxbrakeTorqueZ, car.WhilesZ[1].brakeTorque);
		Assert.Equal(0, car.WhilesZ[1].motorTorque);
		Assert.Same(car.IllumOn, car.CarVisual.renderer.material.GetTexture("_Illum"));
		car.rigidbody.velocity = Vector3.zero;
		Run(1);
		Assert.Equal(0, car.transmission);
		Run(1);
		Assert.Equal(-1, car.transmission);

		Input.SetMouseButton(0, false);
		Input.acceleration = new Vector3(1, 0, 0);
		Run(2);
		Assert.Equal(30, car.WhilesP[0].steerAngle);
		car.rigidbody.velocity = new Vector3(0, 0, 40);
		Run(1);
		Assert.Equal(30 / (32 / 30f), car.WhilesP[1].steerAngle, 3);
	}

	[Fact]
	public void WheelsSmokeSoundHeightDownforceAndClock() {
		Global.DistFinish = 3000;
		CarControl car = Program.Car(new Vector3(0, 10, 0));
		car.WhilesZ[1].groundHit = new WheelHit { sidewaysSlip = 2, forwardSlip = 0.4f };
		car.WhilesZ[0].rpm = 60;
		Input.SetAxis("Vertical", 1);
		Run(3);
		Assert.Equal(4.4f, car.transform.position.y);
		Assert.Equal(30, car.ParticleSystemsZ[1].emissionRate);
		Assert.Equal(0, car.ParticleSystemsZ[0].emissionRate);
		Assert.Equal(1, car.Zanos.GetComponent<AudioSource>().volume);
		// rpm 60 is one turn a second, so three 0.02 s frames spin the wheel 3 × 0.02 × 360 = 21.6
		// degrees.
		Assert.Equal(3 * 0.02f * 360, car.VisualZ[0].localRotation.eulerAngles.x, 2);
		AudioSource engine = car.GetComponent<AudioSource>();
		Assert.True(engine.isPlaying && engine.loop);
		Assert.Same(car.wavMotor, engine.clip);
		Assert.Equal(60 / 700f, engine.pitch, 4);
		Assert.Equal(3 * 0.02f, Global.TimeLife, 4);
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Run(1);
		// A Force of -10 × FactorPowerDown goes through the stub Rigidbody, which divides it by
		// mass and multiplies it by fixedDeltaTime 0.02.
		Assert.Equal(-10 * car.FactorPowerDown / car.rigidbody.mass * 0.02f, car.rigidbody.velocity.y, 3);
	}
}
