/*
 * Checks ScreenEvents against the MobileNativeMessage stub and against its caption and notice
 * callbacks. Each test adds its own ScreenEvents. A pop-up is read back as the last entry of the
 * static Shown list, and PressButton stands for the user pressing its button.
 */
using System.Collections.Generic;
using MagicTV.globals.events;
using UnityEngine;
using Xunit;

public class ScreenEventsTests
{
    [Fact]
    public void AlertShowsAPopUpWhoseButtonRunsTheCloseHandlerOnce()
    {
        ScreenEvents screen = new GameObject("Screen").AddComponent<ScreenEvents>();
        int closed = 0;
        // The arguments are message, title and button label, as the assertion below shows.
        screen.SendAlert("Download failed", "Error", "Retry", () => closed++);
        MobileNativeMessage popUp = MobileNativeMessage.Shown[MobileNativeMessage.Shown.Count - 1];

        Assert.Equal(new[] { "Error", "Download failed", "Retry" }, new[] { popUp.title, popUp.message, popUp.buttonLabel });
        popUp.PressButton();
        popUp.PressButton();
        // Two presses give one call, so only the first press notifies.
        Assert.Equal(1, closed);
    }

    [Fact]
    public void AlertWithoutCloseHandlerNotifiesNothing()
    {
        ScreenEvents screen = new GameObject("Screen").AddComponent<ScreenEvents>();
        int closed = 0;
        screen.SendAlert("first", "Alert", "OK", () => closed++);
        MobileNativeMessage first = MobileNativeMessage.Shown[MobileNativeMessage.Shown.Count - 1];
        // Given only a message, the alert uses "Alert" as its title and "OK" as its button.
        screen.SendAlert("second");
        MobileNativeMessage second = MobileNativeMessage.Shown[MobileNativeMessage.Shown.Count - 1];

        Assert.Equal(new[] { "Alert", "OK" }, new[] { second.title, second.buttonLabel });
        second.PressButton();
        // The second pop-up has no close handler, so pressing it must not run the first alert's
        // handler.
        Assert.Equal(0, closed);
        first.PressButton();
        // The first pop-up still holds its own handler after a later alert.
        Assert.Equal(1, closed);
    }

    [Fact]
    public void CaptionsAreShownConfiguredAndReset()
    {
        ScreenEvents screen = new GameObject("Screen").AddComponent<ScreenEvents>();
        List<string> shown = new List<string>();
        List<string> configs = new List<string>();
        screen.OnSetCaption = t => shown.Add(t);
        screen.OnConfigCaption = (size, autoSize) => configs.Add(size + " " + autoSize);

        screen.SetCaption("Welcome");
        screen.SetCaption(string.Empty);
        screen.showCurrentCaption();
        screen.ConfigCaption(30, true);
        screen.ResetConfigCaption();
        screen.ResetCaption();

        // Trace: "Welcome" is shown, then "" is shown, yet showCurrentCaption shows "Welcome"
        // again, so an empty caption doesn't replace the stored one. ResetCaption then shows ""
        // and clears the stored text.
        Assert.Equal(new[] { "Welcome", "", "Welcome", "" }, shown);
        // ConfigCaption passes 30 and true through unchanged; ResetConfigCaption, and ResetCaption
        // as well, apply 50 and false.
        Assert.Equal(new[] { "30 True", "50 False", "50 False" }, configs);
        Assert.Equal(string.Empty, screen.captionText);
    }

    [Fact]
    public void CaptionIsOnlyRememberedWhileSomethingShowsIt()
    {
        ScreenEvents screen = new GameObject("Screen").AddComponent<ScreenEvents>();
        screen.SetCaption("unseen");
        // With no OnSetCaption set, the text is not stored and captionText stays null.
        Assert.Null(screen.captionText);
    }

    [Fact]
    public void ScreenNoticesReachTheirHandlers()
    {
        ScreenEvents screen = new GameObject("Screen").AddComponent<ScreenEvents>();
        List<string> log = new List<string>();
        screen.AddShowPageCalledEventHandler(() => log.Add("help"));
        screen.AddPrintScreenCalledEventHandler(() => log.Add("print called"));
        screen.AddPrintScreenCompletedEventHandler(p => log.Add("printed " + p));
        screen.onRaiseShowCloseButton += () => log.Add("show close");
        screen.onRaiseHideCloseButton += () => log.Add("hide close");
        screen.AddSetPINEventHandler(p => log.Add("pin " + p));
        screen.AddGoBackEventHandler(() => log.Add("back"));

        screen.RaiseShowHelpPage();
        screen.RaisePrintScreenCalled();
        screen.RaisePrintScreenCompleted("/shots/1.png");
        screen.RaiseShowCloseButton();
        screen.RaiseHideCloseButton();
        screen.RaiseSetPINEventHandler("4321");
        screen.RaiseGoBackCalled();

        // Each raise reached only its own handler, with the screenshot path and PIN passed through
        // unchanged.
        Assert.Equal(new[] { "help", "print called", "printed /shots/1.png", "show close", "hide close", "pin 4321", "back" }, log);
    }
}
