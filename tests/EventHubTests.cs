/*
 * Checks each event hub the same way. A test adds handlers that append to a log, raises the
 * events, then compares the log with the expected order. Hubs come from AddComponent or from
 * GetInstance. Handlers added to static hubs such as DeviceAppStateMachineEvents and
 * VideoDebugEvents stay in place for the tests that run later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARMETRA.device;
using MagicTV.globals;
using MagicTV.globals.events;
using MagicTV.processes;
using MagicTV.vo.result;
using UnityEngine;
using Xunit;

// The hubs keep shared static instances, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EventHubTests
{
    [Fact]
    public void ARHubReachesItsHandlersUntilRemoved()
    {
        AREvents ar = new GameObject("AR").AddComponent<AREvents>();
        List<string> log = new List<string>();
        AREvents.OnARToggleOnOff toggle = b => log.Add("toggle " + b);
        AREvents.OnARWantToDoSomething turnOn = () => log.Add("on");
        ar.AddChangeARToggleHandler(toggle);
        ar.AddOnWantToTurnOnEventHandler(turnOn);
        ar.AddOnWantToTurnOffEventHandler(() => log.Add("off"));
        ar.onTrackIn += s => log.Add("in " + s);
        ar.onTrackOut += s => log.Add("out " + s);

        ar.RaiseARToggle(true);
        ar.RaiseWantToTurnOn();
        ar.RaiseWantToTurnOff();
        ar.RaiseTrackIn("poster");
        ar.RaiseTrackOut("poster");
        // After the toggle and turn-on handlers are removed, raising those events again adds
        // nothing, so the log ends at "out poster".
        ar.RemoveChangeARToggleHandler(toggle);
        ar.RemoveOnWantToTurnOnEventHandler(turnOn);
        ar.RaiseARToggle(false);
        ar.RaiseWantToTurnOn();

        Assert.Equal(new[] { "toggle True", "on", "off", "in poster", "out poster" }, log);
    }

    [Fact]
    public void AppRootRequestsReachHandlersAndLogErrorWritesContextAndMessage()
    {
        AppRootEvents root = new GameObject("Root").AddComponent<AppRootEvents>();
        List<string> log = new List<string>();
        root.onDownloadAllCalled += () => log.Add("download all");
        root.onRaiseStopPresentation += () => log.Add("stop");
        root.RaiseDownloadAll();
        root.RaiseStopPresentation();
        Assert.Equal(new[] { "download all", "stop" }, log);

        // Debug.LogError writes to Console.Error, so the error stream is swapped for a
        // StringWriter to capture the output.
        TextWriter original = Console.Error;
        StringWriter error = new StringWriter();
        Console.SetError(error);
        try
        {
            AppRootEvents.LogError("Download", "no connection");
        }
        finally
        {
            // finally restores the real stream even if LogError throws, so later tests don't write
            // into this StringWriter.
            Console.SetError(original);
        }
        // The expected line is the context, two spaces, then the message: "Download" and "no
        // connection" become "Download  no connection".
        Assert.Equal("Download  no connection" + Environment.NewLine, error.ToString());
    }

    [Fact]
    public void AppRootReturnsTheHubsOfTheScene()
    {
        GameObject scene = new GameObject("Scene");
        AppRootEvents root = scene.AddComponent<AppRootEvents>();
        AREvents ar = scene.AddComponent<AREvents>();
        ScreenEvents screen = scene.AddComponent<ScreenEvents>();
        DeviceEvents device = scene.AddComponent<DeviceEvents>();

        // Earlier tests also created roots, yet GetInstance is expected to return the root that
        // was just added.
        Assert.Same(root, AppRootEvents.GetInstance());
        Assert.Same(ar, root.GetAR());
        Assert.Same(screen, root.GetScreen());
        Assert.Same(device, root.GetDevice());
        // The state-machine hub is not a component of the scene; the root hands out the same
        // instance that StateMagineEvents.GetInstance returns.
        Assert.Same(StateMagineEvents.GetInstance(), root.GetStateMachine());
    }

    [Fact]
    public void EventChannelIsKeptByNameUntilRemoved()
    {
        AppRootEvents root = new GameObject("Root").AddComponent<AppRootEvents>();
        var channel = root.GetEventChannel("quiz");

        Assert.Same(channel, root.GetEventChannel("quiz"));
        Assert.NotSame(channel, root.GetEventChannel("puzzle"));
        // Removing a name that was never added is expected not to throw.
        root.RemoveEventChannel("unknown");
        root.RemoveEventChannel("quiz");
        // After "quiz" is removed, asking for it again makes a new channel.
        Assert.NotSame(channel, root.GetEventChannel("quiz"));
    }

    [Fact]
    public void DeviceLifecycleReachesDeviceEventsOnceTheProcessHasStarted()
    {
        GameObject scene = new GameObject("Scene");
        DeviceEvents device = scene.AddComponent<DeviceEvents>();
        scene.AddComponent<MagicTVProcess>();
        List<string> log = new List<string>();
        device.AddResumeEventHandler(() => log.Add("resume"));
        device.AddPauseEventHandler(() => log.Add("pause"));
        device.AddAwakeEventHandler(() => log.Add("awake"));

        // No frame has run yet, so MagicTVProcess.Start hasn't linked the device hub, and the
        // raise reaches no handler.
        DeviceAppStateMachineEvents.RaiseResume();
        Assert.Empty(log);

        // Engine.Frame starts every active behaviour in GameObject.all, including any left from
        // earlier tests, so MagicTVProcess.Start runs here.
        Engine.Frame(0.1f);
        DeviceAppStateMachineEvents.RaiseResume();
        DeviceAppStateMachineEvents.RaisePause();
        DeviceAppStateMachineEvents.RaiseAwake();
        Assert.Equal(new[] { "resume", "pause", "awake" }, log);
    }

    [Fact]
    public void DeviceNoticesReachTheirHandlers()
    {
        DeviceEvents device = new GameObject("Device").AddComponent<DeviceEvents>();
        List<string> log = new List<string>();
        device.AddVibrateEventHandler(() => log.Add("vibrate"));
        device.AddResetEventHandler(() => log.Add("reset"));
        device.AddResetClickedEventHandler(() => log.Add("reset clicked"));
        // These two are subscribed as public events directly, while the others go through Add
        // methods.
        device._onSendTokenToServer += t => log.Add("send " + t);
        device._onTokenSavedIntoServer += t => log.Add("saved " + t);
        device.AddOnPinRecieved(p => log.Add("pin " + p));

        device.RaiseDoVibrate();
        device.RaiseReset();
        device.RaiseResetClicked();
        device.RaiseSendTokenToServer("tok");
        device.RaiseTokenSavedIntoServer("tok");
        device.RaiseDoPinRecived("1234");

        Assert.Equal(new[] { "vibrate", "reset", "reset clicked", "send tok", "saved tok", "pin 1234" }, log);
    }

    [Fact]
    public void ClearCacheFlowCallsACompletedHandlerAddedTwiceOnce()
    {
        DeviceEvents device = new GameObject("Device").AddComponent<DeviceEvents>();
        List<string> log = new List<string>();
        DeviceEvents.OnSomething completed = () => log.Add("completed");
        DeviceEvents.OnSomething nothing = () => log.Add("nothing to delete");
        device.AddWantToClearCacheEventHandler(() => log.Add("want"));
        device.AddClearCacheEventHandler(() => log.Add("clear"));
        // Each handler is added twice, yet the log shows it once; the test expects this hub to
        // keep a single copy. Plain += on a delegate, as in DeviceAppStateMachineEvents, would run
        // it twice.
        device.AddClearCacheCompletedEventHandler(completed);
        device.AddClearCacheCompletedEventHandler(completed);
        device.AddClearCacheNothingToDeleteEventHandler(nothing);
        device.AddClearCacheNothingToDeleteEventHandler(nothing);

        device.RaiseWantToClearCache();
        device.RaiseClearCache();
        device.RaiseClearCacheCompleted();
        device.RaiseClearCacheNothingToDeleteEventHandler();

        Assert.Equal(new[] { "want", "clear", "completed", "nothing to delete" }, log);
    }

    [Fact]
    public void ContentNoticesReachTheirHandlers()
    {
        List<string> log = new List<string>();
        // GetInstance is called for each step, so the test relies on it returning the same hub
        // every time.
        ContentEvents.GetInstance().onUpdate += () => log.Add("update");
        ContentEvents.GetInstance().onUpdateComplete += () => log.Add("complete");
        ContentEvents.GetInstance().RaiseUpdate();
        ContentEvents.GetInstance().RaiseUpdateComplete();
        Assert.Equal(new[] { "update", "complete" }, log);
    }

    [Fact]
    public void StateChangeRunsTheGeneralHandlerThenThatStatesHandler()
    {
        StateMagineEvents states = StateMagineEvents.GetInstance();
        List<string> log = new List<string>();
        // The overload without a state gets every change with the state passed in; the overloads
        // with a state fire only for that state.
        states.AddChangeToStateEventHandler(s => log.Add("state " + s));
        states.AddChangeToStateEventHandler(() => log.Add("init"), StateMachine.INIT);
        states.AddChangeToStateEventHandler(() => log.Add("update"), StateMachine.UPDATE);
        states.AddChangeToStateEventHandler(() => log.Add("open"), StateMachine.OPEN);

        states.RaiseChangeToState(StateMachine.INIT);
        states.RaiseChangeToState(StateMachine.UPDATE);
        states.RaiseChangeToState(StateMachine.OPEN);

        // For each change, the general handler runs before that state's own handler, as in "state
        // INIT" then "init".
        Assert.Equal(new[] { "state INIT", "init", "state UPDATE", "update", "state OPEN", "open" }, log);
    }

    [Fact]
    public void ConfirmAndConfirmCalledReachOnlyTheirOwnHandlers()
    {
        UserEvents user = UserEvents.GetInstance();
        ConfirmResultVO confirmed = null;
        ConfirmResultVO called = null;
        user.AddConfirmEventHandler(r => confirmed = r);
        user.AddConfirmCalledEventHandler(r => called = r);

        ConfirmResultVO result = new ConfirmResultVO();
        user.RaiseConfirm(result);
        Assert.Same(result, confirmed);
        // Raising confirm leaves the confirm-called handler untouched.
        Assert.Null(called);

        ConfirmResultVO other = new ConfirmResultVO();
        user.RaiseConfirmCalled(other);
        Assert.Same(other, called);
        // Raising confirm-called does not run the confirm handler again; confirmed still holds the
        // first result, the same object that was passed.
        Assert.Same(result, confirmed);
    }

    [Fact]
    public void VideoDebugChannelsReachTheirOwnHandlers()
    {
        List<string> log = new List<string>();
        VideoDebugEvents.AddDebugFloat1EventHandler(f => log.Add("float1 " + f));
        VideoDebugEvents.AddDebugFloat2EventHandler(f => log.Add("float2 " + f));
        VideoDebugEvents.AddDebugFloat3EventHandler(f => log.Add("float3 " + f));
        VideoDebugEvents.AddDebugFloat4EventHandler(f => log.Add("float4 " + f));
        VideoDebugEvents.AddChangeDebugFloat1EventHandler(f => log.Add("change1 " + f));
        VideoDebugEvents.AddChangeDebugFloat2EventHandler(f => log.Add("change2 " + f));
        VideoDebugEvents.AddChangeDebugFloat3EventHandler(f => log.Add("change3 " + f));
        VideoDebugEvents.AddChangeDebugFloat4EventHandler(f => log.Add("change4 " + f));
        VideoDebugEvents.AddChangeDebugShader(s => log.Add("shader " + s));
        // The save handler gets four values: two strings and two numbers.
        VideoDebugEvents.AddSaveEventHandler((b, m, f1, f2) => log.Add("save " + b + " " + m + " " + f1 + " " + f2));

        VideoDebugEvents.RaiseDebugFloat1(1);
        VideoDebugEvents.RaiseDebugFloat2(2);
        VideoDebugEvents.RaiseDebugFloat3(3);
        VideoDebugEvents.RaiseDebugFloat4(4);
        VideoDebugEvents.RaiseChangeDebugFloat1(11);
        VideoDebugEvents.RaiseChangeDebugFloat2(12);
        VideoDebugEvents.RaiseChangeDebugFloat3(13);
        VideoDebugEvents.RaiseChangeDebugFloat4(14);
        VideoDebugEvents.RaiseDebugShader("Unlit");
        VideoDebugEvents.RaiseSave("bundle", "mat", 5, 6);

        // Each of the ten channels reached only its own handler, in the order raised.
        Assert.Equal(new[] { "float1 1", "float2 2", "float3 3", "float4 4", "change1 11", "change2 12", "change3 13", "change4 14", "shader Unlit", "save bundle mat 5 6" }, log);
    }
}
