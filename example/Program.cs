// The start: does the engine's part. It builds the scene that holds the scripts, runs the player
// loop and plays what the host sends: the device's pause and resume, the AR hub, a tap, tracks,
// an alert and an in-app's analytics.
using System;
using GARMETRA.device;
using InApp;
using MagicTV.globals;
using MagicTV.globals.events;
using MagicTV.gui;
using MagicTV.processes;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Both buttons exist before Main runs and are handed to the CenterExitButton; a new GameObject
    /// starts active.
    /// </summary>
    static GameObject buttonCenter = new GameObject("ButtonCenter");
    static GameObject buttonOriginExit = new GameObject("ButtonOriginExit");
    /// <summary>
    /// Holds the last state line that Frame printed; it starts empty, so the first Frame always
    /// prints.
    /// </summary>
    static string buttons = "";

    public static void Main()
    {
        GameObject app = new GameObject("App");
        AppRootEvents root = app.AddComponent<AppRootEvents>();
        AREvents ar = app.AddComponent<AREvents>();
        DeviceEvents device = app.AddComponent<DeviceEvents>();
        ScreenEvents screen = app.AddComponent<ScreenEvents>();
        app.AddComponent<PresentationController>();
        WindowControlListScript windows = app.AddComponent<WindowControlListScript>();
        app.AddComponent<MagicTVProcess>();
        windows.WindowInAppGUI = new GameObject("WindowInAppGUI").AddComponent<WindowInAppGUI>();
        windows.WindowInstructions = new GameObject("WindowInstructions").AddComponent<WindowInstructions>();
        CenterExitButton exitButton = new GameObject("CenterExitButton").AddComponent<CenterExitButton>();
        exitButton.buttonCenter = buttonCenter;
        exitButton.buttonOriginExit = buttonOriginExit;
        buttonCenter.SetActive(false);

        // These handlers sit on DeviceEvents and are reached from DeviceAppStateMachineEvents only
        // after MagicTVProcess has started in the frame below.
        device.AddPauseEventHandler(() => Console.WriteLine("device paused"));
        device.AddResumeEventHandler(() => Console.WriteLine("device resumed"));
        root.GetAR().AddChangeARToggleHandler(on => Console.WriteLine("AR toggled " + (on ? "on" : "off")));
        ar.onTrackIn += name => Console.WriteLine("track in: " + name);
        ar.onTrackOut += name => Console.WriteLine("track out: " + name);
        // The first frame runs every Start, so PresentationController and MagicTVProcess subscribe
        // before any event is raised.
        Frame();

        DeviceAppStateMachineEvents.RaisePause();
        DeviceAppStateMachineEvents.RaiseResume();
        ar.RaiseARToggle(true);

        // A tap is ignored while centerExit is false and while AR is off, so both are set before
        // the tap.
        InAppActorAbstract.centerExit = true;
        Console.WriteLine("tap");
        // The press reaches Input.down only during the next frame, so the loop's first frame is
        // the one that sees the tap.
        Engine.PressMouseButton(0);
        // A do-while runs at least that one frame, then keeps stepping half-second frames until
        // the centre button hides itself, about two seconds after the tap.
        do
        {
            Frame();
        } while (buttonCenter.activeSelf);

        ar.RaiseTrackIn("poster");
        ar.RaiseTrackOut("poster");

        // The arguments are message, title and button label, in that order.
        screen.SendAlert("New content is ready", "Update", "OK", () => Console.WriteLine("alert closed"));
        MobileNativeMessage.Shown[MobileNativeMessage.Shown.Count - 1].PressButton();

        InAppAnalytics analytics = InAppAnalytics.GetAnalytics("quiz", "UA-0000-1");
        // init sets onClickCamera, which is invoked below; invoking it while it is still null
        // would throw.
        analytics.init();
        analytics.Open();
        windows.WindowInAppGUI.onClickCamera();
        analytics.Close();
        analytics.stop();
    }

    /// <summary>
    /// One frame of half a second; prints the exit buttons' state when it changes.
    /// </summary>
    static void Frame()
    {
        Engine.Frame(0.5f);
        string state = "centre button " + (buttonCenter.activeSelf ? "shown" : "hidden") + ", origin exit " + (buttonOriginExit.activeSelf ? "shown" : "hidden");
        if (state != buttons) Console.WriteLine(state);
        buttons = state;
    }
}
