using UnityEngine;

/// <summary>
/// Static values kept across scenes; nothing in these scripts reads them.
/// </summary>
public class M : MonoBehaviour
{
    public static int CurrentPlayerCar = 0;

    public static int TotalCoin;
}
