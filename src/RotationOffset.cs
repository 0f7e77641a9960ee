/*
 * Wobbles an object around sinDirection relative to the rotation captured in Start, in local or
 * world space. The angle in degrees is Amplitude * sin(Time.time * Speed + Offset). With Amplitude
 * 15 it swings between -15 and 15 degrees.
 */
using UnityEngine;

public class RotationOffset : MonoBehaviour {
    private Quaternion _initialRotation;
    public float Amplitude = 15f, Speed = 1f, Offset;
    public Vector3 sinDirection = Vector3.up;
    public Space space = Space.Self;

    private void Start () {
        _initialRotation = space == Space.Self ? transform.localRotation : transform.rotation;
    }

    private void Update () {
        Quaternion offset = Quaternion.AngleAxis(Amplitude * Mathf.Sin (Time.time * Speed + Offset), sinDirection);
        if (space == Space.Self) {
            transform.localRotation = _initialRotation * offset;
        } else {
            transform.rotation = _initialRotation * offset;
        }
    }
}
