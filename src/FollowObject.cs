/*
 * Camera that chases the car from behind and turns to face it while driving, and shakes slightly
 * as speed rises. Once ModeCam is set to 1, as CarControl does after the car stops at the end of
 * the track, it glides to a fixed offset from target2 and looks at it. The scroll wheel changes
 * the chase distance.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    /// <summary>
    /// Both modes pass this velocity to SmoothDamp, so motion carries over smoothly when ModeCam
    /// changes.
    /// </summary>
    Vector3 velocity = Vector3.zero; //Скорость следящей камеры  
    public float speed = 5.0f;// Скорость
    public Transform target;//Цель
    public Transform target2;//ещё цель
    public float smoothTimeP = 0.3f;//Плавность
    public float smoothTimeZ = 1.0f;
    float smoothTime = 5.0f;
    public float distanceMin = 3.0f;
    public float distanceMax = 20.0f;
    public float distance = 4.0f;
    public float CorrectionHeight = 3.0f;
    public float FactorDistance = 2.0f;

    public bool Drohz = true;
    public float FactorDrohzFloat = 0.001f;

    public float smoothTimeTarget2 = 10.0f;

    float DistansePl = 0;
    float DrohzFloat = 0;

    public Vector3 chan = new Vector3(1.148551f, 1.406754f, 1.746f);

    public int ModeCam = 0;

    void Start()
    {
    }

    void FixedUpdate()
    {
        if (ModeCam == 0)
        {
            if (target) //Следить за определенным объектом
            {
                float MinusFactor = 1.0f;
                // In reverse the camera moves in front of the car and uses smoothTimeZ. When
                // transmission is 0, the last smoothTime is kept.
                int transmissionTemp = target.GetComponent<CarControl>().transmission;
                if (transmissionTemp < 0)
                {
                    smoothTime = smoothTimeZ;
                    MinusFactor = -1;
                }
                else if (transmissionTemp > 0)
                {
                    smoothTime = smoothTimeP;
                }
                // The point is distance units behind the car (in front when reversing), raised
                // along the camera's own up by CorrectionHeight.
                Vector3 fromPos = target.forward * MinusFactor * -distance + target.position + this.transform.up * CorrectionHeight;
                //Плавный вариант
                transform.position = Vector3.SmoothDamp(transform.position, fromPos, ref velocity, smoothTime);
                //Поворот камеры за объектом
                DistansePl = Vector3.Distance(transform.position, target.position + this.transform.up * CorrectionHeight);

                if (transmissionTemp != 0)
                {
                    // While the car is moving, the camera is kept within FactorDistance plus
                    // distance of its aim point, which is 6 with the defaults, so it cannot fall
                    // far behind.
                    if (DistansePl > FactorDistance + distance)
                    {
                        Vector3 rast = transform.position - (target.position + this.transform.up * CorrectionHeight);
                        rast.Normalize();
                        transform.position = target.position + this.transform.up * CorrectionHeight + rast * (FactorDistance + distance);
                    }
                }

                // The camera turns to face the car in one step, and only when it is more than 0.5
                // away.
                if (DistansePl > 0.5 || DistansePl < -0.5)
                {
                   
                    Vector3 LiucPos = target.position - (transform.position - this.transform.up * CorrectionHeight);
                    //Плавный поворот вот такая заразка тормозит камеру если дистанция будет маленькой, так что делаем резко :)
                    transform.forward = LiucPos;
                }
				
				if (Drohz)
                {
					float rigMagn = target.rigidbody.velocity.magnitude;
                    // Shake grows with speed: at 30 m/s and a factor of 0.001, each axis gets up
                    // to ±0.03 degrees of random offset per step.
                    DrohzFloat = rigMagn * FactorDrohzFloat;

                    Quaternion randomRotation = Quaternion.Euler(Random.Range(-DrohzFloat, DrohzFloat) + transform.rotation.eulerAngles.x, Random.Range(-DrohzFloat, DrohzFloat) + transform.rotation.eulerAngles.y, Random.Range(-DrohzFloat, DrohzFloat) + transform.rotation.eulerAngles.z);
                    transform.rotation = randomRotation;
                }

            }
        } else if (ModeCam == 1)
        {
            if (target2)
            {
                transform.forward = target2.position - (transform.position - this.transform.up * 1);
                transform.position = Vector3.SmoothDamp(transform.position, target2.position + chan, ref velocity, smoothTimeTarget2);
            }
        }
    }

    void Update()
    {
        // Each scroll unit changes distance by 0.5, kept between distanceMin and distanceMax.
        distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 0.5f, distanceMin, distanceMax);
    }
}
