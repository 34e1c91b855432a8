// Stand-in for the ad service: no ad is shown; the ads asked for are counted.
public class GBNHZshow {
	public static GBNHZshow Instance=new GBNHZshow();
	public int shown;

	public void ShowNow() { shown++; }
}
