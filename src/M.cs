using UnityEngine;

/// <summary>
/// Static holders for M; only the fields are shown.
/// </summary>
public class M : MonoBehaviour
{
    public static int CurrentPlayerCar = 0;

    public static int TotalCoin;
}
