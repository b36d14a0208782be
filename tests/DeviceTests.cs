/*
 * Drives the launched scene through Device and checks how the camera responds to gyro calibration
 * and to touches. Each test starts from Device.Launch, so preferences are empty and
 * GyroDisplacement is (0, -0.5) before the scene loads.
 */
using UnityEngine;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void CalibrationSavesTheTiltAndTheCameraTurnsByTiltLessOffset()
    {
        Device.Launch();
        Transform camera = Camera.main.transform;
        // Calibrating saves the current tilt under calibrate_gyro_x and calibrate_gyro_y, and the
        // camera's yaw then reads 0 at that same tilt.
        Device.Apply("tilt=0.2,-0.3,-0.9", "event:calibrate_gyro=");
        Assert.Equal((0.2f, -0.3f), (PlayerPrefs.GetFloat("calibrate_gyro_x", 0f), PlayerPrefs.GetFloat("calibrate_gyro_y", 0f)));
        Assert.Equal(0f, camera.localEulerAngles.y, 3);

        // From the calibrated (0.2, -0.3), the tilt moves by 0.3 in x and 0.1 in y, and the
        // expected turn is 9 degrees of yaw and 3 of pitch.
        Device.Apply("tilt=0.5,-0.4,-0.9");
        Assert.Equal(9f, camera.localEulerAngles.y, 2);
        Assert.Equal(3f, camera.localEulerAngles.x, 2);

        // Putting the offset back to its start value before the restart shows that the restart
        // reads the saved pair back. The calibrate_gyro=true option then recalibrates at the last
        // tilt, (0.5, -0.4).
        GyroscopeManager.GyroDisplacement = new Vector2(0f, -0.5f);
        Device.Apply("restart");
        Assert.Equal((0.2f, -0.3f), (GyroscopeManager.GyroDisplacement.x, GyroscopeManager.GyroDisplacement.y));
        Device.Apply("calibrate_gyro=true");
        Assert.Equal((0.5f, -0.4f), (GyroscopeManager.GyroDisplacement.x, GyroscopeManager.GyroDisplacement.y));
    }

    [Fact]
    public void ShortTapStartsTheCloseUpTowardTheWall()
    {
        Device.Launch();
        Transform camera = Camera.main.transform;
        Vector3 start = camera.position;
        Device.Apply("tap=270,480");
        Assert.True(camera.position.z > start.z);
        Assert.Equal((start.x, start.y), (camera.position.x, camera.position.y));

        // The raised speed lets the close-up reach its end. The positions are compared as text so
        // that tiny float differences do not fail the test.
        Device.Apply("CameraManager._Speed=1000");
        Assert.Equal(new Vector3(0f, 1.5f, -0.1f).ToString(), camera.position.ToString());
    }

    [Fact]
    public void HoldMovedFingerTwoFingersOrATapOnTheSkyDoNothing()
    {
        Device.Launch();
        Transform camera = Camera.main.transform;
        Vector3 start = camera.position;
        Device.Apply("hold=270,480");
        var finger = new Touch { position = new Vector2(270f, 480f) };
        // The first set is one finger that moves between Began and Ended. The second is two
        // fingers that only begin and end. One frame runs per phase.
        foreach (TouchPhase[] phases in new[] { new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }, new[] { TouchPhase.Began, TouchPhase.Ended } })
            foreach (TouchPhase phase in phases)
            {
                finger.phase = phase;
                Input.touches = phases.Length == 3 ? new[] { finger } : new[] { finger, finger };
                Engine.RunFrame();
            }
        Input.touches = new Touch[0];
        Program.RunFrames(Program.Frames);
        // The camera looks 30 degrees up, so the top of the screen shows the sky above the wall.
        Device.Apply("tilt=0,0.5,-0.87", "tap=270,950");
        Assert.Equal(start, camera.position);
    }
}
