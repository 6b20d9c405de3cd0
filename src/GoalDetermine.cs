using UnityEngine;

/// <summary>
/// Records which part of the goal frame the ball last struck, and where.
/// </summary>
public class GoalDetermine : MonoBehaviour
{
    public static GoalDetermine share;
    public Area _hitPole;
    public Vector3 _hitPoint;

    void Awake()
    {
        share = this;
    }

    public void hitPole(Area pole, Vector3 point)
    {
        _hitPole = pole;
        _hitPoint = point;
    }
}
