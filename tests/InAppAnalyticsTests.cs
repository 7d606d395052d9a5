/*
 * Checks InAppAnalytics through the Analytics stub. SentDuring notes the length of Analytics.Sent,
 * runs the action and returns only the lines added meanwhile, so lines from other tests don't
 * count. The tests cover what a wrapper sends when it is made and used, how wrappers are kept per
 * app name, and the window hooks that init sets and stop clears.
 */
using System.Collections.Generic;
using MagicTV.globals;
using MagicTV.gui;
using MagicTV.processes;
using UnityEngine;
using Xunit;

public class InAppAnalyticsTests
{
    private static List<string> SentDuring(System.Action action)
    {
        int before = Analytics.Sent.Count;
        action();
        return Analytics.Sent.GetRange(before, Analytics.Sent.Count - before);
    }

    [Fact]
    public void WrapperStartsTheClientAndSendsTheAppsEvents()
    {
        GameObject scene = new GameObject("Scene");
        AREvents ar = scene.AddComponent<AREvents>();
        scene.AddComponent<PresentationController>();
        // This frame runs Start for the new behaviours before any track event is raised.
        Engine.Frame(0.1f);

        InAppAnalytics analytics = null;
        // Making the wrapper sends "start" with the app name and then "screen init"; each line
        // starts with the tracking ID.
        Assert.Equal(new[] { "UA-1 start quiz", "UA-1 screen init" }, SentDuring(() => analytics = InAppAnalytics.GetAnalytics("quiz", "UA-1")));

        ar.RaiseTrackIn("poster");
        List<string> sent = SentDuring(() =>
        {
            analytics.CustomEvent("Game", "Won");
            analytics.SendEvent("Share", "Photo");
            // After "poster" tracks in, the first Open sends a TrackFinded event with the track's
            // name before its own event; the second Open sends only its own. Every event carries
            // -1 when no value is given.
            analytics.Open();
            analytics.Open();
            analytics.Close();
            analytics.WindowHelpOnShow();
            analytics.WindowAboutOnClickSite();
        });
        Assert.Equal(new[]
        {
            "UA-1 event quiz/Game/Won/-1",
            "UA-1 event quiz/Share/Photo/-1",
            "UA-1 event poster/TrackFinded/trackEncontrado/-1",
            "UA-1 event quiz/Open/app aberto/-1",
            "UA-1 event quiz/Open/app aberto/-1",
            "UA-1 event quiz/Close/app fechado/-1",
            "UA-1 event quiz/Menu/Ajuda/-1",
            "UA-1 event quiz/Menu/Sobre Site/-1",
        }, sent);

        ar.RaiseTrackIn("cover");
        // A new track in makes the next Open send TrackFinded again, this time with "cover".
        Assert.Equal(new[] { "UA-1 event cover/TrackFinded/trackEncontrado/-1", "UA-1 event quiz/Open/app aberto/-1" }, SentDuring(analytics.Open));
    }

    [Fact]
    public void OneWrapperIsKeptPerAppName()
    {
        InAppAnalytics first = InAppAnalytics.GetAnalytics("maze", "UA-2");

        // A second request with the same name returns the first wrapper and sends nothing, even
        // though a different tracking ID is given.
        Assert.Empty(SentDuring(() => Assert.Same(first, InAppAnalytics.GetAnalytics("maze", "UA-3"))));
        Assert.Same(first, InAppAnalytics.GetAnalytics("maze"));
        // Asking by name alone for an unknown app gives null instead of a new wrapper.
        Assert.Null(InAppAnalytics.GetAnalytics("unknown"));
        InAppAnalytics.GetNewInstance("solo", "UA-4");
        // GetNewInstance makes a wrapper that is not kept by name.
        Assert.False(InAppAnalytics.AnalyticsExists("solo"));
    }

    [Fact]
    public void WindowsAreSentFromInitUntilStop()
    {
        WindowControlListScript windows = new GameObject("Windows").AddComponent<WindowControlListScript>();
        windows.WindowInAppGUI = new GameObject("WindowInAppGUI").AddComponent<WindowInAppGUI>();
        windows.WindowInstructions = new GameObject("WindowInstructions").AddComponent<WindowInstructions>();
        InAppAnalytics analytics = InAppAnalytics.GetAnalytics("paint", "UA-5");

        analytics.init();
        // After init, the camera click and the instructions window each send one event.
        Assert.Equal(new[] { "UA-5 event paint/ScreenShot/Foto/-1", "UA-5 event paint/Menu/Instruções/-1" },
            SentDuring(() => { windows.WindowInAppGUI.onClickCamera(); windows.WindowInstructions.onShow(); }));

        analytics.stop();
        // stop sets onClickCamera back to null, so invoking it would now throw.
        Assert.Null(windows.WindowInAppGUI.onClickCamera);
    }
}
