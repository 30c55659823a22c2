using UnityEngine;
using System.Collections; // Подключаем пространства имен
using AdmobAdLib;
using UnityEngine.UI;

/// <summary>
/// Drives a WheelCollider car from tilt plus on-screen gas and brake pads, and hands steering to
/// AIControl once the car passes DistFinish + 300 on z.
/// </summary>
public class CarControl : MonoBehaviour
{

    public int MaxSteerAngle = 30; //макс угол поворота
    public int Power = 30; //Сила двигателя
    /// <summary>
    /// Gear state: 0 standing, 1 forward, -1 reverse. FixedUpdate moves it between these, and
    /// FollowObject reads it to place the camera.
    /// </summary>
    public int transmission = 0; //передача
    public bool PerPrivod = false; //передний привод

    public bool ZadPrivod = true; //задний привод
    public float MaxbrakeTorqueP = 100.0f; //макс сила торможения Передние колеса
    public float MaxbrakeTorqueZ = 100.0f; //Макс сила торможения Задние колеса
    float brakeTorqueP = 0; //сила торможения Передние колеса
    float brakeTorqueZ = 0; //сила торможения заднии колеса
    public WheelCollider[] WhilesP; //Передние колеса
    public WheelCollider[] WhilesZ; //Задние колеса
    private int i;
    private float CurrentSpeed; //Текущия скорость машины
    private WheelHit hit; //Попадание машины
    private RaycastHit hit1; //Рейкаст
    float acceleration;
    float steerAngle;
    public float Dump = 1.3f; // Коэф подвески видимые колеса
    public Transform[] VisualP; //Передние видимые колеса
    public Transform[] VisualZ; //Задние видимые колеса
    public ParticleSystem[] ParticleSystemsP; //Дым от колес Передние
    public ParticleSystem[] ParticleSystemsZ; //Дым от колес Задние
    public bool ParticleSystemsEnable = true; // Включить дым из под колес машины
    public float FactorPowerDown = 100f;   // Коэф прижимной силы
    /// <summary>
    /// Sized for two wheels per axle; the wheel loops index these by WhilesZ.Length, so more than
    /// two rear wheels overruns them.
    /// </summary>
    private float[] wheelRotationAngleP = new float[2];
    private float[] wheelRotationAngleZ = new float[2];
    public Transform CenterMass; // Точка центра машины
    public float MinSpeedOGAngle = 30;  // Минимальная скорость срезания угла поворота
    public float FactorOGAngle = 30; // Коэф центробежной силы
    public bool OGAngle = true; // Срезать угол поворота при съезжании с дороги на большой скорости

    private float tempTime = 3.6f; //Для таймера перед стартом
    AudioSource audio; //Звуковик

    public AudioClip wavZavod; //Звук запуска машины
    public AudioClip wavMotor; //Звук езды машины

    public Transform Zanos; //Звук заноса

    public Texture IllumOn; //Внутреняя подсветка спидометра вкл
    public Texture IllumOff; //Внутреняя подсветка спидометра выкл
    public int IDmat = 0; //При какой позиции на материале мы отключаем/включаем подсветывание

    public Transform CarVisual; // Ссылка на визуальное отображение машины
    /// <summary>
    /// Field initializers read Screen size once at creation; ControlRect rebuilds these every
    /// physics step so they follow resolution or orientation changes.
    /// </summary>
    Rect RulRect = new Rect(20, Screen.height - 304, 128, 128);  // Рул        просление зоны клика мышью
    Rect SpeedRect = new Rect(Screen.width - 148, Screen.height - 304, 128, 128);  // Спидометр просление зоны клика мышью
    Rect ProgRect = new Rect(Screen.width - 205, Screen.height - 240, 64, 64);  // Спидометр просление зоны клика мышью
    Rect Tormoz = new Rect(30, Screen.height - 146, 106, 136); // Рабочий тормоз просление зоны клика мышью
    Rect FireAnimRectTorm = new Rect(10, Screen.height - 180, 192, 192); // Анимация работы тормозов
    Rect Gaz = new Rect(Screen.width - 139, Screen.height - 146, 119, 136); // Газ просление зоны клика мышью
    Rect FireAnimRect = new Rect(Screen.width - 190, Screen.height - 190, 192, 192); // Анимация работы газа
    /// <summary>
    /// Rects are in GUI space with y measured down from the top, so touch and mouse y must be
    /// flipped with Screen.height - y before testing them.
    /// </summary>
    private void ControlRect() {
        RulRect = new Rect(20, Screen.height - 304, 128, 128);  // Рул        просление зоны клика мышью
        SpeedRect = new Rect(Screen.width - 148, Screen.height - 304, 128, 128);  // Спидометр просление зоны клика мышью
        ProgRect = new Rect(Screen.width - 205, Screen.height - 240, 64, 64);  // Спидометр просление зоны клика мышью
        Tormoz = new Rect(30, Screen.height - 146, 106, 136); // Рабочий тормоз просление зоны клика мышью
        FireAnimRectTorm = new Rect(10, Screen.height - 180, 192, 192); // Анимация работы тормозов 
        Gaz = new Rect(Screen.width - 139, Screen.height - 146, 119, 136); // Газ просление зоны клика мышью
        FireAnimRect = new Rect(Screen.width - 190, Screen.height - 190, 192, 192); // Анимация работы газа
    }

    void Start()
    {

        rigidbody.centerOfMass = CenterMass.localPosition; // Точка центра машины

        audio = GetComponent<AudioSource>(); //Звуковик

        Global.TimeLife = 0;

        // Start z of the run; the progress bar measures from here to DistFinish.
        PervZ = transform.position.z;

        Global.car = this.transform;

    }

    public bool FireAnimBool = true; //Эффект анимированного огня
    int CountFireAnim = 16; // Сколько всего анимированных огней
    int WidthFireAnim = 4; // Ширина спрайта анимированного огня
    public float SpeedAnim = 1.0f; // Скорость обновления анимированного огня
    public Texture AnimFire; // Спрайт анимированного огня
    public Texture Progress1; // прогресс круг
    public GUIStyle Style1; //Стиль для надписи прогресса
    private int CurrFireAnim = 0; // Текущий анимированый огонь
    private float tempCheck = 0; // Таймер для эффекта анимированного огня
    /// <summary>
    /// Steps a frame index from 1 to CountFireAnim every SpeedAnim seconds and draws that cell of a
    /// WidthFireAnim x WidthFireAnim sprite sheet, left to right and top row first.
    /// </summary>
    void AnimFireGUI(Rect RectPos) //GL OGL2D рисовалка анимированного огня
    {
        if (FireAnimBool) {
            //Логика по сдвигу анимированого огня, эффект
            if (tempCheck > 0) {
                tempCheck -= Time.deltaTime;
            } else {
                tempCheck = SpeedAnim;
                CurrFireAnim++;
            }
            // Index 0 is never drawn: the first call moves it to 1, and after CountFireAnim it
            // wraps to 1.
            if (CurrFireAnim > CountFireAnim) CurrFireAnim = 1;

            float RowAnim = 0; //Высота порядка текстуры для вырезания спрайта.
            float ColumnAnim = 0; // Ширина порядка текстуры для вырезания спрайта.
            // Row is ceil(frame / width) - 1 and column is frame - row*width - 1. With width 4,
            // frame 4 gives row 0, column 3, and frame 5 gives row 1, column 0.
            float tempAnim = (float)CurrFireAnim / WidthFireAnim; // Для вычисления высоты и ширины порядка текстуры для вырезания спрайта.
            float tempAnim2 = (int)tempAnim; //Временная переменная для сравнения
            if (tempAnim == tempAnim2) { //проверка на целочисленность
                RowAnim = tempAnim - 1;
            } else
                RowAnim = tempAnim2;
            ColumnAnim = CurrFireAnim - RowAnim * WidthFireAnim - 1;
            // UV origin is bottom-left, so row 0 sits at v = 1 - 1/width, the top strip of the
            // sheet.
            Rect Anim = new Rect((1.0f / WidthFireAnim) * ColumnAnim, 1 - (1.0f / WidthFireAnim) - (1.0f / WidthFireAnim) * RowAnim, (1.0f / WidthFireAnim), (1.0f / WidthFireAnim));
            GUI.DrawTextureWithTexCoords(RectPos, AnimFire, Anim, true);
        }
    }

    /// <summary>
    /// Same sheet slicing as AnimFireGUI, but the frame is given by the caller instead of being
    /// timed; frames above CountAnim fall back to 1.
    /// </summary>
    void AnimFireGUI2(Texture texAnim, Rect RectPos, float CurrentAnim, float WidthAnim, float CountAnim) //GL OGL2D рисовалка анимированного огня
    {

        if (CurrentAnim > CountAnim) CurrentAnim = 1;

        float RowAnim = 0; //Высота порядка текстуры для вырезания спрайта.
        float ColumnAnim = 0; // Ширина порядка текстуры для вырезания спрайта.
        float tempAnim = CurrentAnim / WidthAnim; // Для вычисления высоты и ширины порядка текстуры для вырезания спрайта.
        float tempAnim2 = (int)tempAnim; //Временная переменная для сравнения
        if (tempAnim == tempAnim2) { //проверка на целочисленность
            RowAnim = tempAnim - 1;
        } else
            RowAnim = tempAnim2;
        ColumnAnim = CurrentAnim - RowAnim * WidthAnim - 1;
        Rect Anim = new Rect((1.0f / WidthAnim) * ColumnAnim, 1 - (1.0f / WidthAnim) - (1.0f / WidthAnim) * RowAnim, (1.0f / WidthAnim), (1.0f / WidthAnim));
        GUI.DrawTextureWithTexCoords(RectPos, texAnim, Anim, true);
    }


    /// <summary>
    /// Finish-line autopilot: it logs the run time once, eases the car straight toward x = 0 at
    /// about 20 speed until DistFinish + 485, then brakes hard. Once speed is near zero it switches
    /// the camera to mode 1 and sets Dead.
    /// </summary>
    void AIControl() //Автонавигация автомобиля для конца трассы
    {

        // YourTime keeps the ad counter decrement and the time message to a single run through,
        // though AIControl is called every frame.
        if (!YourTime) {
            YourTime = true;
            if (Global.idRecPr > 0) Global.idRecPr--; // Отрабатывание отсчета для рекламы
            // Rounds to two decimals, e.g. 12.3456 becomes 12.35.
            Global.TimeLife = Mathf.Round(Global.TimeLife * 100f) / 100f; // Округляем до 100 сотых
            // Only languages 1 and 2 set a message; any other value leaves MsgTime empty, so OnGUI
            // shows no time.
            if (Global.language == 1) //Русский
            {
                MsgTime = "Ваше время: " + Global.TimeLife.ToString();
            } else if (Global.language == 2) {
                MsgTime = "Your time: " + Global.TimeLife.ToString();
            }
        }

        Vector3 targetCarTemp = new Vector3(0.0f, 0.0f, Global.DistFinish + 485);
        steerAngle = 0;

        if (rigidbody.position.z < targetCarTemp.z) {
            Quaternion targetRotation;
            // Heading in degrees is the lateral offset clamped to ±45, so a car 10 units off
            // centre turns 10 degrees toward it.
            float AngleToCentre = Mathf.Clamp(targetCarTemp.x - rigidbody.position.x, -45, 45);
            targetRotation = Quaternion.Euler(0, AngleToCentre, 0);
            rigidbody.rotation = Quaternion.Slerp(rigidbody.rotation, targetRotation, Time.deltaTime * 1f);

            if (rigidbody.velocity.magnitude < 20) {
                acceleration = 0.7f;
                brakeTorqueP = 0;
            } else {
                acceleration = 0;
                brakeTorqueP = MaxbrakeTorqueP;
            }


        } else {
            acceleration = 0;
            brakeTorqueP = MaxbrakeTorqueP * 3;
        }

        // flagMode makes the camera switch and Dead flag happen once; SpeedCar comes from
        // FixedUpdate, so this waits until the car has truly stopped.
        if (!flagMode && Global.SpeedCar >= -0.1f && Global.SpeedCar <= 0.1f) {
            flagMode = true;
            Camera.main.transform.GetComponent<FollowObject>().ModeCam = 1;
            Global.Dead = true;
        }
    }


    void OnGUI() //Пользовательский интерфейс
    {
        if (InterfaceEnabled && MsgTime != string.Empty) {
            GUI.Label(new Rect(Screen.width / 2 - 50, 100, 100, 30), MsgTime, Style1);
        }
        if (!Global.Dead && InterfaceEnabled) //Прогресс трассы бары и т.п.
        {
            float distanceTemp = Global.DistFinish - PervZ;
            float distanceCarTemp = transform.position.z - PervZ;

            // Percent of the track covered, rounded; e.g. 150 of 600 units gives 25. Once it
            // reaches 100 or more the ring is no longer drawn.
            float progressTemp = Mathf.Round((distanceCarTemp / distanceTemp) * 100.0f);

            if (progressTemp < 100)
                AnimFireGUI2(Progress1, ProgRect, progressTemp + 1, 10, 100);

            if (ControlCar) //Только при игрока
            {
                if (!GazBool) { GUI.DrawTexture(Gaz, GazTex, ScaleMode.ScaleToFit); } else { AnimFireGUI(FireAnimRect); GUI.DrawTexture(Gaz, GazTexN, ScaleMode.ScaleToFit); } //Газ отрисовка + вкл выключение анимированного огня
                if (!TormozBool) { GUI.DrawTexture(Tormoz, TormozTex, ScaleMode.ScaleToFit); } else { AnimFireGUI(FireAnimRectTorm); GUI.DrawTexture(Tormoz, TormozTexN, ScaleMode.ScaleToFit); } //Тормоз отрисовка + вкл выключение анимированного огня
            }

            //Вращение рулевой на экране
            Vector2 pivot = new Vector2(RulRect.x + RulRect.width / 2, RulRect.y + RulRect.height / 2);
            // Wheel image turns 90 degrees at full sideways tilt, matching the steering input.
            float ti = Input.acceleration.x * 90;
            Matrix4x4 matrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(ti, pivot);
            GUI.DrawTexture(RulRect, Rul);
            GUI.matrix = matrix;

            //Вращение спидометра на экране
            GUI.DrawTexture(SpeedRect, Speedometr);
            pivot = new Vector2(SpeedRect.x + SpeedRect.width / 2, SpeedRect.y + SpeedRect.height / 2);
            // Needle angle in degrees equals speed in km/h (m/s times 3.6).
            ti = Mathf.Round(rigidbody.velocity.magnitude * 3.6f);
            matrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(ti, pivot);
            GUI.DrawTexture(SpeedRect, Speedometr_st);
            GUI.matrix = matrix;
        }


    }


    void OnStopOgni() //При нажатии на тормоз
    {
        // Swaps the illumination texture on material IDmat to show brake lights; this does nothing
        // when CarVisual is unset.
        if (CarVisual) CarVisual.renderer.materials[IDmat].SetTexture("_Illum", IllumOn); //Корпус машины Полигональная модель
    }
    void OffStopOgni() //Отжатии тормоза
    {
        if (CarVisual) CarVisual.renderer.materials[IDmat].SetTexture("_Illum", IllumOff); //Корпус машины Полигональная модель
    }

    float PervZ = 0;
    public Texture GazTex;
    public Texture TormozTex;
    public Texture GazTexN;
    public Texture TormozTexN;
    public Texture Rul;
    public Texture Speedometr;
    public Texture Speedometr_st;
    public Transform Dust;

    bool GazBool = false;
    bool TormozBool = false;
    /// <summary>
    /// Edges count as inside the rectangle.
    /// </summary>
    bool EnterRect(float EnterX, float EnterY, float X, float Y, float Width, float Height) //Функция проверки попадания в данный прямоуголтник
    {
        if (EnterX >= X && EnterX <= X + Width && EnterY >= Y && EnterY <= Y + Height) {
            return true;
        } else {
            return false;
        }
    }
    void Update()
    {

        if (Dust) {
            Dust.particleEmitter.localVelocity = rigidbody.velocity * 2 + new Vector3(0.8f, 0, 0);
        }

        // Control is recomputed each frame from position, so only z decides who drives; 300 units
        // past DistFinish the autopilot takes over.
        if (transform.position.z > (Global.DistFinish + 300) && ControlCar) ControlCar = false;
        else if (transform.position.z <= (Global.DistFinish + 300) && !ControlCar) ControlCar = true;

        if (ControlCar) {
            // Input state is cleared each frame and then rebuilt from mouse, keys and touches;
            // later sources overwrite earlier ones, so brake beats gas when both are held.
            acceleration = 0;
            steerAngle = Input.acceleration.x * MaxSteerAngle;
            GazBool = false;
            TormozBool = false;


            //Мышь с кнопок GUI
            if (Input.GetMouseButton(0)) {
                if (EnterRect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, Gaz.x, Gaz.y, Gaz.width, Gaz.height)) {
                    acceleration = 1; GazBool = true;
                }
                if (EnterRect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, Tormoz.x, Tormoz.y, Tormoz.width, Tormoz.height)) {
                    acceleration = -1; TormozBool = true;
                }
            }

                if (Input.GetAxis("Vertical") > 0)
                {
                    acceleration = 1; GazBool = true;
                }
                if (Input.GetAxis("Vertical") < 0)
                {
                    acceleration = -1; TormozBool = true;
                }
            //Проверка на мультитач
            for (int currentTouch = 0; currentTouch < Input.touchCount; currentTouch++) {
                if (EnterRect(Input.GetTouch(currentTouch).position.x, Screen.height - Input.GetTouch(currentTouch).position.y, Gaz.x, Gaz.y, Gaz.width, Gaz.height)) {
                    acceleration = 1; GazBool = true;
                }
                if (EnterRect(Input.GetTouch(currentTouch).position.x, Screen.height - Input.GetTouch(currentTouch).position.y, Tormoz.x, Tormoz.y, Tormoz.width, Tormoz.height)) {
                    acceleration = -1; TormozBool = true;
                }
            }


            // Space holds the front brakes. Releasing it clears them, but FixedUpdate overwrites
            // the front brake torque with brakeTorqueP every step anyway.
            if (Input.GetKey(KeyCode.Space)) brakeTorqueP = MaxbrakeTorqueP;
            if (Input.GetKeyUp(KeyCode.Space)) brakeTorqueP = 0;


        } else {
            AIControl();
        }
    }

    bool flagMode = false;
    private bool flagLifeTime = false;
    bool wavMode = false; // Звук двигателя запущен
    bool YourTime = false; // Время заезда уже выведено
    bool ControlCar = true; // Управление игроком
    public bool InterfaceEnabled = true; // Показывать интерфейс
    string MsgTime = string.Empty; // Надпись со временем заезда

    void FixedUpdate() // Физика
    {

        // The run clock only runs while the player drives, so the finish autopilot's time is not
        // counted.
        if (ControlCar) Global.TimeLife += Time.fixedDeltaTime;

        ControlRect();

        // Clamps height to 4.4 so hits cannot launch the car upward.
        if (transform.position.y > 4.4f) transform.position = new Vector3(transform.position.x, 4.4f, transform.position.z); //Механизм защиты от взлета высоковысоко :)))

        // Engine loop starts on the first gas or brake input and never stops; pitch starts at 0
        // and then follows rear wheel rpm.
        if (!wavMode && acceleration != 0) {
            wavMode = true;
            audio.clip = wavMotor;
            audio.loop = true;
            audio.pitch = 0;
            audio.Play();
        }

        CurrentSpeed = rigidbody.velocity.magnitude; //Определение скорости
        Global.SpeedCar = CurrentSpeed;

        // Downforce grows linearly with speed; at 30 speed and factor 100 that is 3000 downward.
        rigidbody.AddForce(0, -CurrentSpeed * FactorPowerDown, 0); //Уменьшение подпрыгивание при высокой скорости с пользой прижимной силы :)

        // Pitch reaches 1 at 700 rpm on the first rear wheel.
        if (wavMode) audio.pitch = Mathf.Clamp(Mathf.Abs(WhilesZ[0].rpm) / 700, 0, 1);

        // Reverse needs braking down to a stop first: 1 to 0 only when braking at 0.1 speed or
        // below, then the next brake input chooses -1. Forward from reverse works the same way.
        if (transmission == 0) { //Если машина стоит
            if (acceleration > 0) transmission = 1;
            if (acceleration < 0) transmission = -1;
        } else if (transmission == 1) { //Если машина едет вперед
            if (acceleration < 0 && CurrentSpeed <= 0.1f) transmission = 0;
        } else if (transmission == -1) //Если машина едет назад
        {
            if (acceleration > 0 && CurrentSpeed <= 0.1f) transmission = 0;
        }

        // Steering loop runs over WhilesZ.Length, so the front and rear wheel arrays must be the
        // same length.
        for (i = 0; i < WhilesZ.Length; i++) { //Поворот колес
            if (OGAngle) {
                if (CurrentSpeed > MinSpeedOGAngle) {
                    // Above MinSpeedOGAngle the angle is divided by the nearest power of two over
                    // FactorOGAngle. At 40 speed: 32/30 ≈ 1.07, so 30 degrees becomes about 28. At
                    // 64 speed: 64/30 ≈ 2.13, so about 14 degrees.
                    WhilesP[i].steerAngle = steerAngle / (Mathf.ClosestPowerOfTwo((int)CurrentSpeed) / FactorOGAngle);
                } else {
                    WhilesP[i].steerAngle = steerAngle;
                }
            } else {
                WhilesP[i].steerAngle = steerAngle;
            }
        }

        float zanos = 0;

        for (i = 0; i < WhilesZ.Length; i++) { //Вращение видимых колес
            if (ZadPrivod) { // Если задний привод включен
                // Standing gear sets no torque, so whatever torque was set last stays on the
                // wheel.
                if (transmission == 0) {
                    // машина стоит   
                } else if (transmission == 1) { //Едем вперед
                    if (acceleration >= 0) {
                        WhilesZ[i].motorTorque = acceleration * Power;
                        WhilesZ[i].brakeTorque = 0;
                        OffStopOgni();
                    }
                    if (acceleration < 0) {
                        // Rear brake torque scales with pedal depth.
                        WhilesZ[i].brakeTorque = MaxbrakeTorqueZ * -acceleration;
                        WhilesZ[i].motorTorque = 0f;
                        OnStopOgni();
                    }
                } else if (transmission == -1) { //Едем назад
                    if (acceleration <= 0) {
                        WhilesZ[i].motorTorque = acceleration * Power;
                        WhilesZ[i].brakeTorque = 0;
                        OffStopOgni();
                    }
                    if (acceleration > 0) {
                        WhilesZ[i].brakeTorque = MaxbrakeTorqueZ * acceleration;
                        WhilesZ[i].motorTorque = 0f;
                        OnStopOgni();
                    }
                }
            }

            if (PerPrivod) { // Если передний привод включен
                if (transmission == 0) {
                    // машина стоит                      
                } else if (transmission == 1) { //Едем вперед
                    if (acceleration >= 0) {
                        WhilesP[i].motorTorque = acceleration * Power;
                        WhilesP[i].brakeTorque = 0;
                    }
                    if (acceleration < 0) {
                        WhilesP[i].brakeTorque = MaxbrakeTorqueZ * -acceleration;
                        WhilesP[i].motorTorque = 0f;
                    }
                } else if (transmission == -1) { //Едем назад
                    if (acceleration <= 0) {
                        WhilesP[i].motorTorque = acceleration * Power;
                        WhilesP[i].brakeTorque = 0;
                    }
                    if (acceleration > 0) {
                        WhilesP[i].brakeTorque = MaxbrakeTorqueZ * acceleration;
                        WhilesP[i].motorTorque = 0f;
                    }
                }
            }

            // Runs after the drive block, so front brake torque always comes from brakeTorqueP and
            // any pedal braking set above for the front wheels is lost.
            WhilesP[i].brakeTorque = brakeTorqueP; // Тормозим передние колеса

            if (WhilesZ[i].GetGroundHit(out hit)) { //SlipZ
                // Visual wheel sits on the ray hit point plus the wheel radius. Dump scales how
                // far below the wheel a hit still counts.
                if (Physics.Raycast(new Ray(WhilesZ[i].transform.position, -WhilesZ[i].transform.up), out hit1, WhilesZ[i].radius * Dump)) {
                    Debug.DrawRay(WhilesZ[i].transform.position, -WhilesZ[i].transform.up * WhilesZ[i].radius * Dump);
                    VisualZ[i].position = hit1.point; // Физичные
                    VisualZ[i].localPosition += new Vector3(0, WhilesZ[i].radius, 0);
                }

                float PartSysEmiss = 0;
                float tempAbs = Mathf.Abs(hit.sidewaysSlip);
                // Slips of 0.5 or less are ignored; larger ones add their full size to the smoke
                // rate, times 15.
                if (tempAbs > 0.5f) { PartSysEmiss += tempAbs; }
                float tempAbs2 = Mathf.Abs(hit.forwardSlip);
                if (tempAbs2 > 0.5f) { PartSysEmiss += tempAbs2; }
                if (ParticleSystemsEnable)
                    ParticleSystemsZ[i].emissionRate = PartSysEmiss * 15;

                zanos += PartSysEmiss;

            } else {
                VisualZ[i].position = VisualZ[i].parent.position;
                if (ParticleSystemsEnable)
                    ParticleSystemsZ[i].emissionRate = 0;
            }

            if (WhilesP[i].GetGroundHit(out hit)) { //SlipZ
                if (Physics.Raycast(new Ray(WhilesP[i].transform.position, -WhilesP[i].transform.up), out hit1, WhilesP[i].radius * Dump)) {
                    Debug.DrawRay(WhilesP[i].transform.position, -WhilesP[i].transform.up * WhilesP[i].radius * Dump);
                    VisualP[i].position = hit1.point; // Физичные
                    VisualP[i].localPosition += new Vector3(0, WhilesP[i].radius, 0);
                }

                float PartSysEmiss = 0;
                float tempAbs = Mathf.Abs(hit.sidewaysSlip);
                if (tempAbs > 0.5f) { PartSysEmiss += tempAbs; }
                float tempAbs2 = Mathf.Abs(hit.forwardSlip);
                if (tempAbs2 > 0.5f) { PartSysEmiss += tempAbs2; }
                if (ParticleSystemsEnable)
                    ParticleSystemsP[i].emissionRate = PartSysEmiss * 15;

                zanos += PartSysEmiss;

            } else {
                VisualP[i].position = VisualP[i].parent.position;
                if (ParticleSystemsEnable)
                    ParticleSystemsP[i].emissionRate = 0;
            }

            //Громкость звука при заносе
            if (zanos > 0.1) Zanos.GetComponent<AudioSource>().volume = Mathf.Clamp(zanos * 10, 0, 1); else Zanos.GetComponent<AudioSource>().volume = 0;

            // Turns rpm into degrees for this step: rpm * 360 / 60 * dt, kept within 0 to 360.
            wheelRotationAngleZ[i] = Mathf.Repeat(wheelRotationAngleZ[i] + Time.fixedDeltaTime * WhilesZ[i].rpm * 360.0f / 60.0f, 360.0f);
            VisualZ[i].localRotation = Quaternion.Euler(wheelRotationAngleZ[i], 0, 0);
            wheelRotationAngleP[i] = Mathf.Repeat(wheelRotationAngleP[i] + Time.fixedDeltaTime * WhilesP[i].rpm * 360.0f / 60.0f, 360.0f);
            VisualP[i].localRotation = Quaternion.Euler(wheelRotationAngleP[i], WhilesP[i].steerAngle, 0);
        }
    }
}
