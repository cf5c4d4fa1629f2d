using UnityEngine;

/// <summary>
/// Keeps the main camera at its starting offset from the object tagged "Player". While the pack
/// runs (manadaActiva) it stands further back so the allies are in view; numManadaActivada, set to 1
/// by PowerBar when the pack leaves, brings it back to the normal distance once.
/// </summary>
public class CameraMotor : MonoBehaviour
{
    public bool manadaActiva;
    public int numManadaActivada;
    public Vector3 offsetManada = new Vector3(0f, 2f, -4f);

    private Transform lookAt;
    private Vector3 startOffset;
    private Vector3 offset;

    void Start()
    {
        lookAt = GameObject.FindGameObjectWithTag("Player").transform;
        startOffset = transform.position - lookAt.position;
        offset = startOffset;
    }

    void LateUpdate()
    {
        // The player object is destroyed at the end of the run; the camera then stays where it is.
        if (lookAt == null)
        {
            return;
        }

        if (manadaActiva)
        {
            offset = startOffset + offsetManada;
        }
        else if (numManadaActivada == 1)
        {
            offset = startOffset;
            numManadaActivada = 0;
        }

        transform.position = lookAt.position + offset;
    }
}
