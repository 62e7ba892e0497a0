// Stand-in for the publisher SDK's WelcomeOfferHelper, which offers a one-time store bundle. Store
// offers cannot be had here: starting the offer only records, in the remote pref
// "WelcomeOfferOffered", that it was offered, so it is offered once. Nothing is granted.
using PluginAgents;

public class WelcomeOfferHelper
{
	static WelcomeOfferHelper instance;

	public static WelcomeOfferHelper Instance
	{
		get
		{
			if (instance == null)
				instance = new WelcomeOfferHelper();
			return instance;
		}
	}

	public void StartWelcomeOffer()
	{
		RemotePrefsAgent.SetInt("WelcomeOfferOffered", 1);
	}
}
