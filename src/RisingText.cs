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
    /// Start runs after setup and overwrites rise speed and fade rate with 1 unit/s and 4 s, so the
    /// values passed here do not take effect.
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
        crds_delta = new Vector3(0, 1f, 0);
        life_loss = 1 / 4f;
    }

    void Update()
    {
        transform.Translate(crds_delta * Time.deltaTime);
        // With life_loss 0.25, alpha goes from 1 to 0 in 4 seconds, then the object is destroyed.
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
