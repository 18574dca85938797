/*
 * Runs the loading overlay shown while connecting and loading terrain. After Show displays it,
 * LoadChunks starts two stages that Update runs in order. First it waits until the block at the
 * player's feet is loaded and rendered, moving the player up while they are inside a solid block.
 * Then it counts frames until the slider's maxValue and calls Hide, which re-enables the player
 * controls and locks the cursor.
 */
using System;
using BlitzBit;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{

    public static LoadingScreen instance;
    public GameObject loadingScreen;
    public Text loadingMessage;
    public Slider loadingBar;

    [Space]
    public FirstPersonPlayerController playerControls;


    bool detectChunks = false;
    bool simulateChunks = false;

    int simulationFrames = 0;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (detectChunks == true)
        {
            SetLoadingScreenText("Downloading Terrain...");
            // Each of these checks returns early, so this stage retries every frame until the
            // player's cell is both loaded and rendered.
            if (Qublock.Core.World.PositionIsLoaded(GetX(), GetY(), GetZ()) == false) return;
            if (Qublock.Core.World.PositionIsRendered(GetX(), GetY(), GetZ()) == false) return;
            // Has Chunks and finished rendering
            if (Qublock.Data.Blocks.Argosy.Get(Qublock.Core.World.data[GetX(), GetY(), GetZ()]).Solid == true)
            {
                // Inside a solid block, the player moves up 1 and randomly by -1, 0 or 1 on x and
                // z; the integer Range excludes its upper bound. The check runs again next frame.
                PlayerRef.transform.position += new Vector3(
                    UnityEngine.Random.Range(-1, 2),
                    1,
                    UnityEngine.Random.Range(-1, 2)
                );
                return;
            }

            // Clearing this lets the else-if below start simulating on the next frame.
            detectChunks = false;
        }
        else if (simulateChunks == true)
        {
            SetLoadingScreenText("Simulating Chunks...");
            // One step per frame: with maxValue 100 the screen hides 100 frames after the terrain
            // check passes.
            simulationFrames++;
            loadingBar.value = simulationFrames;
            if (simulationFrames >= loadingBar.maxValue)
            {
                simulateChunks = false;
                Hide();
            }
        }
    }

    int GetX()
    {
        // World positions are rounded to block cells and then shifted by the floating origin to
        // index World.data.
        return Mathf.RoundToInt(PlayerRef.transform.position.x) - Qublock.FloatingOrigin.Origin.worldX;
    }
    int GetY()
    {
        // Subtracting 0.5 before rounding targets the cell below the player's centre. A y of 10.4
        // gives round(9.9) = 10, and a y of 10.6 gives round(10.1) = 10.
        return Mathf.RoundToInt(PlayerRef.transform.position.y - 0.5f) - Qublock.FloatingOrigin.Origin.worldY;
    }
    int GetZ()
    {
        return Mathf.RoundToInt(PlayerRef.transform.position.z) - Qublock.FloatingOrigin.Origin.worldZ;
    }

    public void SetLoadingScreenText(string newMessage)
    {
        // Update calls this every frame, so the text is assigned only when it changes.
        if (loadingMessage.text != newMessage) loadingMessage.text = newMessage;
    }

    public void Show(string message)
    {
        loadingScreen.SetActive(true);
        loadingMessage.text = message;
        playerControls.enabled = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void Hide()
    {
        loadingScreen.SetActive(false);
        playerControls.enabled = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void LoadChunks()
    {
        detectChunks = true;
        // Both stages are set here, but Update's else-if lets simulation run only after chunk
        // detection has finished.
        simulateChunks = true;
        simulationFrames = 0;
    }
}
