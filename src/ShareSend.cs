using UnityEngine;

public class ShareSend : MonoBehaviour {

	private const string Address = "http://twitter.com/intent/tweet";
	private const string textT = "Адская гонка на время с онлайн таблицей результатов.";
	private const string textTEN = "Hell of a race against time with an online table of results.";
	private const string lang = "en";
	/// <summary>
	/// Set in the Inspector; if left empty, every share carries an empty link.
	/// </summary>
	public string PublicLink = string.Empty;


	private const string AppId = "YOUR_FACEBOOK_APP_ID";
	private const string ShareUrl = "http://www.facebook.com/dialog/feed"; 
	
	
	private string Title="Hell Road";
	private string Description="Адская гонка на время с онлайн таблицей результатов.";
	private string DescriptionEN="Hell of a race against time with an online table of results.";
	
	/// <summary>
	/// Builds the VK share query from PublicLink, Title and the description picked by language.
	/// </summary>
	public void ShareSendVK()
	{
		if (Global.language == 1) {
			Application.OpenURL("http://vk.com/share.php?url=" + PublicLink + "&title=" + Title + "&description="+ Description);
		} else {
			Application.OpenURL("http://vk.com/share.php?url=" + PublicLink + "&title=" + Title + "&description="+ DescriptionEN);
		}
	}
	
	// Twitter
	public void ShareSendTW()
	{
		// The lang parameter stays en in both branches; only the tweet text changes with the
		// language.
		if (Global.language == 1) {
			Application.OpenURL(Address +
			                    "?text=" + WWW.EscapeURL(textT) +
			                    "&url=" + WWW.EscapeURL(PublicLink) +
			                    "&lang=" + WWW.EscapeURL(lang));
		}
		else{
			Application.OpenURL(Address +
			                    "?text=" + WWW.EscapeURL(textTEN) +
			                    "&url=" + WWW.EscapeURL(PublicLink) +
			                    "&lang=" + WWW.EscapeURL(lang));
		}
		
	}

	/// <summary>
	/// Both branches pass the same link, picture, title and redirect to ShareFB, switching only the
	/// caption and description.
	/// </summary>
	public void ShareF()
	{
		if (Global.language == 1) {
			ShareFB(PublicLink, 
			        "http://studio.example/logo1-512.png", 
			        "Hell Road", 
			        "Игра на Google Play", 
			        textT, 
			        "http://www.facebook.com");
		} else {
			ShareFB(PublicLink, 
			        "http://studio.example/logo1-512.png", 
			        "Hell Road", 
			        "Game on Google Play", 
			        textTEN, 
			        "http://www.facebook.com");
		}
	}
	
	/// <summary>
	/// Static, so callable without an instance; appends each escaped argument as a query parameter
	/// after the fixed app_id on the feed dialog address.
	/// </summary>
	public static void ShareFB(string link,
	                           string pictureLink,
	                           string name,
	                           string caption,
	                           string description, 
	                           string redirectUri)
	{
		Application.OpenURL (ShareUrl +
		                     "?app_id=" + AppId +
		                     "&link=" + WWW.EscapeURL(link) +
		                     "&picture=" + WWW.EscapeURL(pictureLink) +
		                     "&name=" + WWW.EscapeURL(name) +
		                     "&caption=" + WWW.EscapeURL(caption) +
		                     "&description=" + WWW.EscapeURL(description) +
		                     "&redirect_uri=" + WWW.EscapeURL(redirectUri));
	}
}
