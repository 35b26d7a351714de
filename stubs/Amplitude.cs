/*
 * Stand-in for the Amplitude analytics client: events are printed with their properties instead
 * of being sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Amplitude
{
    public static readonly Amplitude Instance = new Amplitude();

    public void init(string apiKey) { Console.WriteLine("Analytics started"); }

    public void logEvent(string name, IDictionary<string, object> properties)
    {
        Console.WriteLine("Analytics event " + name + ": " + string.Join(", ", properties.Select(p => p.Key + " = " + p.Value)));
    }
}
