using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{
    private Renderer background;

    // Start is called before the first frame update
    void Start()
    {
        background = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 s = background.material.mainTextureOffset;
        
        // Offset grows 0.01 per second of game time, so one full texture width passes every 100
        // seconds.
        s.x = Time.time * 0.01f;

        background.material.mainTextureOffset = s;
    }
}
