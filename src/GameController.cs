/*
 * Spawns the view prefab whose index the CurrentView preference stores.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject[] mView_Obj;

    private void Start()
    {
        Instantiate(mView_Obj[PlayerPrefs.GetInt("CurrentView")]);
    }
}
