/*
 * Spins the object about its Y axis each frame, stops while a press is held and turns it per drag
 * event instead; both rates scale with the object's world Y position.
 */
using ControlFreak2;
using UnityEngine;

public class DragRotation : MonoBehaviour {
    private Vector3 mouseLastPos;
    private Camera cam;
    private bool rotating = true;
    public float speed = 10;
    public float speedDrag = 150;

    private void Awake() {
        cam = GetComponentInParent<Camera>();
    }

    public void OnDown() {
        mouseLastPos = CF2Input.mousePosition;
        rotating = false;
    }

    public void OnDrag() {
        // Only the sign of the horizontal move counts: moving right gives -1.01, anything else,
        // including no move, gives +1.01.
        float scale = CF2Input.mousePosition.x - mouseLastPos.x > 0 ? -1.01f : 1.01f;
        transform.Rotate(new Vector3(0, transform.position.y * (scale * Time.deltaTime * speedDrag), 0));
        mouseLastPos = CF2Input.mousePosition;
    }

    public void OnUp() {
        rotating = true;
    }

    private void Update() {
        if (rotating) {
            transform.Rotate(new Vector3(0, transform.position.y * -1.01f * Time.deltaTime * speed, 0));
        }
    }
}
