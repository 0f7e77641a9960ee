/*
 * Footstep sound for walking on grass: it is heard only while W or S is held, so A and D alone
 * stay silent, and it plays faster, at pitch 1.6, while Left Shift is down.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour
{
    public AudioSource walkingOnGrass;
    void Start()
    {
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            walkingOnGrass.pitch = 1.6f;
        }
        else
        {
            walkingOnGrass.pitch = 1f;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
        {
            walkingOnGrass.mute = false;
        }
        else
        {
            walkingOnGrass.mute = true;
        }
    }
}
