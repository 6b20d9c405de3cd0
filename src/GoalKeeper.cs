using UnityEngine;

/// <summary>
/// The keeper; _isTouchedTheBall is cleared when the ball strikes the goal frame instead.
/// </summary>
public class GoalKeeper : MonoBehaviour
{
    public static GoalKeeper share;
    public int _isTouchedTheBall;

    void Awake()
    {
        share = this;
    }
}
