using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

public class set_name : MonoBehaviour {

	public GUIStyle Style1;
	public GUIStyle Style2;
	public GUIStyle Style3;
	private bool modeSend=false;
	private string Gparol="";

	//английская классика
	private string textZagEN = "Enter your nickname";
	//русская классика
	private string textZagRU = "Введите свой ник\n(только латинские буквы и/или цифры)";
	//английская классика
	private string textZagEN2 = "A nick is already registered";
	//русская классика
	private string textZagRU2 = "Такой ник уже зарегистрирован";

	//английская классика
	private string textZagEN3 =  "No connection to the server, the stats will not be available";
	//русская классика
	private string textZagRU3 = "Нет связи с сервером, статистика будет недоступна";

	public string urlsend="http://nick-server.example/sendnick.php";

	private IEnumerator wwwGETUrl() {
		string parol4=Convert.ToChar(4).ToString();
		string parol3=Convert.ToChar(3).ToString();
		string parol2=Convert.ToChar(2).ToString();
		// Key of six control characters (codes 4,3,2,4,3,2); the server side has to apply the same
		// key.
		Gparol=parol4+parol3+parol2+parol4+parol3+parol2;
		string sendstrCod=Coder(usernameTemp,Gparol);
		WWWForm form = new WWWForm();
		form.AddField("nick",sendstrCod);
		WWW www = new WWW(urlsend, form);
		yield return www;
		if(!string.IsNullOrEmpty(www.error))
		{
			// Language 1 is Russian and 2 is English; any other value leaves Global.stat
			// unchanged.
			if(Global.language==1){
				Global.stat=textZagRU3+"\n"+www.error;
			}else if(Global.language==2){
				Global.stat=textZagEN3+"\n"+www.error;
			}
			Debug.Log(www.error);
			Application.LoadLevel("menu_scene");
		}
		else if (www.isDone)
		{
			processing(www.text);
		}
	}

	private void processing(string msg1){
		try{
			// Only the second character of the reply is read; a reply of one character or less
			// changes nothing.
			if(msg1.Length>1)
			{		

				// Name taken: sending ends and the prompt texts switch to the "already registered"
				// messages.
				if(msg1[1].ToString()=="0"){
					modeSend=false;
					textZagEN=textZagEN2;
					textZagRU=textZagRU2;
				}else if(msg1[1].ToString()=="1"){//если ник зарегистрирован
					Global.username=usernameTemp;
					PlayerPrefs.SetString("username", Global.username);
					Application.LoadLevel("menu_scene");
				}else{
					if(Global.language==1){
						Global.stat=textZagRU3;
					}else if(Global.language==2){
						Global.stat=textZagEN3;
					}
					Application.LoadLevel("menu_scene");
				}
			}
		}catch(IOException e){
			Debug.Log(e.ToString());
			if(Global.language==1){
				Global.stat=textZagRU3;
			}else if(Global.language==2){
				Global.stat=textZagEN3;
			}
			Application.LoadLevel("menu_scene");
		}
	}

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("language"))
		{
			Global.language=PlayerPrefs.GetInt("language");

			if(PlayerPrefs.HasKey("username")){
				Global.username=PlayerPrefs.GetString("username");
				Application.LoadLevel("menu_scene");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	  	if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

	// Language first, then the nickname prompt until it is sent.
	void OnGUI(){
		if(Global.language==0){
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-60,200,50),"Русский",Style3)){
				Global.language=1;
				PlayerPrefs.SetInt("language",Global.language);
			}
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+10,200,50),"English",Style3)){
				Global.language=2;
				PlayerPrefs.SetInt("language",Global.language);
			}
		}else if(!modeSend){
			GUI.Label(new Rect(Screen.width/2-200,Screen.height/2-110,400,60),Global.language==1?textZagRU:textZagEN,Style1);
			usernameTemp=GUI.TextField(new Rect(Screen.width/2-100,Screen.height/2-40,200,40),usernameTemp,20,Style2);
			if(GUI.Button(new Rect(Screen.width/2-50,Screen.height/2+20,100,40),"OK",Style3)){
				ControlString();
			}
		}
	}

	private string usernameTemp=String.Empty;
	/// <summary>
	/// Keeps only ASCII letters, digits and '_'. If anything was stripped the cleaned name is
	/// stored but not sent, e.g. "ab c" becomes "abc".
	/// </summary>
	private void ControlString(){
		bool flagError=false;
		string nickTemp=String.Empty;
		for (int i = 0; i < usernameTemp.Length; i++) {
			if((usernameTemp[i]>='A'&&usernameTemp[i]<='Z')||
			   (usernameTemp[i]>='a'&&usernameTemp[i]<='z')||
			   (usernameTemp[i]>='0'&&usernameTemp[i]<='9')||
			   (usernameTemp[i]=='_')){
				nickTemp=nickTemp+usernameTemp[i];
			}else{
				flagError=true;
			}
		}
		usernameTemp=nickTemp;
		if(flagError==false){
			modeSend=true;
			StartCoroutine(wwwGETUrl());
		}
	}

	/// <summary>
	/// Each output char is the text char's code minus the key char's code, with the key repeated
	/// cyclically; "ab" with key codes 4,3 gives 93 and 95, i.e. "]_". The key must be non-empty
	/// when the text is, or Substring throws.
	/// </summary>
	private static string Coder(string Txt, string Parol)

	{
		string Txt1 = "";// Переменная для кодировки строки
		
		string SimC; // Переменная для текущего символа кодируемого текста
		
		int k = 0; // счетчик символов пароля
		
		string SimP; // Переменная для текущего символа пароля
		
		int s; // Код символа из кодируемого текста
		
		int p; // Код символа из пароля
		
		int nsimIm; // Код нового символа который будем записывать
		
		char Im; //Новый символ который будем записывать
		
		int lenpassword = Parol.Length;
		
		for (int i = 0; i < Txt.Length; i++)
		{
			SimC = Txt.Substring(i, 1); //Получаем текущий символ для кодирования
			if (k >= lenpassword)
				k = 0; // Сбрасываем счетчик пароля
			SimP = Parol.Substring(k, 1); // Получаем текущий символ для ключа из пароля
			k = k + 1; // Увеличиваем счетчик пароля
			s = SimC[0]; // Получаем код текущего символа для кодирования
			p = SimP[0]; // Получаем код текущего символа из пароля
			nsimIm = s - p; // Получаем код нового символа
			
			Im = (char)nsimIm; // Получаем символ используя его код
			
			Txt1 = Txt1 + Im.ToString(); // Пишем символ в строку вывода
			
		}
		
		return Txt1; // Отдаем функции результат
		
	}

	private IEnumerator LoadMenuStart(){
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("menu_scene");
	}
}
