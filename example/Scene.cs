// the engine's part: builds the scene that PlayerScript's public fields name, and runs it a frame
// at a time as unity would
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Scene
{
    public const float fixedStep = 0.02f; //unity's default fixed timestep
    public const float rangeRadius = 1.25f; //the computer's trigger range around it; the computer stands at 0,0
    /// <summary>
    /// One frame moves the player by velocity × fixedStep, so a velocity of 5 covers 0.1 per frame.
    /// </summary>
    public Vector2 playerPosition = new Vector2(-2f, 0f); //the player starts outside the range
    public PlayerScript player;
    public Rigidbody2D body;
    public Collider2D computerRange;
    private bool inRange;

    public Scene()
    {
        GameObject playerObject = new GameObject();
        body = playerObject.AddComponent<Rigidbody2D>();
        player = playerObject.AddComponent<PlayerScript>();
        computerRange = new GameObject().AddComponent<Collider2D>();
        computerRange.tag = "ComputerRange";
        player.ComputerSleep = new Sprite { name = "ComputerSleep" };
        player.ComputerActive = new Sprite { name = "ComputerActive" };
        player.computer = new GameObject();
        // Screen reads this sprite's name, so the computer starts showing ComputerSleep.
        player.computer.AddComponent<SpriteRenderer>().sprite = player.ComputerSleep;
        // Screen reads activeSelf on these, so they must start hidden.
        player.interactionIcon = Hidden();
        player.talkingBox = Hidden();
        player.computerTalking = new GameObject();
        player.playerTalking = new GameObject();
        player.computerText = new GameObject();
        player.computerText.AddComponent<TextMesh>();
        player.playerText = new GameObject();
        player.playerText.AddComponent<TextMesh>();
        player.makeNameBox = Hidden();
        player.makeNameInput = new GameObject();
        // Start is sent only after every field above is set, as unity runs it after the scene is
        // built.
        Send("Start");
    }

    /// <summary>
    /// One frame from one input line: the keys held and pressed in it, or "name TEXT" for what the
    /// name field sends while the name box shows. Returns what the screen shows after it.
    /// </summary>
    public string Frame(string line)
    {
        if (line.StartsWith("name "))
        {
            // A name is passed on only while the name box shows. A name line holds no keys in its
            // frame.
            if (player.makeNameBox.activeSelf) player.ReadNameInput(line.Substring(5));
            line = "";
        }
        Input.SetKeys(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        // Update runs before FixedUpdate, so keys read in Update move the player in the same
        // frame.
        Send("Update");
        Send("FixedUpdate");
        playerPosition = new Vector2(playerPosition.x + body.velocity.x * fixedStep, playerPosition.y + body.velocity.y * fixedStep);
        // The comparison is strict, so a distance of exactly 1.25 counts as out of range.
        bool nowInRange = MathF.Sqrt(playerPosition.x * playerPosition.x + playerPosition.y * playerPosition.y) < rangeRadius;
        // Enter and exit are sent once per crossing, not on every frame spent inside.
        if (nowInRange != inRange)
        {
            inRange = nowInRange;
            Send(inRange ? "OnTriggerEnter2D" : "OnTriggerExit2D", computerRange);
        }
        return Screen();
    }

    public string Screen()
    {
        // InvariantCulture keeps '.' as the decimal point, so screens compare as fixed strings.
        string screen = string.Format(CultureInfo.InvariantCulture, "player ({0:0.00}, {1:0.00}) icon {2} computer {3}", playerPosition.x, playerPosition.y,
            player.interactionIcon.activeSelf ? "shown" : "hidden", player.computer.GetComponent<SpriteRenderer>().sprite.name);
        if (player.talkingBox.activeSelf)
        {
            // Newlines are flattened so the screen stays on one line.
            if (player.playerTalking.activeSelf) screen += " | player: " + player.playerText.GetComponent<TextMesh>().text.Replace("\n", " ");
            if (player.computerTalking.activeSelf) screen += " | computer: " + player.computerText.GetComponent<TextMesh>().text.Replace("\n", " ");
        }
        if (player.makeNameBox.activeSelf) screen += " | name box";
        return screen;
    }

    private static GameObject Hidden()
    {
        GameObject hidden = new GameObject();
        hidden.SetActive(false);
        return hidden;
    }

    //unity calls the script's messages by name, private or not
    private void Send(string message, params object[] args)
    {
        // A message the script lacks throws here, because GetMethod returns null, rather than
        // being skipped.
        typeof(PlayerScript).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(player, args);
    }
}
