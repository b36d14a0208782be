/*
 * Renders at half the display's resolution and keeps that size through rotations. Awake records
 * the starting orientation and half the display's width and height, then applies them. Update runs
 * every frame and reapplies the target whenever Screen.width or Screen.height differ from it. It
 * swaps width and height when the current orientation no longer matches the starting one.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
    /// <summary>
    /// Any orientation that is not landscape counts as Portrait; see GetCurrentOrientation.
    /// </summary>
    private enum CurrentOrientation { Landscape, Portrait };

    private int _BaseWidth;
    private int _BaseHeight;

    private CurrentOrientation _BaseOrientation;
    private CurrentOrientation _CurrentOrientation;

    void Awake()
    {
        _BaseOrientation = GetCurrentOrientation();
        _CurrentOrientation = _BaseOrientation;
        // Integer division: a 1080×1920 display gives 540×960, and an odd 1081 gives 540.
        _BaseWidth = Screen.currentResolution.width / 2;
        _BaseHeight = Screen.currentResolution.height / 2;
        Screen.SetResolution(_BaseWidth, _BaseHeight, Screen.fullScreen, Screen.currentResolution.refreshRate);
    }

    void Update()
    {
        // The actual rendering size is compared with the target so that SetResolution runs only
        // when the size has drifted.
        var currentWidth = Screen.width;
        var currentHeight = Screen.height;

        CurrentOrientation curOrientation = GetCurrentOrientation();

        if (curOrientation == CurrentOrientation.Landscape)
        {
            if (_BaseOrientation == CurrentOrientation.Landscape)
            {
                if (currentWidth != _BaseWidth || currentHeight != _BaseHeight)
                {
                    Screen.SetResolution(_BaseWidth, _BaseHeight, Screen.fullScreen, Screen.currentResolution.refreshRate);
                }
            }
            else if (_BaseOrientation == CurrentOrientation.Portrait)
            {
                // Rotated away from a portrait start, so the target is swapped: a 540×960 base
                // becomes 960×540.
                if (currentWidth != _BaseHeight || currentHeight != _BaseWidth)
                {
                    Screen.SetResolution(_BaseHeight, _BaseWidth, Screen.fullScreen, Screen.currentResolution.refreshRate);
                }
            }
        }
        else if (curOrientation == CurrentOrientation.Portrait)
        {
            if (_BaseOrientation == CurrentOrientation.Landscape)
            {
                // Rotated away from a landscape start, so the target is swapped: a 960×540 base
                // becomes 540×960.
                if (currentWidth != _BaseHeight || currentHeight != _BaseWidth)
                {
                    Screen.SetResolution(_BaseHeight, _BaseWidth, Screen.fullScreen, Screen.currentResolution.refreshRate);
                }
            }
            else if (_BaseOrientation == CurrentOrientation.Portrait)
            {
                if (currentWidth != _BaseWidth || currentHeight != _BaseHeight)
                {
                    Screen.SetResolution(_BaseWidth, _BaseHeight, Screen.fullScreen, Screen.currentResolution.refreshRate);
                }
            }
        }
    }

    CurrentOrientation GetCurrentOrientation()
    {
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            return CurrentOrientation.Landscape;
        }
        else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
        {
            return CurrentOrientation.Portrait;
        }
        // Any other ScreenOrientation value, such as AutoRotation, is treated as Portrait.
        return CurrentOrientation.Portrait;
    }
}
