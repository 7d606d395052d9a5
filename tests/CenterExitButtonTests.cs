/*
 * Drives CenterExitButton through the stub player loop and checks when a tap shows the centre
 * button. The constructor builds the scene and runs one frame so the Start methods subscribe to
 * the AR hub. It then sets the state a tap needs: tracking off, AR on and the centre exit allowed.
 */
using InApp;
using MagicTV.globals;
using MagicTV.gui;
using MagicTV.processes;
using UnityEngine;
using Xunit;

public class CenterExitButtonTests
{
    private AREvents ar;
    private GameObject buttonCenter = new GameObject("buttonCenter");
    private GameObject buttonOriginExit = new GameObject("buttonOriginExit");

    public CenterExitButtonTests()
    {
        GameObject scene = new GameObject("Scene");
        ar = scene.AddComponent<AREvents>();
        scene.AddComponent<PresentationController>();
        CenterExitButton button = new GameObject("CenterExitButton").AddComponent<CenterExitButton>();
        button.buttonCenter = buttonCenter;
        button.buttonOriginExit = buttonOriginExit;
        buttonCenter.SetActive(false);
        // This frame must come before the raises below; otherwise no Start has subscribed yet, and
        // the raises reach nothing.
        Engine.Frame(0.1f);
        ar.RaiseTrackOut("none");
        ar.RaiseARToggle(true);
        InAppActorAbstract.centerExit = true;
    }

    private void Tap()
    {
        // The press is seen only during the frame that follows, because Engine.Frame clears
        // Input.down at its end.
        Engine.PressMouseButton(0);
        Engine.Frame(0.1f);
    }

    [Fact]
    public void TapShowsTheCentreButtonForTwoSeconds()
    {
        Tap();
        Assert.True(buttonCenter.activeSelf);
        Assert.False(buttonOriginExit.activeSelf);

        // After 1.8 s the button is still shown; 0.3 s later, 2.1 s after the tap frame, it has
        // hidden again.
        Engine.Frame(1.8f);
        Assert.True(buttonCenter.activeSelf);
        Engine.Frame(0.3f);
        Assert.False(buttonCenter.activeSelf);
        Assert.False(buttonOriginExit.activeSelf);
    }

    [Fact]
    public void TrackInHidesTheCentreButtonAtOnce()
    {
        Tap();
        ar.RaiseTrackIn("poster");
        Engine.Frame(0.1f);
        Assert.False(buttonCenter.activeSelf);
        ar.RaiseTrackOut("poster");
    }

    [Fact]
    public void TapIsIgnoredUnlessTheCentreExitMayBeUsed()
    {
        // The test expects a tap to be ignored while an active object with this name exists;
        // GameObject.Find matches only active objects.
        GameObject popUp = new GameObject("WindowInAppPopUp");
        Tap();
        popUp.SetActive(false);

        ar.RaiseARToggle(false);
        Tap();
        ar.RaiseARToggle(true);

        InAppActorAbstract.centerExit = false;
        Tap();

        Engine.Frame(0.1f);
        Assert.False(buttonCenter.activeSelf);
        // None of the three taps showed the centre button, so the origin exit button stays shown.
        Assert.True(buttonOriginExit.activeSelf);
    }

    [Fact]
    public void ARHubSetsTheTrackingState()
    {
        ar.RaiseTrackIn("poster");
        Assert.True(PresentationController.tracking);
        Assert.Equal("poster", PresentationController.Instance._lastTrackName);

        ar.RaiseTrackOut("poster");
        Assert.False(PresentationController.tracking);

        ar.RaiseARToggle(false);
        Assert.False(PresentationController.checkTracking);
        ar.RaiseARToggle(true);
        Assert.True(PresentationController.checkTracking);
    }
}
