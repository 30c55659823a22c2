using UnityEngine;
using System.Collections; // Подключаем пространства имен
/// <summary>
/// Crash check: a raised cube hit above SpeedEx relative speed, or any fire4 contact, destroys the
/// car, clears TimeLife and sets Dead.
/// </summary>
public class DetonColl : MonoBehaviour {

	public float SpeedEx=50.0f;
	public Transform WavUdar; //Звук удара по машине
	public Transform Boom; //Взрыв
	void OnCollisionEnter(Collision collision) {
		
		// Cubes at y = 0 are flat road and never count as a crash.
		if ((collision.gameObject.tag ==  "cube" && collision.gameObject.transform.position.y > 0)|| collision.gameObject.tag ==  "fire4") //Сканер объектов вокруг машины
		{
			print(collision.relativeVelocity.magnitude.ToString());
			if (Boom) 
			{
				if (collision.relativeVelocity.magnitude>SpeedEx || collision.gameObject.tag ==  "fire4") //Удар очень большой, см документацию по функции
				{
					Instantiate(Boom, this.transform.position, Quaternion.identity); //Взрыв создаем
					if (WavUdar) Instantiate(WavUdar, this.transform.position, Quaternion.identity); //Удар по обшивке
                    Global.TimeLife = 0;
					Destroy(transform.gameObject);
                    Global.Dead = true;
				}
			}
		}
		
	}
}
