using UnityEngine;

/// <summary>
/// Holds no logic and nothing here refers to it.
/// </summary>
public class PowerDialogueRestriction : MonoBehaviour
{
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }
}
