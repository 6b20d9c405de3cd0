/*
 * Holds the chosen play mode in one static field shared across scenes.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    public static GameScreen gamescreen = GameScreen.Arcade;

    public enum GameScreen
    {
        Arcade,
        TimeAttack,
        Target,
        Expert
    }
}
