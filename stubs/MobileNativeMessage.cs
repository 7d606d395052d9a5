// Stand-in for the native pop-up plugin that ScreenEvents.SendAlert uses: the pop-up is written as
// one line on standard output and kept in Shown; PressButton stands for the user pressing its button.
using System;
using System.Collections.Generic;

public class MobileNativeMessage
{
    public static List<MobileNativeMessage> Shown = new List<MobileNativeMessage>();

    public string title;
    public string message;
    public string buttonLabel;

    public Action OnComplete;

    public MobileNativeMessage(string title, string message, string buttonLabel)
    {
        this.title = title;
        this.message = message;
        this.buttonLabel = buttonLabel;
        Console.WriteLine("pop-up " + title + ": " + message + " [" + buttonLabel + "]");
        Shown.Add(this);
    }

    public void PressButton()
    {
        if (OnComplete != null)
        {
            OnComplete();
        }
    }
}
