/// <summary>
/// Which part of the goal frame a Pole is.
/// </summary>
public enum Area
{
    LeftPole,
    RightPole,
    CrossBar
}
