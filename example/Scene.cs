/*
 * Builds the example scene in code: a wide ground, the player with its scripts and child camera,
 * UI text objects, and the objects the commands name. Each AddComponent here runs the script's
 * Reset and Awake at once. References assigned after it, such as timerAndCounterScript or the
 * round's texts, are therefore in place only when the next frame sends Start.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example scene of JOBS.md, built in code: each object, script and field that the scene sets.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // The ground box is 100 by 1 by 100 around y -0.5, so its top is at y 0, where a falling
        // player stops.
        Place("Ground", new Vector3(0, -0.5f, 0)).GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);

        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        TimerAndCounter timerAndCounter = manager.AddComponent<TimerAndCounter>();
        // These texts, like Counter, get a null parent and so sit at the root rather than under
        // Panel.
        timerAndCounter.counterText = Text("CollectedText", null);
        timerAndCounter.timerText = Text("ElapsedText", null);

        GameObject panel = new GameObject("Panel");
        GameObject player = Place("Player", new Vector3(0, 0, 0), "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<GroundCheck>();
        player.AddComponent<FirstPersonMovement>();
        player.AddComponent<Jump>();
        player.AddComponent<ItemPicker>();
        player.AddComponent<ObjectPickup>().timerAndCounterScript = timerAndCounter;
        player.AddComponent<PickableCounter>().counterTMP = Text("Counter", null);
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayOnF>();
        ItemCollectionTimer round = player.AddComponent<ItemCollectionTimer>();
        round.uiPanel = panel;
        round.timerText = Text("TimerText", panel);
        round.messageText = Text("MessageText", panel);
        round.gameOverImage = Child("GameOver", panel).AddComponent<Image>();
        player.AddComponent<ResetScene>();

        // As a child 1.6 above the player's position, the camera moves and turns with the player.
        GameObject camera = Child("Camera", player);
        camera.transform.localPosition = new Vector3(0, 1.6f, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<FirstPersonLook>();
        camera.AddComponent<Zoom>();

        GameObject door = Place("Door", new Vector3(0, 1, 8));
        door.AddComponent<Animator>();
        door.AddComponent<AnimateOnTrigger>();
        Place("Sign", new Vector3(-3, 1, 4)).AddComponent<FKeyShow>().collectPromptUI = new GameObject("SignPrompt");
        Place("Key", new Vector3(3, 0.5f, 4)).AddComponent<PickUpKey>().collectPromptUI = new GameObject("KeyPrompt");
        GameObject item = Place("Item", new Vector3(-3, 0.5f, -3));
        item.transform.rotation = Quaternion.Euler(new Vector3(0, 45, 0));
        item.AddComponent<ItemPickup>();

        Place("Flower", new Vector3(0, 0.5f, -2), "Pickable");
        // Tags Object1 to Object3 tell the insects apart; at x 1, 2 and 3 they lie those distances
        // from the player at the origin.
        Place("Butterfly", new Vector3(1, 0, 0), "Object1");
        Place("Ladybug", new Vector3(2, 0, 0), "Object2");
        Place("Spider", new Vector3(3, 0, 0), "Object3");

        GameObject stream = Place("Stream", new Vector3(6, 0, -6));
        stream.AddComponent<AudioSource>();
        stream.AddComponent<PlaySoundOnCollider>();
        GameObject step = Place("Step", new Vector3(-6, 0, -6));
        step.AddComponent<PlaySoundOnStep>().audioSource = step.AddComponent<AudioSource>();
        // The statue is made directly rather than through Place, so it has no collider.
        new GameObject("Statue").AddComponent<Rotation>();
    }

    // An object with a BoxCollider, placed in the world.
    static GameObject Place(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject placed = new GameObject(name) { tag = tag };
        placed.transform.position = position;
        placed.AddComponent<BoxCollider>();
        return placed;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // A null parent leaves the child at the root; its local position stays zero, so it starts
        // at the parent's position.
        child.transform.parent = parent?.transform;
        return child;
    }

    static TextMeshProUGUI Text(string name, GameObject parent) => Child(name, parent).AddComponent<TextMeshProUGUI>();
}
