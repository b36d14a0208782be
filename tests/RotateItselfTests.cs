using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RotateItselfTests
{
    [Fact]
    public void TurnsSpeedDegreesASecondAboutLocalY()
    {
        Engine.UnloadScene();
        Application.targetFrameRate = 30;
        var floral = new GameObject("Floral");
        floral.AddComponent<RotateItself>().speed = 90f;
        float start = Time.time;
        for (int i = 0; i < 3; i++)
            Engine.RunFrame();

        Assert.Equal(90f * (Time.time - start), floral.transform.localEulerAngles.y, 2);
    }
}
