using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class RisingText : MonoBehaviour
{
    private Vector3 crds_delta;
    private float alpha;
    private float life_loss;
    private Camera cam;

    public Color color = Color.white;

    /// <summary>
    /// Shows the points, which rise at rise_speed units a second and fade out over duration seconds.
    /// </summary>
    public void setup(int points, float duration, float rise_speed)
    {
        GetComponent<TextMesh>().text = "" + points;
        life_loss = 1 / duration;
        crds_delta = new Vector3(0, rise_speed, 0);
    }

    void Start()
    {
        alpha = 1;
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    void Update()
    {
        transform.Translate(crds_delta * Time.deltaTime);
        // With life_loss 1 / duration, alpha goes from 1 to 0 in duration seconds, then the object is
        // destroyed.
        alpha -= Time.deltaTime * life_loss;
        GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b, alpha);

        if (alpha <= 0)
        {
            Destroy(gameObject);
        }
        // Copying the camera rotation after LookAt keeps the text parallel to the screen instead
        // of mirrored toward the camera.
        transform.LookAt(cam.transform.position);
        transform.rotation = cam.transform.rotation;
    }
}
