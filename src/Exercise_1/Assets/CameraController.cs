using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField]
    GameObject rocket;
    Vector3 offset;

    [SerializeField]
    float offsetX;
    [SerializeField]
    float offsetY;
    [SerializeField]
    float offsetZ;

    // Start is called before the first frame update
    void Start()
    {
        // Read once at Start, so editing the offset fields during play does not move the camera.
        offset = new Vector3(offsetX, offsetY, offsetZ);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = rocket.transform.position + offset;
    }
}
