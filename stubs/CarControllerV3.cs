// Stand-in for the third-party car-physics asset (CarControllerV3 and RCC_Camera): a plain stand-in
// with the members the scripts use. While enabled and not kinematic the car's speed rises with gas
// and falls with the brake, stays within 0..maxspeed (km/h), and moves it forward along z.
using System;
using System.Collections;
using UnityEngine;

public class CarControllerV3 : MonoBehaviour
{
    public Rigidbody rigid;
    public float maxspeed, brakeTorque, engineTorque, maxEngineRPM = 7000, gasInput, brakeInput;
    public bool autoReverse, semiAutomaticGear;
    public Transform carHead;
    public AudioSource engineSoundOn;
    public float CurrentSpeed;

    void Start()
    {
        Debug.Log(name + " drives: max speed " + maxspeed + ", engine " + engineTorque + ", brake " + brakeTorque);
    }

    void Update()
    {
        if (rigid.isKinematic) return;
        CurrentSpeed = Math.Clamp(CurrentSpeed + (gasInput * engineTorque - brakeInput * brakeTorque) * Time.deltaTime, 0, maxspeed);
        transform.position += Vector3.forward * (CurrentSpeed / 3.6f * Time.deltaTime);
    }

    /// <summary>True while the car lies overturned.</summary>
    public bool ResetCar()
    {
        float roll = transform.eulerAngles.z;
        return roll > 90 && roll < 270;
    }

    public void Damage() { }

    public IEnumerator ChangingGear(int gear) { yield break; }
}

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera Instance;
    public Camera cam;
    public Transform playerCar;

    void Awake() { Instance = this; }

    public void GetPlayerCar() { }
}
