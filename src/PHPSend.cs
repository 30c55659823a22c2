using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the player's nick and run time to the results server; the reply, the results table, goes
/// to Global.stat for start_menu's top strip.
/// </summary>
public class PHPSend : MonoBehaviour {

	//английская классика
	private string textZagEN3 =  "No connection to the server, the stats will not be available";
	//русская классика
	private string textZagRU3 = "Нет связи с сервером, статистика будет недоступна";

	public string urlsend="http://nick-server.example/sendres.php";

	public void SendresGet(){
		StartCoroutine(wwwGETUrl());
	}

	private IEnumerator wwwGETUrl() {
		WWW www = new WWW(urlsend+"?nick="+WWW.EscapeURL(Global.username)+"&time="+Global.TimeLife);
		yield return www;
		if(!string.IsNullOrEmpty(www.error))
		{
			// Language 1 is Russian and 2 is English.
			if(Global.language==1){
				Global.stat=textZagRU3+"\n"+www.error;
			}else if(Global.language==2){
				Global.stat=textZagEN3+"\n"+www.error;
			}
		}
		else if (www.isDone)
		{
			Global.stat=www.text;
		}
	}
}
