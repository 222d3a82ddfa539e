/*
 * While alive, the rocket takes Space for thrust relative to its facing, with engine sound and
 * thruster particles, and A/D for rotation. A collision's tag decides the outcome: Friendly does
 * nothing, Finish starts a win and anything else a crash. Either outcome switches state, which
 * blocks input and further outcomes. It then plays effects and, after a delay, loads the next
 * scene or reloads this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rocket : MonoBehaviour
{
    [SerializeField]
    float thrustPower = 100f;

    [SerializeField]
    float rotatePower = 100f;

    Rigidbody rigidBody;
    AudioSource audioSource;

    [SerializeField]
    AudioClip mainEngine;
    [SerializeField]
    AudioClip crash;
    [SerializeField]
    AudioClip levelWin;

    [SerializeField]
    float deathDelay = 1f;
    [SerializeField]
    float finishDelay = 1f;

    [SerializeField]
    ParticleSystem thrusterParticlesL;
    [SerializeField]
    ParticleSystem thrusterParticlesR;
    [SerializeField]
    ParticleSystem winParticles;
    [SerializeField]
    ParticleSystem crashParticles;

    enum State { Alive, Dying, Transcending };
    /// <summary>
    /// Starts as Alive, the enum's first value.
    /// </summary>
    State state;

    void Start()
    {

        rigidBody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (state == State.Alive)
        {
            RespondToThrustInput();
            RespondToRotateInput();
        }


    }

    void OnCollisionEnter(Collision collision)
    {
        // A second contact during Dying or Transcending would otherwise queue another scene load.
        if (state != State.Alive) { return; } // handles rapid collisions

        switch (collision.gameObject.tag)
        {
            case "Friendly":
                break;
            case "Finish":
                StartWinResult();
                break;
            default:
                StartDeathResult();
                break;

        }
    }

    private void StartWinResult()
    {
        state = State.Transcending;
        audioSource.Stop();
        audioSource.PlayOneShot(levelWin);
        StopThrusterParticles();
        winParticles.Play();
        // Invoke finds the method by name, so renaming LoadNextScene stops this call from reaching
        // it.
        Invoke("LoadNextScene", finishDelay);


    }

    private void StartDeathResult()
    {
        state = State.Dying;
        audioSource.Stop();
        audioSource.PlayOneShot(crash);
        StopThrusterParticles();
        crashParticles.Play();
        Invoke("ReloadScene", deathDelay);
    }

    private void ReloadScene()
    {

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); // reloads current scene
    }

    private void LoadFirstScene()
    {
        FindObjectOfType<SceneSwitcher>().LoadFirstScene();
    }

    private void LoadNextScene()
    {
        // Needs a SceneSwitcher in the active scene; otherwise FindObjectOfType returns null.
        FindObjectOfType<SceneSwitcher>().LoadNextScene();
    }

    private void RespondToRotateInput()
    {

        // Turning only works above a speed of 1, so a rocket at rest cannot rotate.
        if (Mathf.Abs(rigidBody.velocity.magnitude) > 1f)
        {
            rigidBody.freezeRotation = true; // take manual control of rotation

            // With rotatePower 100 at 50 fps, this gives 2 degrees per frame.
            float rotationThisFrame = rotatePower * Time.deltaTime;
            if (Input.GetKey(KeyCode.A))
            {
                transform.Rotate(Vector3.forward * rotationThisFrame);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                transform.Rotate(-Vector3.forward * rotationThisFrame);
            }
            rigidBody.freezeRotation = false; // resume physics control
        }
    }

    private void ApplyThrust()
    {

        rigidBody.AddRelativeForce(Vector3.up * thrustPower * Time.deltaTime);
        // Sound and particles start only when no clip is playing, so they begin once per burst
        // rather than every frame.
        if (!audioSource.isPlaying)
        {
            audioSource.PlayOneShot(mainEngine);
            StartThrusterParticles();
        }


    }


    private void RespondToThrustInput()
    {

        if (Input.GetKey(KeyCode.Space))
        {
            ApplyThrust();
        }
        else
        {
            audioSource.Stop();
            StopThrusterParticles();
        }

    }

    private void StartThrusterParticles()
    {

        thrusterParticlesL.Play();
        thrusterParticlesR.Play();

    }

    private void StopThrusterParticles()
    {
        thrusterParticlesL.Stop();
        thrusterParticlesR.Stop();
    }

}
