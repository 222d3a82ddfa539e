/*
 * Moves the object along movementVector away from its start and back on a cosine cycle lasting
 * period seconds. It also flips its yaw between 0 and -180 degrees whenever the last three
 * positions show a turning point.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Oscillator : MonoBehaviour
{
    [SerializeField]
    Vector3 movementVector = new Vector3(90,0f,0f);
    [SerializeField] 
    float period = 2f;

    int direction = -1;
    float movementFactor;
    
    Vector3 startingPos;

    Vector3 currAng;
    private float pos1;
    private float pos2;
    private float pos3;

    private float cycles;

    void Start()
    {
        startingPos = transform.position;
    }

    private void Update()
    {

        // A period at or below Epsilon pins cycles at 0, so the object rests at startingPos +
        // movementVector.
        if (period <= Mathf.Epsilon) 
        {
            cycles = 0f;
        }
        else
        {
            cycles = Time.time / period; // grows continually from 0
        }
        const float tau = Mathf.PI * 2; //constant value of 6.28
        float rawSinWave = Mathf.Cos(cycles*tau);
        
        // Maps the cosine's -1..1 range onto 0..1. At Time.time 0 the factor is 1, so motion
        // starts at the far end.
        movementFactor = rawSinWave / 2f + 0.5f;

        ManageRotation();
        
        Vector3 offset = movementVector * movementFactor;
        transform.position = startingPos + offset;
    }

    void ManageRotation()
    {
        DetectDirection();

        if (direction == -1)
        {
            currAng = new Vector3(0f,-180f,0f);
        }
        else
        {
            currAng = new Vector3(0f,0f,0f);  
        }

        transform.localRotation = Quaternion.Euler(currAng);
    }


    void DetectDirection()
    {
        // Mesure peak
        pos1 = pos2;
        pos2 = pos3;
        pos3 = this.movementFactor;

        // Find local max from the numbers
        if (pos2 == Mathf.Max(pos1, pos2, pos3))
        {
            direction = -1;
        }
        if (pos2 == Mathf.Min(pos1, pos2, pos3))
        {
            direction = 1;
        }
    }


}
