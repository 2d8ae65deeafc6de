using UnityEngine;

/// <summary>
/// Showing this canvas ends play: the controller is disabled, so movement and action input stop.
/// </summary>
public class Congratulations : MonoBehaviour
{
    public Canvas CanvasToShow;
    public Canvas PlayCanvas;
    public PlayerController Controller;
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Re-enables this component on any 2D trigger entry, whatever collider enters.
        enabled = true;
        Controller.enabled = false;
        PlayCanvas.gameObject.SetActive(false);
        CanvasToShow.gameObject.SetActive(true);

    }
}
