/*
 * Ties a Socket.IO client to the friend and chat UI. Start subscribes a handler for each server
 * event, and the public methods emit the matching events as small string dictionaries wrapped in
 * JSONObject. Incoming fields are unquoted through JsonToString. Chat records build up in
 * _messages, and SetMessage redraws the chat box from them, filtered by the label that SetTarget
 * writes. Presence events switch indicator objects in the friend list held by the sibling
 * ark_liste_id component.
 */
using UnityEngine;
using SocketIO;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TacticalAI;
using System.Text.RegularExpressions;
public class Inviter : MonoBehaviour {
	#region User Panel Define
	public SocketIOComponent socketIO;
	
	public Transform _content;

	public Transform _invitePanel;
	public Text _inviter;

	public Transform _acceptedPanel;
	public Text _acceptedText;

	public InputField _message;
	public Text _messageText;

	public bool setName = false;
	#endregion
	private string _target;
	public Text _to;
	private string _messages;
	void Start () {
		socketIO.On ("INVITE", (e) => {
			GetInvite(e);
		});

		socketIO.On ("ACCEPTINVITE", (e) => {
			AcceptedInvite(e);
		});

		socketIO.On ("SETNAME", (e) => {
			GetMyname(e);
		});

		socketIO.On ("MESSAGE", (e) => {
			GetMessage(e);
		});

		socketIO.On ("ONLINE", (e) => {
			GetOnline(e);
		});
	}

	public void Online()
	{
		// The same dictionary is reused, so each emit carries only the current id under "nick":
		// one ONLINE event for each entry of ids.
		var usernames = new Dictionary<string,string>();
		foreach (var _username in GetComponent<ark_liste_id>().ids)
		{
			usernames["nick"] = _username;
			socketIO.Emit("ONLINE",new JSONObject(usernames));
		}
	}

	void GetOnline(SocketIOEvent obj)
	{
		Debug.Log(JsonToString(obj.data.GetField ("nick").ToString(),"\"")+"Online");
		JsonToString(obj.data.GetField ("nick").ToString(),"\"");
		JsonToString(obj.data.GetField ("status").ToString(),"\"");
		Debug.Log("count22"+GetComponent<ark_liste_id>().arkadas_listesi.transform.childCount);
		// For status "1", a matching row shows child 0 of its indicator group
		// (GetChild(0).GetChild(2)) and hides child 1. Status "0" below does the reverse. A row
		// matches when the Text at GetChild(0).GetChild(1) equals the nick, and every matching row
		// is updated.
		if(JsonToString(obj.data.GetField ("status").ToString(),"\"")=="1")
		 {
			for (int i = 0; i < GetComponent<ark_liste_id>().arkadas_listesi.transform.childCount; i++)
			{
				Debug.Log("budurr"+JsonToString(obj.data.GetField ("nick").ToString(),"\"")+"Online");
				Debug.Log("budurrx");
				if(  GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text==JsonToString(obj.data.GetField ("nick").ToString(),"\""))
				{
				Debug.Log("buu"+GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(0).name);
				GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(true);
				GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
				}
			}
		}
			if(JsonToString(obj.data.GetField ("status").ToString(),"\"")=="0")
		 {
			for (int i = 0; i < GetComponent<ark_liste_id>().arkadas_listesi.transform.childCount; i++)
			{
				Debug.Log("budurr"+JsonToString(obj.data.GetField ("nick").ToString(),"\"")+"Offline");
				Debug.Log("budurrx");
				if(  GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text==JsonToString(obj.data.GetField ("nick").ToString(),"\""))
				{

				Debug.Log("buu"+GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(0).name);
				GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
				GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(i).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(false);
				}
			}
		}
	}

	public void SetMyName()
	{
		var usernames = new Dictionary<string,string>();
		usernames["nick"] = PlayerPrefs.GetString("Username");
		Debug.Log("setmyname"+usernames["nick"]);
		socketIO.Emit("SETNAME",new JSONObject(usernames));
	}

	void GetMyname( SocketIOEvent obj )
	{
		// This is set whenever the server answers SETNAME, whatever the payload, and nothing here
		// resets it.
		setName = true;
	}

	public void Invite( string _name )
	{
		var username = new Dictionary<string,string>();
		username["to"] = _name;
		Debug.Log("invite: "+_name);
		socketIO.Emit("INVITE",new JSONObject(username));
	}

	void GetInvite( SocketIOEvent obj)
	{
		Debug.Log("GetInvite");
		_inviter.text = JsonToString(obj.data.GetField ("nick").ToString(),"\"")+" added you as a friend.";
		// The panel object's name is set to the sender's nick, so the panel carries the inviter's
		// identity.
		_invitePanel.name = JsonToString(obj.data.GetField ("nick").ToString(),"\"");
		_invitePanel.gameObject.SetActive(true);
	}

	public void AcceptInvite( Text _name )
	{
		var username = new Dictionary<string,string>();
		username["to"] = _name.text;
		socketIO.Emit("ACCEPTINVITE",new JSONObject(username));

		_invitePanel.gameObject.SetActive(false);
	}

	void AcceptedInvite( SocketIOEvent obj )
	{
		Debug.Log("daveti kabul etti");
		_acceptedText.text = "Your invite accepted by"+JsonToString(obj.data.GetField ("nick").ToString(),"\"");
		_acceptedPanel.name = JsonToString(obj.data.GetField ("nick").ToString(),"\"");
		_acceptedPanel.gameObject.SetActive(true);
	}

	public void SetTarget(string name)
	{
		_target = name;
		// An empty name selects the public channel by setting the label to Global. SetMessage
		// filters on this label, not on _target.
		if( _target == string.Empty )
		{
			_to.text = "Global";
		}
		else
		{
			_to.text = _target;
		}

		Debug.Log( "target:" + _target+":" );
	}

	public void SendMessage(Text name)
	{
		string _mess = string.Empty;
		Debug.Log("send");
		Regex.IsMatch(_message.text, "^[a-zA-Z]+$");
		// Only letters and digits are kept, so "hi, there!" is sent as "hithere". Input with none
		// of these sends nothing and stays in the field.
		for (int i = 0; i < _message.text.Length; i++)
		{
			if(char.IsLetterOrDigit(_message.text[i]))
			{
				_mess += _message.text[i];
			}
		}
		Debug.Log("mes: "+_mess);
		if( _mess != string.Empty )
		{
			var textMessage = new Dictionary<string,string>();
			textMessage["to"] = _target;
			textMessage["msg"] = _mess;

			socketIO.Emit("MESSAGE",new JSONObject(textMessage));

			_message.text = string.Empty;
		}
	}

	void GetMessage( SocketIOEvent obj )
	{
		string nick = JsonToString(obj.data.GetField ("nick").ToString(),"\"");
		string to = JsonToString(obj.data.GetField ("to").ToString(),"\"");
		string msg = JsonToString(obj.data.GetField ("msg").ToString(),"\"");
		// Each record is nick:to:msg on its own line. For example, p1 sending "hi" to Global is
		// stored as "p1:Global:hi".
		_messages += nick+":"+to+":"+msg+"\n";

		// The popup appears only for direct messages from someone other than the stored Username.
		// The chat box is redrawn for every message.
		if(nick != PlayerPrefs.GetString("Username") && to != "Global")
		{
			_acceptedText.text = "You got message from "+nick;
			_acceptedPanel.gameObject.SetActive(true);
		}
		SetMessage();
	}

	public void SetMessage()
	{
		// The whole box is rebuilt from all stored records on each call, so calling this after
		// SetTarget re-filters the history.
		_messageText.text = string.Empty;
		try
        {
		// The empty text after the final newline splits into a single field. _fields[1] then
		// throws, and the catch ends the loop after all real records are shown.
		string[] _TextLines = _messages.Split('\n');
		foreach(string _textLine in _TextLines)
		{
				string[] _fields = _textLine.Split(':');
				Debug.Log("nick: "+_fields[0]);
				if( _fields == null )
					return;
				// The Global view shows only Global records. A direct view shows only non-Global
				// records whose sender or recipient is the selected name, so target p1 shows both
				// p1:me:x and me:p1:y.
				if(_to.text == "Global" && _fields[1] == "Global")
				{
					_messageText.text += "<color=#f0dc8cff>" + _fields[0] + " :</color> " + _fields[2] + "\n";
				}
				else if( _to.text != "Global" && _fields[1] != "Global")
				{
					Debug.Log(string.Empty);
					if(_to.text == _fields[1] || _to.text == _fields[0] )
					{
						_messageText.text += "<color=#f0dc8cff>" + _fields[0] + " :</color> " + _fields[2] + "\n";
					}
				}
		}
        }
		catch (Exception e)
        {
        }
    }
	/// <summary>
	/// Splits on the regex s and returns the second piece. For a JSON string "\"p1\"" split on a
	/// quote, the pieces are "", "p1" and "", and the result is p1. Text without a match has no
	/// second piece and throws.
	/// </summary>
	string JsonToString(string target,string s)
	{
		string[] parts = Regex.Split(target, s);
		return parts[1];
	}
}
