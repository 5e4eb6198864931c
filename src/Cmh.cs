/*
 * Creates the folder, resolved against the working directory, at startup. While snap is true, it
 * saves a screenshot about once per second, named by frame count padded to four digits: frame 57
 * gives "0057 shot.png".
 */
using UnityEngine;
using System.IO;

public class Cmh : MonoBehaviour {
    public string folder = "ScreenshotFolder";
    public int frameRate = 1;
    public bool snap;
    float timecheck = 0;

    // Use this for initialization
    void Start()
    {
        Directory.CreateDirectory(folder);

    }

    // Update is called once per frame
    void Update()
    {
        if (snap)
        {
            timecheck += Time.deltaTime;
            if (timecheck >= 1)
            {
                // Resetting to zero drops any overshoot past one second, so shots drift slightly
                // later than exact one second steps.
                timecheck = 0;
                string name = string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount);
                Application.CaptureScreenshot(name);
            }
        }
    }
}
