using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// The main level: the player collects books while the enemy patrols and chases.
public class LevelTests : HostTest
{
    readonly GameObject player, prompt;
    readonly BookIncrementer story;
    readonly Enemy enemy;
    readonly NavMeshAgent agent;

    public LevelTests()
    {
        player = Box("Player", Vector3.zero).gameObject;
        prompt = new GameObject("Prompt");
        player.AddComponent<Irange>().Canvases = prompt;
        story = player.AddComponent<BookIncrementer>();
        story.textlines = new string[17];
        // Line i reads as the string of i, so the text shows which line is current.
        for (int line = 0; line < 17; line++)
        {
            story.textlines[line] = line.ToString();
        }
        story.dialogueText = player.AddComponent<TMP_Text>();
        enemy = Enemy();
        agent = enemy.GetComponent<NavMeshAgent>();
    }

    // An enemy at (0, 0, 30) with two waypoints beyond it; chase distances 10 and 15, after the books 20 and 25.
    Enemy Enemy()
    {
        Enemy made = Add<Enemy>("Enemy");
        made.gameObject.AddComponent<NavMeshAgent>();
        made.gameObject.AddComponent<Animator>();
        made.transform.position = new Vector3(0, 0, 30);
        made.playerReference = player;
        made.waypoints = new[] { Add<Transform>(), Add<Transform>() };
        made.waypoints[0].position = new Vector3(-10, 0, 40);
        made.waypoints[1].position = new Vector3(10, 0, 40);
        (made.startChaseDist, made.escapeChaseDist, made.bookStartChaseDist, made.bookEscapeChaseDist) = (10, 15, 20, 25);
        made.bookChaseSpeed = 6;
        made.sightMask = 1 << 8;
        return made;
    }

    // Places the player this far from the enemy and runs a frame.
    void PlayerAt(float distance)
    {
        // On the z axis, so PlayerAt(12) puts the player at z 18, 12 in front of the enemy.
        player.transform.position = new Vector3(0, 0, 30 - distance);
        Host.Frame();
    }

    [Fact]
    public void BookPromptShowsWhileABookIsInRange()
    {
        GameObject book = Box("Book", new Vector3(0, 0, 5)).gameObject;
        Host.Frame();
        Assert.False(prompt.activeSelf);
        // 0.5 apart in x, under the 1 that two unit boxes need in order to overlap.
        book.transform.position = new Vector3(0.5f, 0, 0);
        Host.Frame();
        Assert.True(prompt.activeSelf);
        book.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.False(prompt.activeSelf);
    }

    [Fact]
    public void EOnABookShowsTheNextLineTakesTheBookAndHidesThePrompt()
    {
        GameObject book = Box("Book", new Vector3(0.5f, 0, 0)).gameObject;
        Host.Frame();
        Assert.Equal("0", story.dialogueText.text);
        Press(KeyCode.E);
        Host.Frame();
        Assert.Equal("1", story.dialogueText.text);
        // The bool conversion is false for a destroyed object.
        Assert.False(book);
        Assert.False(prompt.activeSelf);
        // A press in a frame with no physics step is kept, and one in a frame with two steps takes one line.
        foreach (int steps in new[] { 0, 2 })
        {
            Box("Book", new Vector3(0.5f, 0, 0));
            Host.Keys.Add(KeyCode.E);
            Host.Frame(steps);
            Host.Frame();
        }
        Assert.Equal("3", story.dialogueText.text);
    }

    [Fact]
    public void EWithNoBookInRangeChangesNothing()
    {
        Box("Book", new Vector3(0, 0, 5));
        // Overlaps the player but is tagged Other, so it is not a book.
        Box("Other", new Vector3(0.5f, 0, 0));
        Host.Frame();
        Press(KeyCode.E);
        Host.Frame();
        Assert.Equal("0", story.dialogueText.text);
        Assert.NotNull(GameObject.FindWithTag("Book"));
    }

    [Fact]
    public void PassingLineNineSpeedsUpTheEnemy()
    {
        Host.Frame();
        story.currenLine = 8;
        story.NextLine();
        Assert.Equal(3.5f, agent.speed);
        story.NextLine();
        Assert.Equal(6, agent.speed);
        Assert.True(enemy.booksNearlyDone);
    }

    [Fact]
    public void F7JumpsToLineSixteenAndTheFinaleFollowsAfterTimeStart()
    {
        Press(KeyCode.F7);
        Assert.Equal("16", story.dialogueText.text);
        // One 0.6 s frame is not enough for Finale to be asked for; the second is.
        Host.DeltaTime = 0.6f;
        Host.Frame();
        Assert.Null(Host.Scene);
        Host.Frame();
        Assert.Equal("Finale", Host.Scene);
    }

    [Fact]
    public void EnemyPatrolsThenChasesAndRunsInRange()
    {
        Animator animator = enemy.GetComponent<Animator>();
        // 12 is past startChaseDist 10, so the enemy patrols toward a waypoint at z 40.
        PlayerAt(12);
        Assert.False(enemy.chasingPlayer || animator.GetBool("running"));
        Assert.Equal(40, agent.destination.z);
        PlayerAt(5);
        Assert.True(enemy.chasingPlayer && animator.GetBool("running"));
        Assert.Equal(player.transform.position, agent.destination);
    }

    [Fact]
    public void AnEnemyAtItsWaypointPicksANewOne()
    {
        PlayerAt(50);
        Vector3 first = agent.destination;
        enemy.transform.position = first;
        for (int i = 0; i < 20 && agent.destination.Equals(first); i++)
        {
            Host.Frame();
        }
        Assert.NotEqual(first, agent.destination);
    }

    [Fact]
    public void EnemyKeepsChasingToTheEscapeDistanceAndUsesBookDistancesAfterTheSpeedUp()
    {
        // The chase starts at 5 and holds at 14, inside escapeChaseDist 15; 16 ends it. After the
        // speed-up, the same pattern holds with 20 and 25.
        PlayerAt(5);
        PlayerAt(14);
        Assert.True(enemy.chasingPlayer);
        PlayerAt(16);
        Assert.False(enemy.chasingPlayer);
        enemy.IncreaseChaseSpeed();
        PlayerAt(19);
        PlayerAt(24);
        Assert.True(enemy.chasingPlayer);
        PlayerAt(26);
        Assert.False(enemy.chasingPlayer);
    }

    [Fact]
    public void OnlyAWallOnTheSightMaskBlocksSight()
    {
        // A solid box between the player (z 25) and the enemy (z 30), on layer 0, outside
        // sightMask 256, until it is moved to layer 8.
        BoxCollider wall = Box("Wall", new Vector3(0, 0.5f, 27), false);
        PlayerAt(5);
        Assert.True(enemy.chasingPlayer);
        wall.gameObject.layer = 8;
        PlayerAt(5);
        Assert.False(enemy.chasingPlayer);
    }

    [Fact]
    public void TheFirstWaypointCanBeAnyOfThem()
    {
        // 130 from every enemy, so none of them chases.
        player.transform.position = new Vector3(0, 0, -100);
        Enemy[] enemies = new Enemy[20];
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i] = Enemy();
        }
        Host.Frame();
        // Passes when at least one of the 20 enemies heads for the second waypoint at x 10.
        Assert.Contains(enemies, e => e.GetComponent<NavMeshAgent>().destination.x == 10);
    }
}
