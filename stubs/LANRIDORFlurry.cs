// Stand-in for the Flurry analytics service: nothing is sent; the names of the events are kept.
using System.Collections.Generic;

public class LANRIDORFlurry {
	public static LANRIDORFlurry Instance=new LANRIDORFlurry();
	public List<string> events=new List<string>();
	public List<string> endedEvents=new List<string>();

	public void pSetEventStr(string name) { events.Add(name); }
	public void pEndTimedEvent(string name) { endedEvents.Add(name); }
}
