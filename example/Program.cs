// The start: does the engine host's part for the game's main level. It builds the level in code from the
// real scripts and placeholder objects (no art), reads one line of standard input a frame and prints the
// level's state after each frame.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

static class Program
{
    /// <summary>
    /// Parent goes first so the position setter stores the world position relative to the parent;
    /// the other order would shift the object by the parent's position.
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    static BoxCollider Box(GameObject owner, Vector3 size, bool isTrigger)
    {
        BoxCollider box = owner.AddComponent<BoxCollider>();
        (box.size, box.isTrigger) = (size, isTrigger);
        return box;
    }

    static void Main()
    {
        Box(Make("Ground", new Vector3(0, -0.5f, 0)), new Vector3(100, 1, 100), false);
        // Layer 8 is the only bit of the enemy's sightMask (1 << 8), so this wall, at x -2 to 2
        // and z 9.5 to 10.5, can block sight between the player and the enemy.
        Box(Make("Wall", new Vector3(0, 1, 10)), new Vector3(4, 2, 1), false).gameObject.layer = 8;
        GameObject[] books = new GameObject[3];
        for (int i = 0; i < books.Length; i++)
        {
            books[i] = Make("Book", new Vector3(5 * i - 5, 0, 5), null, "Book");
            // Half-unit trigger cubes: one overlaps the player's 1 by 2 by 1 box when the centres
            // are under 0.75 apart in x and in z.
            Box(books[i], Vector3.one * 0.5f, true);
        }

        GameObject player = Make("Player", Vector3.zero, null, "Player");
        Rigidbody body = player.AddComponent<Rigidbody>();
        player.AddComponent<FirstPersonMovement>();
        GroundCheck groundCheck = Make("Ground Check", Vector3.zero, player.transform).AddComponent<GroundCheck>();
        player.AddComponent<Jump>();
        Box(player, new Vector3(1, 2, 1), true);
        BookIncrementer story = player.AddComponent<BookIncrementer>();
        story.textlines = new string[17];
        for (int i = 0; i < story.textlines.Length; i++)
        {
            story.textlines[i] = "Story line " + i;
        }
        story.dialogueText = player.AddComponent<TMP_Text>();
        GameObject prompt = Make("Book Prompt", Vector3.zero);
        player.AddComponent<Irange>().Canvases = prompt;
        player.AddComponent<jump_scare>();
        player.AddComponent<hidecursur>();
        GameObject eye = Make("Camera", new Vector3(0, 1.6f, 0), player.transform);
        Camera camera = eye.AddComponent<Camera>();
        eye.AddComponent<FirstPersonLook>();
        eye.AddComponent<Zoom>();

        GameObject enemyObject = Make("Enemy", new Vector3(0, 0, 20));
        NavMeshAgent agent = enemyObject.AddComponent<NavMeshAgent>();
        Animator animator = enemyObject.AddComponent<Animator>();
        AudioSource audio = enemyObject.AddComponent<AudioSource>();
        // Host.Set reaches non-public fields, as the scene loader would.
        Host.Set(enemyObject.AddComponent<VolumeController>(), "noVolumeDistance", 30f);
        // A trigger tagged JumpScare at the enemy's position; as a child it moves with the enemy,
        // also after an 'enemy' word.
        Box(Make("Scare", new Vector3(0, 0, 20), enemyObject.transform, "JumpScare"), Vector3.one, true);
        Enemy enemy = enemyObject.AddComponent<Enemy>();
        enemy.playerReference = player;
        enemy.waypoints = new[] { Make("Waypoint", new Vector3(-10, 0, 20)).transform, Make("Waypoint", new Vector3(10, 0, 30)).transform };
        (enemy.startChaseDist, enemy.escapeChaseDist, enemy.bookStartChaseDist, enemy.bookEscapeChaseDist) = (8, 12, 14, 20);
        enemy.bookChaseSpeed = 6;
        enemy.sightMask = 1 << 8;

        Canvas pause = Make("Pause", Vector3.zero).AddComponent<Canvas>();
        pause.gameObject.AddComponent<canvasonandoff>();
        pause.gameObject.AddComponent<SceneManagementScript1>().player = player;

        string line;
        // Runs one frame per input line until the input ends or a script asks for a scene.
        while ((line = Console.ReadLine()) != null)
        {
            // Reset for each line, so 'wait' lasts one frame.
            Host.DeltaTime = 0.02f;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                // Consumes the next word as a number, with a dot for decimals; a missing or bad
                // number throws and ends the run. walk sets Horizontal then Vertical, look sets
                // Mouse X then Mouse Y, and player or enemy take x, y and z, as in 'walk 0 1'.
                float Next() => float.Parse(words[++i], CultureInfo.InvariantCulture);
                // Key names match case-sensitively: 'E' is a key, 'e' an unknown word.
                if (Enum.IsDefined(typeof(KeyCode), word))
                {
                    Host.Keys.Add(Enum.Parse<KeyCode>(word));
                }
                else if (word == "Jump")
                {
                    Host.Buttons.Add(word);
                }
                else if (word == "walk" || word == "look")
                {
                    (Host.Axes[word == "walk" ? "Horizontal" : "Mouse X"], Host.Axes[word == "walk" ? "Vertical" : "Mouse Y"]) = (Next(), Next());
                }
                else if (word == "scroll")
                {
                    Host.Scroll = new Vector2(0, Next());
                }
                else if (word == "wait")
                {
                    // 'wait 0.6' makes Time.deltaTime 0.6 for this frame; the physics step stays
                    // 0.02.
                    Host.DeltaTime = Next();
                }
                else if (word == "player" || word == "enemy")
                {
                    (word == "player" ? player : enemyObject).transform.position = new Vector3(Next(), Next(), Next());
                }
                else
                {
                    // Reported and skipped; the rest of the line still runs.
                    Console.WriteLine("unknown word: " + word);
                }
            }
            // One physics step with trigger messages, then Update, LateUpdate and end-of-frame
            // destruction; the input is cleared after.
            Host.Frame();
            // Books counts the ones not destroyed, through the bool conversion; destination is
            // only the target last set, as the stub agent never moves.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "\"{0}\" | prompt {1} | books {2} | enemy chasing {3} running {4} to {5} speed {6} | player velocity {7} grounded {8} | fov {9:0.0} | volume {10:0.00} | cursor visible {11} {12} | pause {13}",
                story.dialogueText.text, prompt.activeSelf ? "on" : "off", Array.FindAll(books, b => b).Length, enemy.chasingPlayer, animator.GetBool("running"), agent.destination,
                agent.speed, body.velocity, groundCheck.isGrounded, camera.fieldOfView, audio.volume, Cursor.visible, Cursor.lockState, pause.enabled ? "shown" : "hidden"));
            // Set by SceneManager.LoadScene; the first request ends the run after that frame's
            // line is printed.
            if (Host.Scene != null)
            {
                Console.WriteLine("scene asked for: " + Host.Scene);
                return;
            }
        }
    }
}
