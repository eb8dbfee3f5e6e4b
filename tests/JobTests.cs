/*
 * Checks each behavior of the example scene by feeding Program.Run the commands a user would type,
 * then reading objects, components and the captured console log. xUnit builds a fresh JobTests for
 * each test. Its constructor captures console output and resets the static state that frames leave
 * alone: time scale, held axes and cursor lock. It then calls Program.Load, whose frame destroys
 * the previous test's objects and builds the scene anew. Tests run one at a time because they
 * share these statics and the console.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of JOBS.md, then the rules they rest on: each on a new example scene, through
/// its typed commands.
/// </summary>
public class JobTests
{
    private readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        Console.SetOut(log);
        Time.timeScale = 1;
        Input.axes.Clear();
        Cursor.lockState = CursorLockMode.None;
        Program.Load();
    }

    static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);
    static GameObject Find(string name) => GameObject.Find(name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string Text(string name) => Get<TextMeshProUGUI>(name).text;
    static Vector3 Position(string name) => Find(name).transform.position;
    static void Touch(string a, string b) => Host.Trigger(Get<Collider>(a), Get<Collider>(b), true);
    /// <summary>
    /// Compares rotations by the absolute dot product, since q and -q are the same turn; a result
    /// of 1 within 0.0001 means equal.
    /// </summary>
    static void Same(Quaternion a, Quaternion b) => Assert.InRange(Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), 0.9999, 1.0001);
    /// <summary>
    /// Counts occurrences in the captured log: a log holding the line twice splits into three
    /// pieces, giving 2.
    /// </summary>
    int Count(string line) => log.ToString().Split(line).Length - 1;

    [Fact]
    public void WalkGoesAtSpeedWhereThePlayerFaces()
    {
        // The move command plays one frame and wait 1 plays 50, so 51 frames of 0.02 s at speed 5
        // carry the player 5.1, inside the expected 5 to 5.2 along x.
        Run("mouse 45 0", "wait 0.2", "move 0 1", "wait 1");
        Assert.InRange(Position("Player").x, 5, 5.2);
        Assert.Equal(0, Position("Player").z, 0.01);
    }

    [Fact]
    public void LookIsSmoothedAndPitchClamped()
    {
        Run("mouse 10 -100");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Same(Quaternion.AngleAxis(40 / 3f, Vector3.up), Find("Player").transform.rotation);
        Run("wait 0.2");
        Same(Quaternion.AngleAxis(20, Vector3.up), Find("Player").transform.rotation);
        Same(Quaternion.AngleAxis(90, Vector3.right), Find("Camera").transform.localRotation);
    }

    [Fact]
    public void JumpLiftsWhileWalking()
    {
        bool jumped = false;
        Get<Jump>("Player").Jumped += () => jumped = true;
        Run("move 0 1", "Jump", "wait 0.1");
        Assert.True(jumped);
        Assert.InRange(Position("Player").y, 0.3, 0.9);
    }

    [Fact]
    public void JumpRefusesInMidAirUnlessThereIsNoGroundCheck()
    {
        // After the jump and five frames the body is still rising; a second Jump in mid-air plus
        // one frame must leave it slower, so gravity, not a new jump, acted.
        Run("Jump", "wait 0.1");
        float rising = Get<Rigidbody>("Player").velocity.y;
        Run("Jump", "wait 0.02");
        Assert.True(Get<Rigidbody>("Player").velocity.y < rising);
        // The box is high at y 10 with no collider and no GroundCheck, so a rise above 3 after two
        // frames can come only from Jump acting without the check.
        GameObject box = new GameObject("Box");
        box.transform.position = new Vector3(0, 10, 50);
        box.AddComponent<Rigidbody>();
        box.AddComponent<Jump>();
        Run("Jump", "wait 0.02");
        Assert.True(box.GetComponent<Rigidbody>().velocity.y > 3);
    }

    [Fact]
    public void GroundedFiresOnLandingOnly()
    {
        int landings = 0;
        GroundCheck groundCheck = Get<GroundCheck>("Player");
        groundCheck.Grounded += () => landings++;
        Run("Jump", "wait 0.1");
        Assert.False(groundCheck.isGrounded);
        Run("wait 1");
        Assert.True(groundCheck.isGrounded);
        Assert.Equal(1, landings);
    }

    [Fact]
    public void ZoomStepsAndClamps()
    {
        Camera camera = Get<Camera>("Camera");
        Run("scroll 10", "send Camera Awake", "scroll 0");
        Assert.Equal(37.5, camera.fieldOfView, 0.01);
        Run("scroll 30");
        Assert.Equal(15, camera.fieldOfView, 0.01);
        Run("scroll -10");
        Assert.Equal(37.5, camera.fieldOfView, 0.01);
        Run("scroll -100", "scroll 10");
        Assert.Equal(37.5, camera.fieldOfView, 0.01);
    }

    [Fact]
    public void DoorPlaysOnlyWhileThePlayerIsInside()
    {
        Animator door = Get<Animator>("Door");
        Assert.Equal(0, door.speed);
        // A meeting of Flower and Door, with no Player involved, must leave the door still.
        Touch("Flower", "Door");
        Assert.Equal(0, door.speed);
        Run("enter Door");
        Assert.Equal(1, door.speed);
        Run("exit Door");
        Assert.Equal(0, door.speed);
    }

    [Fact]
    public void SignPromptShowsWhileThePlayerIsInside()
    {
        GameObject prompt = Find("SignPrompt");
        Assert.False(prompt.activeSelf);
        Run("enter Sign");
        Assert.True(prompt.activeSelf);
        Run("exit Sign");
        Assert.False(prompt.activeSelf);
        // With the prompt removed, entering must not throw, since Program.Run lets any exception
        // reach the test.
        Get<FKeyShow>("Sign").collectPromptUI = null;
        Run("enter Sign");
    }

    [Fact]
    public void KeyIsPickedWithF()
    {
        GameObject prompt = Find("KeyPrompt");
        Run("enter Key");
        Assert.True(prompt.activeSelf);
        Run("F");
        Assert.Null(Find("Key"));
        Assert.False(prompt.activeSelf);
        Assert.Equal(1, Count("Item collected!"));
    }

    [Fact]
    public void ItemIsStraightenedAndPickedInRange()
    {
        // Build turns Item 45 degrees about y, so identity here means the load frame's scripts
        // straightened it.
        Same(Quaternion.identity, Find("Item").transform.rotation);
        Run("F");
        Assert.NotNull(Find("Item"));
        Run("enter Item", "F");
        Assert.Null(Find("Item"));
    }

    [Fact]
    public void ItemPickerHidesTheLastPickableEntered()
    {
        // Rose is made after the scene, with the Pickable tag and a collider, to be the last
        // pickable entered.
        GameObject rose = new GameObject("Rose") { tag = "Pickable" };
        rose.AddComponent<BoxCollider>();
        Run("enter Flower", "enter Rose", "exit Flower", "F");
        Assert.False(rose.activeSelf);
        Assert.True(Find("Flower").activeSelf);
    }

    [Fact]
    public void InsectPickupTakesTheClosest()
    {
        // The player stands at the origin, with Butterfly, Ladybug and Spider at x 1, 2 and 3, so
        // Butterfly is closest whatever the order of entry.
        Run("enter Spider", "enter Butterfly", "enter Ladybug", "F");
        Assert.Null(Find("Butterfly"));
        Assert.NotNull(Find("Spider"));
        Assert.Equal(1, Count("Picked up Butterfly"));
    }

    [Fact]
    public void InsectPickupSkipsDestroyedAndLogsWhenNoneIsInRange()
    {
        Run("F");
        Assert.Equal(1, Count("No collectibles in range to pick up."));
        Run("enter Ladybug", "enter Spider");
        // Ladybug is destroyed without an exit, so after Spider is taken the second F meets only a
        // destroyed object.
        UnityEngine.Object.Destroy(Find("Ladybug"));
        Run("F");
        Assert.Null(Find("Spider"));
        Run("F");
        Assert.Equal(1, Count("No valid collectibles found."));
    }

    [Fact]
    public void TimerAndCounterShowCountsAndTime()
    {
        // Butterfly is Object1 and Spider Object3, so slots 1 and 3 count one each. The load
        // frame, four commands and wait 2's 100 frames make 105 frames, or 2.1 s, which floors to
        // 2.
        Run("enter Butterfly", "enter Spider", "F", "F", "wait 2");
        Assert.Equal("Butterfly: 1  Ladybug: 0  Spider: 1", Text("CollectedText"));
        Assert.Equal("Time: 2", Text("ElapsedText"));
    }

    [Fact]
    public void RoundCountsItemsPausesAndResets()
    {
        // T plays one frame and wait 1 plays fifty, 1.02 s of round time in all.
        Run("T", "wait 1");
        Assert.True(Find("Panel").activeSelf);
        Assert.Equal("Time: 59", Text("TimerText"));
        Run("F", "F", "F");
        Assert.NotEmpty(Text("MessageText"));
        // A time scale of 0 makes deltaTime 0, freezing everything timed by it.
        Assert.Equal(0, Time.timeScale);
        Run("T");
        Assert.NotEmpty(Text("MessageText"));
        Run("R");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("Panel").activeSelf);
    }

    [Fact]
    public void RoundTimesOutThenTStartsAnotherAndROnlyActsAfterTheMessage()
    {
        // wait 61 plays 3050 frames, past the end of the countdown.
        Run("T", "wait 61");
        Assert.Equal("Time: 0", Text("TimerText"));
        Assert.True(Find("GameOver").activeSelf);
        Run("T");
        Assert.False(Find("GameOver").activeSelf);
        Run("R");
        Assert.True(Find("Panel").activeSelf);
    }

    [Fact]
    public void PickCounterTogglesAndStopsAtTotal()
    {
        Run("T");
        Assert.True(Find("Counter").activeSelf);
        Assert.Equal("0/6", Text("Counter"));
        // Seven presses against a total of six: the counter must stop at 6/6.
        Run(Enumerable.Repeat("F", 7).ToArray());
        Assert.Equal("6/6", Text("Counter"));
        Run("T");
        Assert.False(Find("Counter").activeSelf);
    }

    [Fact]
    public void GameManagerAnnouncesOnTheThirdItemOnly()
    {
        // send plays no frame and reaches GameManager directly; the fourth call must not announce
        // again.
        Run("send GameManager ItemCollector", "send GameManager ItemCollector");
        Assert.Equal(0, Count("All items collected!"));
        Run("send GameManager ItemCollector", "send GameManager ItemCollector");
        Assert.Equal(1, Count("All items collected!"));
    }

    [Fact]
    public void FPlaysTheSound()
    {
        Run("F");
        Assert.True(Get<AudioSource>("Player").isPlaying);
    }

    [Fact]
    public void SoundZoneLoopsUntilTheFirstExit()
    {
        AudioSource sound = Get<AudioSource>("Stream");
        // A meeting with no Player involved must not start the stream's sound.
        Touch("Flower", "Stream");
        Run("enter Stream");
        Assert.True(sound.isPlaying && sound.loop);
        Run("exit Stream");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void StepSoundPlaysForThePlayerOnly()
    {
        AudioSource sound = Get<AudioSource>("Step");
        Touch("Flower", "Step");
        Assert.False(sound.isPlaying);
        Run("enter Step");
        Assert.True(sound.isPlaying);
        Run("exit Step");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void RBuildsTheSceneAnew()
    {
        // A scene loaded during a frame is built at the start of the next one, so the extra frame
        // of wait 0.02 is what brings back the Key taken by F.
        Run("enter Key", "F", "R", "wait 0.02");
        Assert.NotNull(Find("Key"));
    }

    [Fact]
    public void StatueFacesYaw250()
    {
        Same(Quaternion.AngleAxis(250, Vector3.up), Find("Statue").transform.rotation);
    }
}
