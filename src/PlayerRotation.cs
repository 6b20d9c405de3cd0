/*
 * Spins its object about its own vertical axis at Speed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class PlayerRotation : MonoBehaviour
{
    public float Speed = 3f;
    bool IsSwipe;
    Touch touchScreen;
    private float startx;
    private float endx;
    private float disx;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, Speed * Time.deltaTime, 0);
    }
}
