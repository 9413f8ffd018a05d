/*
 * Opens external links from UI button strings: a simulator name looks up its store entry, and a
 * social network name opens that network's fixed page.
 */
using UnityEngine;
using UnityEngine.UI;
public class Script_Enlaces : MonoBehaviour
{

	public Url_Class[] Numero_Simuladores; 
	public void UiPresionarSimulador(string x)
	{
		// Every entry whose name matches opens a link, so duplicate names open several links and
		// an unknown name opens nothing.
		foreach(Url_Class X in Numero_Simuladores)
		{
			if(X.Simulador == x)
			{
     			Application.OpenURL("market://details?id="+X.ID_Android);
			}
		}
	}
	
	public void UiPresionarRedSocial(string x)
	{
		if(x == "Youtube")
		{
			Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
		}
		if(x == "Facebook")
		{
			Application.OpenURL("https://www.facebook.com/examplefairgroundapps/");
		}
		if(x == "Instagram")
		{
			Application.OpenURL("https://www.instagram.com/examplefairgroundapps/");
		}
	}
}
[System.Serializable]
public class Url_Class
{
	public string Simulador;
	public string ID_Android;
	public string ID_Iphone;
}
