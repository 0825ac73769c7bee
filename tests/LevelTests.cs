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
    readonly Animator animator;

    public LevelTests()
    {
        player = Box("Player", Vector3.zero).gameObject;
        prompt = new GameObject("Prompt");
        player.AddComponent<Irange>().Canvases = prompt;
        story = player.AddComponent<BookIncrementer>();
        story.textlines = new string[17];
        for (int line = 0; line < 17; line++)
        {
            story.textlines[line] = line.ToString();
        }
        story.dialogueText = player.AddComponent<TMP_Text>();
        enemy = Enemy(new Vector3(0, 0, 30));
        agent = enemy.GetComponent<NavMeshAgent>();
        animator = enemy.GetComponent<Animator>();
    }

    Enemy Enemy(Vector3 position)
    {
        Enemy made = Add<Enemy>("Enemy");
        made.gameObject.AddComponent<NavMeshAgent>();
        made.gameObject.AddComponent<Animator>();
        made.transform.position = position;
        made.playerReference = player;
        made.waypoints = new[] { Add<Transform>("A"), Add<Transform>("B") };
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
        player.transform.position = new Vector3(0, 0, 30 - distance);
        Host.Frame();
    }

    [Fact]
    public void BookPromptShowsWhileABookIsInRange()
    {
        GameObject book = Box("Book", new Vector3(0, 0, 5)).gameObject;
        prompt.SetActive(true);
        Host.Frame();
        Assert.False(prompt.activeSelf);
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
        Assert.True(prompt.activeSelf);
        Press(KeyCode.E);
        Assert.Equal("1", story.dialogueText.text);
        Assert.False(book);
        Assert.False(prompt.activeSelf);
    }

    [Fact]
    public void EWithNoBookInRangeChangesNothing()
    {
        GameObject book = Box("Book", new Vector3(0, 0, 5)).gameObject;
        Box("Other", new Vector3(0.5f, 0, 0));
        Host.Frame();
        Press(KeyCode.E);
        Assert.Equal(0, story.currenLine);
        Assert.Equal("0", story.dialogueText.text);
        Assert.True(book);
    }

    [Fact]
    public void PassingLineNineSpeedsUpTheEnemy()
    {
        Host.Frame();
        story.currenLine = 8;
        story.NextLine();
        Assert.Equal(3.5f, agent.speed);
        story.NextLine();
        Assert.Equal("10", story.dialogueText.text);
        Assert.Equal(6, agent.speed);
        Assert.True(enemy.booksNearlyDone);
    }

    [Fact]
    public void F7JumpsToLineSixteenAndTheFinaleFollowsAfterTimeStart()
    {
        Host.Frame();
        Press(KeyCode.F7);
        Assert.Equal("16", story.dialogueText.text);
        Host.DeltaTime = 0.6f;
        Host.Frame();
        Assert.Null(Host.Scene);
        Host.Frame();
        Assert.Equal("Finale", Host.Scene);
    }

    [Fact]
    public void EnemyPatrolsThenChasesAndRunsInRange()
    {
        PlayerAt(12);
        Assert.False(enemy.chasingPlayer);
        Assert.False(animator.GetBool("running"));
        Assert.Contains(agent.destination, new[] { enemy.waypoints[0].position, enemy.waypoints[1].position });
        PlayerAt(5);
        Assert.True(enemy.chasingPlayer);
        Assert.True(animator.GetBool("running"));
        Assert.Equal(player.transform.position, agent.destination);
    }

    [Fact]
    public void EnemyKeepsChasingToTheEscapeDistanceAndUsesBookDistancesAfterTheSpeedUp()
    {
        PlayerAt(5);
        PlayerAt(14);
        Assert.True(enemy.chasingPlayer);
        PlayerAt(16);
        Assert.False(enemy.chasingPlayer);
        enemy.IncreaseChaseSpeed();
        PlayerAt(19);
        Assert.True(enemy.chasingPlayer);
        PlayerAt(24);
        Assert.True(enemy.chasingPlayer);
        PlayerAt(26);
        Assert.False(enemy.chasingPlayer);
    }

    [Fact]
    public void OnlyAWallOnTheSightMaskBlocksSight()
    {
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
        player.transform.position = new Vector3(0, 0, -100);
        Enemy[] enemies = new Enemy[40];
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i] = Enemy(new Vector3(0, 0, 30));
        }
        Host.Frame();
        Assert.Contains(enemies, e => e.GetComponent<NavMeshAgent>().destination.x == 10);
    }
}
