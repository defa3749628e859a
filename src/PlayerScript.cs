using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    private Rigidbody2D rb; // RigidBody component that makes unity recognize a 2d collider as a physics object
    public float playerSpeed = 5f; //speed of the player character
    private Vector2 playerDirection; //defines which direction the player is moving in
    public bool freezeWalk; //defines if the player should be able to walk around
    private bool inComputerRange; //if the player is in range to interact with the computer

    public GameObject interactionIcon; //the icon informing player to interact with computer
    private int timesInteracted=0; //defines if it is the first interaction or not

    public string playerName=""; //player's name input in beginning dialogue
    private bool talking=false; //is player in conversation
    public GameObject computer; //the computer game object
    public Sprite ComputerSleep; //computer sleeping sprite
    public Sprite ComputerActive; //computer awake sprite

    public GameObject talkingBox; //the box the player interacts with
    public GameObject computerTalking; //the computer
    public GameObject playerTalking; //the player
    public GameObject computerText; //what the computer says
    public GameObject playerText; //what the player says
    public GameObject makeNameBox; //the name input box that appears in the beginning conversation
    public GameObject makeNameInput; //the player's input for their name
    public int stepInBeginningTalk=0; //frame of conversation player is on in initial conversation
    public int stepInReplayTalk=0; //frame of conversation in conversations after the beginning
    private bool startTalkUpdate=false; //for ensuring the initial conversation starts properly
    private bool startReplayUpdate=false; //for ensuring the rest of the conversations set off properly

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); //gets the rigidbody component attached to the player object
        
    }

    // Update is called once per frame
    void Update()
    {

        float _xAxis = Input.GetAxisRaw("Horizontal"); //gets direction of player input on x axis which will be -1, 0, or 1
        float _yAxis = Input.GetAxisRaw("Vertical"); //gets direction of player input on y axis which will be -1, 0, or 1
        // Normalizing keeps diagonal input from being faster. Input (1,1) becomes about
        // (0.707,0.707), so at playerSpeed 5 each axis moves at about 3.54 and the total speed
        // stays 5.
        playerDirection = new Vector2(_xAxis, _yAxis).normalized; //combines x and y axis
        ToggleInteractMenu(inComputerRange); //function showing interaction menu and checking for player inputs in interaction menu
        // This runs after ToggleInteractMenu, so on the frame E starts a conversation its first
        // line is already set in that same frame.
        UpdateBeginningDialog();
        UpdateReplayDialog();
    }

    private void FixedUpdate() {
        //utilizes the rb component (essentially the transform component for physics objects) and
        //gives it the direction and speed by which you want it to move. This process is put in the
        //FixedUpdate so the velocity is only updated at regular intervals of time (as opposed to
        //Update which runs based on framerate).
        if (freezeWalk==false)
        {
            rb.velocity = new Vector2 (playerDirection.x*playerSpeed, playerDirection.y*playerSpeed); 
        }
        else
        {
            rb.velocity = Vector2.zero; //a frozen player stands still instead of sliding on
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        //checks to see if player is in the specified collider range of the computer
        if (other.tag == "ComputerRange")
        {
            inComputerRange = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        //checks to see if player is outside the specified collider range of the computer
        if (other.tag == "ComputerRange")
        {
            inComputerRange = false;
        }
    }

    /// <summary>
    /// inRange is whether the player is inside the computer's trigger range. Outside it the icon is
    /// hidden and no key is read.
    /// </summary>
    private void ToggleInteractMenu(bool inRange)
    {
        if (inRange)
        {
            // While not talking and in range, this runs every frame, keeping the icon visible and
            // the computer asleep.
            if (talking==false) {
                interactionIcon.SetActive(true);
                computer.GetComponent<SpriteRenderer>().sprite = ComputerSleep;
            } 

            // The talking check stops E from restarting a conversation that is already running.
            if (talking==false && Input.GetKeyDown("e"))//if key is pressed check if is first interaction with computer and start appropriate dialog
            {
                // Only the very first E press gets the beginning dialogue. Every later press gets
                // the replay.
                if (timesInteracted==0)
                    {
                        BeginningDialog();
                        talking=true;
                        interactionIcon.SetActive(false);
                        computer.GetComponent<SpriteRenderer>().sprite = ComputerActive;
                    }
                    else
                    {
                            ReplayDialog();
                            talking=true;
                            interactionIcon.SetActive(false);
                            computer.GetComponent<SpriteRenderer>().sprite = ComputerActive;
                    }
                // This counts every conversation started, so any value above 0 means the beginning
                // dialogue has already been used.
                timesInteracted += 1;
            }
        }
        else{
            interactionIcon.SetActive(false);
        }
    }

    public void BeginningDialog()
    {
        freezeWalk=true; //prevents player from moving
        talkingBox.SetActive(true); //activates conversation box
        startTalkUpdate=true; //allows conversation box to update
    }

    private void ReplayDialog()
    {
        freezeWalk=true; //prevents player from moving
        talkingBox.SetActive(true); //activates conversation box
        startReplayUpdate=true; //allows conversation box to update
    }

    /// <summary>
    /// This stores the entered text as the player's name. Step 5 of the beginning dialogue reads
    /// it, and step 4 uses it to decide whether the name box stays shown and space moves on.
    /// </summary>
    public void ReadNameInput(string name)
    {
        playerName=name;
    }

    private void UpdateBeginningDialog()
    {
        if (startTalkUpdate)
        {

            // The space check runs before the step is read, so a press takes effect in the same
            // frame. On the name step it waits until a name is given.
            if (Input.GetKeyDown("space") && (stepInBeginningTalk!=4 || playerName!="")) //allows player to proceed with conversation frame by frame
            {
                stepInBeginningTalk+=1;
            }
            if (stepInBeginningTalk==0) //sets the text, gui, and sprites for the beginning conversation
            {
                playerText.GetComponent<TextMesh>().text="W-w-where am I?";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);

            }
            else if (stepInBeginningTalk==1)
            {
                computerText.GetComponent<TextMesh>().text="Hey there! I’m Panandroid.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
                
            }
            else if (stepInBeginningTalk==2)
            {
                playerText.GetComponent<TextMesh>().text="Oh. Hey. I’m uhh… I’m… I don’t know to be honest.";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
                
            }
            else if (stepInBeginningTalk==3)
            {
                computerText.GetComponent<TextMesh>().text="Aha! You don’t remember? Well then I guess you get to\nchoose.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
                
            }
            else if (stepInBeginningTalk==4)
            {
                // The box is activated again every frame while on step 4, and it is hidden only
                // once playerName is non-empty.
                makeNameBox.SetActive(true);
                if (playerName!="") //if player has input a name the name box is hidden
                {
                    makeNameBox.SetActive(false);
                }
            }
            else if (stepInBeginningTalk==5)
            {
                playerText.GetComponent<TextMesh>().text="Well I guess you can call me "+playerName+" from now on!";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
                
            } 
            else if (stepInBeginningTalk==6)
            {
                computerText.GetComponent<TextMesh>().text="And to answer your first question, you’re in space!\nIsn’t that exciting!";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
                
            } 
            else if (stepInBeginningTalk==7)
            {
                playerText.GetComponent<TextMesh>().text="Not really...";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
                
            }
            else
            {
                // talking is cleared last along with the others, so the interaction icon reappears
                // on the next frame if the player is still in range.
                freezeWalk=false;
                talkingBox.SetActive(false);
                startTalkUpdate=false;
                talking=false;
            }
           
            
            
            
        }
    }

    private void UpdateReplayDialog()
    {
        if (startReplayUpdate)
        {
            if (Input.GetKeyDown("space")) //allows player to proceed with conversation frame by frame
            {
                stepInReplayTalk+=1;
            }
            if (stepInReplayTalk==0) //sets the text, gui, and sprites for the following conversations
            {
                computerText.GetComponent<TextMesh>().text="Nothin' new here.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
            }
            else
            {
                freezeWalk=false;
                talkingBox.SetActive(false);
                startReplayUpdate=false;
                talking=false;
                // The step is reset so the next replay starts at its first line again. Without
                // this, later visits would close immediately.
                stepInReplayTalk=0;
            }

        }
    }
}
