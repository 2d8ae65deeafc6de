using UnityEngine;

public class ItemScript : MonoBehaviour
{
    public string Name;
    public string Code;
    public int Count;
    public int MaxCount;
    public string Description;
    public Sprite SpriteToRender;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }
}
