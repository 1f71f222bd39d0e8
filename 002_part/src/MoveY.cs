/*
 * Scrolls the object upward in local space: enabling puts it at y 171.7, each physics step adds
 * speed, and reaching 1080 wraps it to -90.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MoveY : MonoBehaviour
{
    public MoveY() {}
    public double speed;

    public virtual void OnEnable()
    {
        Vector3 position = transform.localPosition;
        position.y = 171.7f;
        transform.localPosition = position;
    }

    public virtual void FixedUpdate()
    {
        Vector3 position = transform.localPosition;
        position.y = (float)(position.y + speed);
        transform.localPosition = position;
        // Only the top edge wraps, so a negative speed keeps moving down; with speed 10, 1075
        // becomes 1085, then -90.
        if (!(transform.localPosition.y < 1080))
        {
            position = transform.localPosition;
            position.y = -90;
            transform.localPosition = position;
        }
    }

    public virtual void Main() {}
}
