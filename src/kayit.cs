/*
 * mesajj_gonder sends the typed nick as SETNAME. The handler registered in Start takes the reply:
 * on status 1 it saves the nick and calls Mainmenu's login_success, and on 0 it calls
 * Login_failed.
 */
using UnityEngine;
using UnityEngine.UI;
using SocketIO;
using System.Collections.Generic;

public class kayit : MonoBehaviour {

	public SocketIOComponent socketIO;
	public InputField isim;

	void Start () {
		socketIO.On ("SETNAME", (e) => {
			// A string field's ToString gives it in quotes, so the quotes are trimmed before
			// comparing.
			string nick = e.data.GetField ("nick").ToString().Trim('"');
			string status = e.data.GetField ("status").ToString().Trim('"');
			if (status == "1")
			{
				PlayerPrefs.SetString("Username", nick);
				GetComponent<Mainmenu>().login_success();
			}
			else if (status == "0")
			{
				GetComponent<Mainmenu>().Login_failed();
			}
		});
	}

	public void mesajj_gonder()
	{
		var nick = new Dictionary<string,string>();
		nick["nick"] = isim.text;
		socketIO.Emit("SETNAME",new JSONObject(nick));
	}
}
