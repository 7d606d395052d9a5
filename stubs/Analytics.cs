// Stand-in for the client of the outside analytics service that InAppAnalytics drives. It sends
// nowhere: each call is written as one line on standard output and appended to Sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Analytics : MonoBehaviour
{
    public static List<string> Sent = new List<string>();

    public string trackingID;
    public string appName;

    public void Init()
    {
        Send(trackingID + " start " + appName);
    }

    public void changeScreen(string screen)
    {
        Send(trackingID + " screen " + screen);
    }

    public void sendEvent(string category, string action, string label, int value)
    {
        Send(trackingID + " event " + category + "/" + action + "/" + label + "/" + value);
    }

    private void Send(string line)
    {
        Console.WriteLine(line);
        Sent.Add(line);
    }
}
