/*
 * Saves one numbered PNG per frame into a Screenshots folder until maxFrames shots are taken, then
 * quits.
 */
using UnityEngine;
using System.IO;

public class ScreenRecorder : MonoBehaviour
{
    public int maxFrames;        // 录制帧数上限
    private int shotCount = 0;

    private void Awake()
    {
        // Requests one frame per second, so successive captures land about a second apart.
        Application.targetFrameRate = 1;
        // Creates the folder that Update's relative capture paths point into.
        if (!Directory.Exists("Screenshots"))
        {
            Directory.CreateDirectory("Screenshots");
        }
    }

    private void Update()
    {
        // Captures run from 0 to maxFrames - 1, so maxFrames 3 writes three files before quitting.
        if (shotCount < maxFrames)
        {
            // 立即截图
            Application.CaptureScreenshot(
                $"Screenshots/shot_{shotCount}.png"
            );
            shotCount++;
        }
        else
        {
            // Application.Quit is ignored in the editor, so this branch keeps running each frame
            // there.
            StopRecording();
        }
    }

    public void StopRecording()
    {
        Application.Quit();
    }
}
