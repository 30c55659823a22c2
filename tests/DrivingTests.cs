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
}
