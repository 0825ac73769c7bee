/*
 * Drives each player script through the test host. A test builds objects with Add or Box, sets
 * input in Host.Axes, Host.Buttons, Host.Keys or Host.Scroll, and advances with Host.Frame. It
 * then reads back rotations, velocities, grounding, field of view, volume or the scene name
 * recorded in Host.Scene. Input is set before the frame that should see it.
 */
using UnityEngine;
using Xunit;

// The first-person player: look, walk, jump, ground check, zoom, sound, and what its triggers touch.
public class PlayerTests : HostTest
{
    /// <summary>
    /// Unit forward vector; rotating it by a transform's rotation gives the facing direction whose
    /// x or y component the look test reads.
    /// </summary>
    static readonly Vector3 Forward = new Vector3(0, 0, 1);

    [Fact]
    public void MouseTurnsTheCharacterAndPitchesTheCameraClamped()
    {
        FirstPersonMovement player = Add<FirstPersonMovement>("Player");
        player.gameObject.AddComponent<Rigidbody>();
        GameObject camera = new GameObject("Camera");
        // Parenting the camera to the player lets the test read yaw from the player's rotation and
        // pitch from the camera's world rotation, which includes the parent's yaw.
        camera.transform.parent = player.transform;
        camera.AddComponent<FirstPersonLook>();
        Host.Axes["Mouse X"] = 45;
        Host.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // 45 × sensitivity 2, two thirds of it after smoothing 1.5: 60 degrees to the right.
        Assert.Equal(0.866f, (player.transform.rotation * Forward).x, 3);
        Host.Axes["Mouse Y"] = 200;
        Host.Frame();
        // A Mouse Y of 200 would pitch far past vertical, so a forward y of exactly 1 shows the
        // pitch is clamped at 90 degrees, straight up.
        Assert.Equal(1, (camera.transform.rotation * Forward).y, 3);
    }

    [Fact]
    public void WalkMovesWhereTheCharacterFacesAndKeepsTheVerticalVelocity()
    {
        Rigidbody body = Add<Rigidbody>("Player");
        body.gameObject.AddComponent<FirstPersonMovement>();
        // Turning the body 90 degrees about up maps local forward onto world +x, so full Vertical
        // input should appear as x velocity.
        body.transform.localRotation = Quaternion.AngleAxis(90, Vector3.up);
        body.velocity = new Vector3(0, -3, 0);
        Host.Axes["Vertical"] = 1;
        Host.Frame();
        // The formatted string checks all three components at two decimals: a walk speed of 5
        // along x, with the -3 vertical velocity kept.
        Assert.Equal("(5.00, -3.00, 0.00)", body.velocity.ToString());
    }

    static void Ground()
    {
        // A 10 by 10 floor, one unit thick and centred half a unit down, so its top face lies at y
        // = 0.
        Box("Ground", new Vector3(0, -0.5f, 0), false).size = new Vector3(10, 1, 10);
    }

    [Fact]
    public void JumpOnlyWhenGroundedOrWithoutGroundCheck()
    {
        Ground();
        Rigidbody body = Add<Rigidbody>("Player");
        GroundCheck check = Add<GroundCheck>();
        // The ground check rides under the body, so moving the body also moves the check.
        check.transform.parent = body.transform;
        int jumps = 0;
        body.gameObject.AddComponent<Jump>().Jumped += () => jumps++;
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(4, body.velocity.y, 3);
        // Lifting the body to y = 2 takes the check well off the floor, and the empty frame lets
        // it register that, so the next press must not jump and the count stays 1.
        body.transform.position = new Vector3(0, 2, 0);
        Host.Frame();
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(1, jumps);
        Object.Destroy(check);
        // With the ground check destroyed, the jump no longer needs grounding and fires even with
        // the body still in the air.
        Host.Frame();
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(2, jumps);
    }

    [Fact]
    public void GroundedWithinTheThresholdAndRaisedOnLandingOnly()
    {
        Ground();
        GroundCheck check = Add<GroundCheck>();
        int landings = 0;
        check.Grounded += () => landings++;
        check.transform.position = new Vector3(0, 0.25f, 0);
        Host.Frame();
        Assert.False(check.isGrounded);
        // At 0.25 above the floor top the check is not grounded, and at 0.1 it is, so the
        // threshold lies between those heights.
        check.transform.position = new Vector3(0, 0.1f, 0);
        Host.Frame();
        Host.Frame();
        Assert.True(check.isGrounded);
        // The second grounded frame raises nothing, because Grounded fires only on the change from
        // airborne to grounded, hence one landing.
        Assert.Equal(1, landings);
    }

    [Fact]
    public void ScrollZoomsFromTheCameraFovToMax()
    {
        Camera camera = Add<Camera>();
        camera.fieldOfView = 70;
        camera.gameObject.AddComponent<Zoom>();
        Host.Scroll = new Vector2(0, 10);
        Host.Frame();
        // Starting from the camera's own 70, a scroll of 10 gives 42.5, and a scroll of 100 stops
        // at 15 instead of going lower.
        Assert.Equal(42.5f, camera.fieldOfView, 3);
        Host.Scroll = new Vector2(0, 100);
        Host.Frame();
        Assert.Equal(15, camera.fieldOfView, 3);
    }

    [Fact]
    public void VolumeFallsWithDistanceToThePlayer()
    {
        new GameObject("Player").tag = "Player";
        AudioSource audio = Add<AudioSource>();
        // Host.Set writes the noVolumeDistance field by name, making 10 the distance at which the
        // volume reaches zero.
        Host.Set(audio.gameObject.AddComponent<VolumeController>(), "noVolumeDistance", 10f);
        audio.transform.position = new Vector3(0, 0, 4);
        Host.Frame();
        // At distance 4 of 10 the volume is 1 - 4/10 = 0.6, a linear falloff.
        Assert.Equal(0.6f, audio.volume, 3);
        audio.transform.position = new Vector3(0, 0, 12);
        Host.Frame();
        // At 12, beyond the 10-unit limit, the volume stays at 0 rather than going negative.
        Assert.Equal(0, audio.volume);
    }

    [Fact]
    public void JumpScareTriggerLoadsJump()
    {
        Box("Player", Vector3.zero).gameObject.AddComponent<jump_scare>();
        BoxCollider scare = Box("JumpScare", new Vector3(5, 0, 0), false);
        Host.Frame();
        Assert.Null(Host.Scene);
        // At x = 5 the scare box is out of reach and nothing loads; moved to 0.5 it overlaps the
        // player box, and the trigger loads the scene named Jump.
        scare.transform.position = new Vector3(0.5f, 0, 0);
        Host.Frame();
        Assert.Equal("Jump", Host.Scene);
    }

    [Fact]
    public void MDeletesOnlyADeletableInTheTrigger()
    {
        Box("Player", Vector3.zero).gameObject.AddComponent<Delete>();
        BoxCollider crate = Box("deletable", new Vector3(0.5f, 0, 0), false);
        BoxCollider wall = Box("Wall", new Vector3(-0.5f, 0, 0), false);
        Host.Frame();
        Assert.True(crate);
        Host.Keys.Add(KeyCode.M);
        Host.Frame(0);
        Host.Frame();
        // A destroyed Unity object converts to false, so crate false and wall true show that M
        // removed only the object named deletable, though both boxes overlap the player.
        Assert.False(crate);
        Assert.True(wall);
    }
}
