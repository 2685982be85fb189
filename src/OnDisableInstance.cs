/*
 * Each time this component is disabled, spawns a copy of prefab at this position plus offset, with
 * unit scale and zero rotation.
 */
using UnityEngine;

public class OnDisableInstance : MonoBehaviour
{
    public GameObject prefab;
    public Vector3 offset;

    private void OnDisable()
    {
        GameObject health = Instantiate(prefab);

        health.transform.localScale = Vector3.one;
        health.transform.position = transform.position + offset;
        health.transform.eulerAngles = Vector3.zero;       
    }
}
