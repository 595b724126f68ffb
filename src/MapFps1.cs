/*
 * Awake publishes the instance in mapScript, and HideMap deactivates the assigned mapView panel.
 */
using UnityEngine;

public class MapFps1 : MonoBehaviour
{
    public static MapFps1 mapScript;
    public GameObject mapView;

    void Awake()
    {
        mapScript = this;
    }

    public void HideMap()
    {
        mapView.SetActive(false);
    }
}
