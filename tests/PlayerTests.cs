using UnityEngine;
using Xunit;

// The first-person player: look, walk, jump, ground check, zoom, and what its triggers touch.
public class PlayerTests : HostTest
{
    static readonly Vector3 Forward = new Vector3(0, 0, 1);

    [Fact]
    public void MouseTurnsTheCharacterAndPitchesTheCameraClamped()
    {
        FirstPersonMovement player = Add<FirstPersonMovement>("Player");
        player.gameObject.AddComponent<Rigidbody>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = player.transform;
        camera.AddComponent<FirstPersonLook>();
        Host.Axes["Mouse X"] = 45;
        Host.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // 45 × sensitivity 2, two thirds of it after smoothing 1.5: 60 degrees to the right.
        Assert.Equal(0.866f, (player.transform.rotation * Forward).x, 3);
        Host.Axes["Mouse Y"] = 200;
        Host.Frame();
        Vector3 view = camera.transform.rotation * Forward;
        Assert.Equal(1, view.y, 3);
    }

    [Fact]
    public void WalkMovesWhereTheCharacterFacesAndKeepsTheVerticalVelocity()
    {
        FirstPersonMovement player = Add<FirstPersonMovement>("Player");
        Rigidbody body = player.gameObject.AddComponent<Rigidbody>();
        player.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        body.velocity = new Vector3(0, -3, 0);
        Host.Axes["Vertical"] = 1;
        Host.Frame();
        Assert.Equal(5, body.velocity.x, 3);
        Assert.Equal(-3, body.velocity.y, 3);
        Assert.Equal(0, body.velocity.z, 3);
    }

    [Fact]
    public void JumpOnlyWhenGroundedOrWithoutGroundCheck()
    {
        Box("Ground", new Vector3(0, -0.5f, 0), false).size = new Vector3(10, 1, 10);
        Rigidbody body = Add<Rigidbody>("Player");
        GroundCheck check = Add<GroundCheck>("Ground Check");
        check.transform.parent = body.transform;
        Jump jump = body.gameObject.AddComponent<Jump>();
        int jumps = 0;
        jump.Jumped += () => jumps++;
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(4, body.velocity.y, 3);
        body.transform.position = new Vector3(0, 2, 0);
        Host.Frame();
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(1, jumps);
        Object.Destroy(check);
        Host.Buttons.Add("Jump");
        Host.Frame();
        Assert.Equal(2, jumps);
    }

    [Fact]
    public void GroundedWithinTheThresholdAndRaisedOnLandingOnly()
    {
        Box("Ground", new Vector3(0, -0.5f, 0), false).size = new Vector3(10, 1, 10);
        GroundCheck check = Add<GroundCheck>();
        int landings = 0;
        check.Grounded += () => landings++;
        check.transform.position = new Vector3(0, 0.25f, 0);
        Host.Frame();
        Assert.False(check.isGrounded);
        check.transform.position = new Vector3(0, 0.1f, 0);
        Host.Frame();
        Host.Frame();
        Assert.True(check.isGrounded);
        Assert.Equal(1, landings);
    }

    [Fact]
    public void ScrollZoomsFromTheCameraFovToMax()
    {
        Camera camera = Add<Camera>();
        camera.fieldOfView = 70;
        Zoom zoom = camera.gameObject.AddComponent<Zoom>();
        Host.Scroll = new Vector2(0, 10);
        Host.Frame();
        Assert.Equal(42.5f, camera.fieldOfView, 3);
        Host.Scroll = new Vector2(0, 100);
        Host.Frame();
        Assert.Equal(1, zoom.currentZoom);
        Assert.Equal(15, camera.fieldOfView, 3);
    }

    [Fact]
    public void VolumeFallsWithDistanceToThePlayer()
    {
        new GameObject("Player").tag = "Player";
        AudioSource audio = Add<AudioSource>("Enemy");
        VolumeController volume = audio.gameObject.AddComponent<VolumeController>();
        Host.Set(volume, "noVolumeDistance", 10f);
        audio.transform.position = new Vector3(0, 0, 4);
        Host.Frame();
        Assert.Equal(0.6f, audio.volume, 3);
        audio.transform.position = new Vector3(0, 0, 12);
        Host.Frame();
        Assert.Equal(0, audio.volume);
    }

    [Fact]
    public void JumpScareTriggerLoadsJump()
    {
        Box("Player", Vector3.zero).gameObject.AddComponent<jump_scare>();
        BoxCollider scare = Box("JumpScare", new Vector3(5, 0, 0), false);
        Host.Frame();
        Assert.Null(Host.Scene);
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
        Press(KeyCode.M);
        Assert.False(crate);
        Assert.Null(GameObject.Find("deletable"));
        Assert.True(wall);
    }
}
