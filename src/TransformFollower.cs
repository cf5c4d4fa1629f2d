/*
 * Each frame, places this object at an offset from a target. It then either points the object at
 * the target or copies only the target's x angle. A missing target logs a warning and leaves the
 * object where it is.
 */
using UnityEngine;

public class TransformFollower : MonoBehaviour
{
    [SerializeField]
    private Transform target;
    [SerializeField]
    private Vector3 offsetPosition;
    [SerializeField]
    private Space offsetPositionSpace = Space.Self;
    [SerializeField]
    private bool lookAt = true;

    private void Update()
    {
        Refresh();
    }

    public void Refresh()
    {
        if(target == null)
        {
            Debug.LogWarning("Missing target ref !", this);
            return;
        }

        if(offsetPositionSpace == Space.Self)
        {
            // In Self space, the offset follows the target's rotation and scale, so (0, 2, -5)
            // stays behind the target as it turns.
            transform.position = target.TransformPoint(offsetPosition);
        }
        else
        {
            // In World space, the offset is added unrotated.
            transform.position = target.position + offsetPosition;
        }

        if(lookAt)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = Quaternion.Euler(target.eulerAngles.x, 0, 0);
        }
    }
}
