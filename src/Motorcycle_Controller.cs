/*
 * Drives a physics motorcycle from boolean input flags that other scripts set. Update handles the
 * engine sound, the exhaust and the timed speed boost. FixedUpdate applies wheel torque and the
 * lean and wheelie forces, and tracks ground contact through the frontGround and rearGround flags,
 * reporting each change to MenuManager. The static Instance is set in Awake, so other scripts must
 * not use it before then. Crashed ends control for good: it ragdolls the rider, hides the bike
 * parts and mutes the engine, and from then on every frame clears the input flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    /// <summary>
    /// Holds the last controller to run Awake; the wheel collision helpers and the crash path reach
    /// the bike through it.
    /// </summary>
    public static Motorcycle_Controller Instance;
    private float fixedTime;
    public bool crash;
    public bool crashed;

    public bool frontGround;
    public bool rearGround;

    public bool onGround;
    public bool inAir;

    public GameObject bikebody, bikeffork, bikerfork, flame, coineffect;
    [SerializeField] Transform BikeBodycoin;

    public Rigidbody body;
    public Rigidbody rider;


    public Rigidbody frontFork;
    public Rigidbody frontWheel;
    public Rigidbody rearFork;
    public Rigidbody rearWheel;

    public ParticleSystem exhaustParticle;
    private ParticleSystem.EmissionModule exhaustParticleEM;

    RaycastHit hit;

    public AudioSource _IdleAudio;
    public AudioSource _ThrottleAudio;

    float pitch;

    bool flip;

    public bool isControllable = true;

    public float speed = 60.0f;
    public float groundedWeightFactor = 20.0f;
    public float inAirRotationSpeed = 10.0f;

    public float wheelieStrength = 15.0f;



    // running/braking flags
    public bool accelerate;
    public bool brake;
    public bool Solidbrake;
    public bool left;
    public bool right;
    public bool leftORright;
    public bool crouch;


    /// <summary>
    /// Seconds of boost left, counted down in Update only while the bike is controllable.
    /// </summary>
    private float _SpeedBoostTimer;
    /// <summary>
    /// Multiplies both the wheel spin cap and the drive torque; a value of 1 means no boost.
    /// </summary>
    private float _BoostAmount = 1f;




    private void Awake()
    {
        Instance = this;
    }

    public void bodyfreez()
    {
        _IdleAudio.volume = 0f;
        _ThrottleAudio.volume = 0f;
        bikebody.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void coineffectOn()
    {
        GameObject vfx = Instantiate(coineffect);
        vfx.transform.SetParent(BikeBodycoin, false);
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // clear input
        accelerate = false;
        brake = false;
        Solidbrake = false;

        left = false;
        right = false;
        leftORright = false;
        crouch = false;

        Input.multiTouchEnabled = true;
   

        crash = false;
        crashed = false;

        isControllable = true;

        CameraController.Instance._Target = body.transform;
        CameraController1.Instance._Target = body.transform;

        Physics.IgnoreCollision(frontWheel.GetComponent<Collider>(), body.GetComponent<Collider>());
        Physics.IgnoreCollision(rearWheel.GetComponent<Collider>(), body.GetComponent<Collider>());

        // The rider ragdoll and the bike parts start out not colliding with each other; Crashed
        // turns the ragdoll-motorcycle pair back on.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Ragdoll"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Motorcycle"), true);

        // Caps wheel spin at speed radians per second; Boost scales this cap and BoostOver
        // restores it.
        frontWheel.maxAngularVelocity = speed;
        rearWheel.maxAngularVelocity = speed;

        // Both wheels start frozen. Throttle or brake unfreezes only the rear wheel, and the front
        // wheel stays frozen until UnFreezeWheels is called.
        frontWheel.freezeRotation = true;
        rearWheel.freezeRotation = true;

        // EmissionModule is a handle onto the particle system, so later writes to rateOverTime
        // change the live emitter.
        exhaustParticleEM = exhaustParticle.emission;

        yield return new WaitForSeconds(1f);
        

    }
    
    void Update()
    {
        if (isControllable)
        {
            // Marks a flip once the body's z angle passes through the band from 210 to 220
            // degrees; the mark clears when the angle returns above 320 or below 30.
            if (body.rotation.eulerAngles.z > 210f)
            {
                if (body.rotation.eulerAngles.z < 220f)
                {
                    flip = true;
                }
            }

            if (body.rotation.eulerAngles.z > 320f && flip)
            {
                flip = false;
            }

            if (body.rotation.eulerAngles.z < 30f && flip)
            {
                flip = false;
            }

            if (crashed)
            {
                _IdleAudio.volume = 0f;
                _ThrottleAudio.volume = 0f;
                
            }
            else if (accelerate)
            {
                // Pitch rises with rear wheel spin. At a spin magnitude of 20 and a speed of 60,
                // 400 / 60 ≈ 6.67, and a 0.016 s frame turns that into about 0.11, giving a pitch
                // of 1.11. Faster spin clamps at 1.5, and the result depends on frame time.
                pitch = rearWheel.angularVelocity.sqrMagnitude / speed;
                pitch *= Time.deltaTime;
                pitch = Mathf.Clamp(pitch + 1, 1f, 1.5f);

                _IdleAudio.volume = 0f;
                _ThrottleAudio.volume = 1f;

                _ThrottleAudio.pitch = pitch;
            }
            else
            {
                // Off the throttle, pitch falls by 2 per second and stops at 1, so a pitch of 1.5
                // reaches 1 in a quarter second.
                pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 1f, 1.5f);

                _IdleAudio.volume = 0.2f;
                _ThrottleAudio.volume = 0.5f;

                _ThrottleAudio.pitch = pitch;
            }

            // The boost ends two seconds after the latest Boost call; a new call restarts the
            // timer rather than adding to it.
            if(_SpeedBoostTimer > 0f)
            {
                _SpeedBoostTimer -= Time.deltaTime;

                if(_SpeedBoostTimer <= 0f)
                {
                    BoostOver();
                }
            }

        } 
        else
        {
            // clear input
            accelerate = false;
            brake = false;
            Solidbrake = false;

            left = false;
            right = false;
            leftORright = false;
        }

        // The exhaust emits 20 particles a second under throttle and 1 otherwise, including after
        // a crash, when input is cleared every frame.
        if (accelerate)
        {
            exhaustParticleEM.rateOverTime = 20f;
        }
        else
        {
            exhaustParticleEM.rateOverTime = 1f;
        }

        
        
    }
    
    /// <summary>
    /// For example, an amount of 1.5 with a speed of 60 raises both the spin cap and the torque
    /// threshold to 90 for two seconds.
    /// </summary>
    public void Boost(float amount)
    {
        MenuManager.Instance.PlayBoostSound();

        _SpeedBoostTimer = 2f;
        _BoostAmount = amount;

        frontWheel.maxAngularVelocity = speed * _BoostAmount;
        rearWheel.maxAngularVelocity = speed * _BoostAmount;
    }

    private void BoostOver()
    {
        _BoostAmount = 1f;
        frontWheel.maxAngularVelocity = speed;
        rearWheel.maxAngularVelocity = speed;
    }

    public void Crashed()
    {
        // This guard makes every crash report after the first a no-op.
        if(crashed == true)
        { return; }

        if (Instance != null)
        {
            Instance.crash = true;
        }

        CameraController.Instance._Target = null;

        // Every rigidbody under the rider is made dynamic and unconstrained, so the rider falls as
        // a ragdoll.
        foreach (Rigidbody part in rider.GetComponentsInChildren<Rigidbody>())
        {
            part.isKinematic = false;
            part.constraints = RigidbodyConstraints.None;
            part.interpolation = RigidbodyInterpolation.Interpolate;
            part.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
        }

        // The rider is thrown with five times the bike's current linear and angular velocity.
        rider.velocity = body.velocity * 5f;
        rider.angularVelocity = body.angularVelocity * 5f;

        body.constraints = RigidbodyConstraints.None;


        // Lets the ragdoll collide with the bike parts again, undoing the setting made in Start.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ragdoll"), LayerMask.NameToLayer("Motorcycle"), false);

        isControllable = false;
        crashed = true;
        MenuManager.Instance.Crashed();

        frontWheel.freezeRotation = true;
        rearWheel.freezeRotation = true;

        flame.SetActive(true);
        bikebody.SetActive(false);
        bikeffork.SetActive(false);
        bikerfork.SetActive(false);
        _IdleAudio.volume = 0f;
        _ThrottleAudio.volume = 0f;
        

    }

    public void UnFreezeWheels()
    {
        frontWheel.freezeRotation = false;
        rearWheel.freezeRotation = false;

    }


    void FixedUpdate()
    {

        if (isControllable)
        {
            if (accelerate)
            {
                // Torque is added only while spin is under the cap, as one impulse per physics
                // step. A speed of 60 with a 0.02 s step gives an impulse of 1.2 on the front
                // wheel. Negative z is the drive direction and positive z the brake direction.
                if (frontWheel.angularVelocity.magnitude < speed * _BoostAmount)
                {
                    frontWheel.AddTorque(new Vector3(0, 0, -speed * _BoostAmount * Time.fixedDeltaTime), ForceMode.Impulse);
                }

                rearWheel.freezeRotation = false;
                if (rearWheel.angularVelocity.magnitude < speed * _BoostAmount)
                {
                    // Rear drive torque is 0.8 of the front wheel's and drops to 0.4 while the
                    // front wheel is off the ground, which gives 0.96 or 0.48 at the values above.
                    float decreasingTorqueFactor = 0.8f;
                    if (!frontGround)
                    {
                        decreasingTorqueFactor = 0.4f;
                    }
                    rearWheel.AddTorque(new Vector3(0, 0, -speed * _BoostAmount * Time.fixedDeltaTime * decreasingTorqueFactor), ForceMode.Impulse);
                }
            }
            else if (brake)
            {
                // Braking applies the opposite torque at half strength, and only while spin is
                // under half the cap.
                if (frontWheel.angularVelocity.magnitude < (speed / 2) * _BoostAmount)
                {
                    frontWheel.AddTorque(new Vector3(0, 0, speed * _BoostAmount * Time.fixedDeltaTime * 0.5f), ForceMode.Impulse);
                }

                rearWheel.freezeRotation = false;
                if (rearWheel.angularVelocity.magnitude < (speed / 2) * _BoostAmount)
                {
                    rearWheel.AddTorque(new Vector3(0, 0, speed * _BoostAmount * Time.fixedDeltaTime * 0.5f), ForceMode.Impulse);
                }

            }
            else if (Solidbrake)
            {
                if (frontWheel.angularVelocity.magnitude < (speed / 2) * _BoostAmount)
                {
                    frontWheel.AddTorque(new Vector3(0, 0, 0), ForceMode.Impulse);
                }

                // A solid brake locks the rear wheel's rotation; the zero torques leave both
                // wheels otherwise untouched.
                rearWheel.freezeRotation = true;
                if (rearWheel.angularVelocity.magnitude < (speed / 2) * _BoostAmount)
                {
                    rearWheel.AddTorque(new Vector3(0, 0, 0), ForceMode.Impulse);
                }

            }

            // Left leans the body with positive z torque. On the ground it also pushes along the
            // body's up axis at a point half a unit below the front wheel, with a force that grows
            // with squared speed, so the wheelie is stronger at speed.
            if (left)
            {
                if (!inAir)
                {
                    body.AddTorque(new Vector3(0, 0, groundedWeightFactor * Time.fixedDeltaTime));
                    body.AddForceAtPosition(body.transform.up * wheelieStrength * body.velocity.sqrMagnitude * Time.fixedDeltaTime, new Vector3(frontWheel.position.x, frontWheel.position.y - 0.5f, body.transform.position.z));
                }
                else
                {
                    
                    body.AddTorque(new Vector3(0, 0, inAirRotationSpeed * Time.fixedDeltaTime));
                }
            }
            else if (right)
            {
                // Right leans the body the other way and adds no wheelie force.
                if (!inAir)
                    body.AddTorque(new Vector3(0, 0, -groundedWeightFactor * Time.fixedDeltaTime));
                else
                    body.AddTorque(new Vector3(0, 0, -inAirRotationSpeed * Time.fixedDeltaTime));
            }


            // MenuManager hears OnGround and OffGround only when contact changes, while inAir is
            // refreshed on every physics step.
            if (frontGround || rearGround)
            {
                if (!onGround)
                {
                    onGround = true;
                    MenuManager.Instance.OnGround();
                }

                inAir = false;
            }
            else
            {
                if (onGround)
                {
                    onGround = false;
                    MenuManager.Instance.OffGround();

                }

                inAir = true;
            }


        }
    }

}
