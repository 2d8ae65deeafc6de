/*
 * Moves the player each frame from the input axes and keeps the camera centred on it. Buttons act
 * only while the player stands still: Fire1 broadcasts the action event, and Fire2 and Fire3
 * disable this controller and the play canvas, then open the inventory or the quest log. Moving
 * while a conversation is active ends it. ReturnToGame restores control and the play canvas.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerController : MonoBehaviour
{
    public Camera cameraToFollow;
    public UnityEvent<InvokeActionEvent> InvokedBasicAction;
    public ConversationManager ConversationManager;
    public InventoryManager InventoryManager;
    public QuestManager QuestManager;
    public Canvas PlayCanvas;
    // Use this for initialization
    void Start()
    {
        
    }

    public float speed = 10.0f;

    // Update is called once per frame
    void Update()
    {

        var x = Input.GetAxis("Horizontal") * speed;
        var y = Input.GetAxis("Vertical") * speed;
        // Scaling by frame time makes speed a rate in units per second: at speed 10 and 0.02 s per
        // frame, a full axis moves 0.2 units.
        x *= Time.deltaTime;
        y *= Time.deltaTime;

        transform.Translate(x, y, 0);

        // Raw axes are exactly zero only when no movement input is held, unlike the smoothed
        // GetAxis values.
        if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
        {
            if (Input.GetButtonDown("Fire1"))
            {
                InvokedBasicAction.Invoke(new InvokeActionEvent());
            }

            if (Input.GetButtonDown("Fire2"))
            {
                this.enabled = false;
                PlayCanvas.gameObject.SetActive(false);

                InventoryManager.OpenInventory();
            }

            if (Input.GetButtonDown("Fire3"))
            {
                this.enabled = false;
                PlayCanvas.gameObject.SetActive(false);

                QuestManager.OpenQuest();
            }
        }
        else if (ConversationManager.IsActive)
        {
            ConversationManager._conversationEnded.Invoke(new ConversationEnded());         
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Only x and y follow the player; the camera keeps its own z.
        cameraToFollow.transform.position = new Vector3(transform.position.x, transform.position.y, cameraToFollow.transform.position.z);

    }

    public void ReturnToGame()
    {
        this.enabled = true;
        PlayCanvas.gameObject.SetActive(true);
    }
}
