using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using MessageStruct;
using SmartFoxClientAPI;
using UnityEngine;

// Starts the client as the player does and plays the game server's part through the SmartFox stand-in.
public static class Client
{
	// Static state the program keeps for its whole run, as it stood before any test ran; each test
	// starts a fresh run from a copy of it.
	static readonly List<Tuple<FieldInfo, object>> Pristine = typeof(GlobalClass).Assembly.GetTypes()
		.Concat(new[] { typeof(SFSEvent), typeof(cn.sharesdk.unity3d.ShareSDK) })
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => { try { return Tuple.Create(f, Copy(f.GetValue(null))); } catch (TypeInitializationException) { return null; } })
		.Where(p => p != null).ToList();

	static object Copy(object o)
	{
		if (o == null || o is string || o is Delegate || o is UnityEngine.Object || o is System.Threading.Thread || o.GetType().IsPrimitive || o.GetType().IsEnum)
			return o;
		Type t = o.GetType();
		if (o is Array a)
		{
			Array c = (Array)a.Clone();
			for (int i = 0; i < c.Length; i++) c.SetValue(Copy(a.GetValue(i)), i);
			return c;
		}
		object copy = RuntimeHelpers.GetUninitializedObject(t);
		for (Type b = t; b != null; b = b.BaseType)
			foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				f.SetValue(copy, Copy(f.GetValue(o)));
		return copy;
	}

	// before: runs on the fresh engine before the scene loads (saved PlayerPrefs, WWW replies).
	public static void Start(string scene = Scenes.First, Action before = null)
	{
		Host.Reset();
		foreach (var p in Pristine)
			p.Item1.SetValue(null, Copy(p.Item2));
		before?.Invoke();
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frames(3);
	}

	// Types the account and password into the login panel and presses its login button.
	public static HSLoginUIController LogIn(string account, string password)
	{
		HSLoginUIController login = GameObject.Find("UI Root").GetComponent<HSLoginUIController>();
		GameObject.Find("LoginPanel/BG/InputUserId/Label").GetComponent<UILabel>().text = account;
		GameObject.Find("LoginPanel/BG/InputPassword").GetComponent<UIInput>().value = password;
		login.PressedDengLuinLoginPanel();
		Host.Frames(3);
		return login;
	}

	public static SmartFoxClient Sfs { get { return SmartFox.Connection; } }

	// Hands in one server message (head + body), delivered on the next frames.
	public static void Receive(int main, int assistant, byte[] body = null)
	{
		body = body ?? new byte[0];
		NetMessageHead head = new NetMessageHead();
		head.uMessageSize = 20 + body.Length;
		head.bMainID = main;
		head.bAssistantID = assistant;
		Sfs.ReceiveFromServer(Convert.ToBase64String(DataParse.DataPackage(head).Concat(body).ToArray()));
		Host.Frames(2);
	}

	public static void Receive<T>(int main, int assistant, T message) where T : struct
	{
		Receive(main, assistant, DataParse.DataPackage(message));
	}

	// The messages the client has sent, decoded: main id, assistant id and body.
	public static List<Tuple<int, int, byte[]>> Sent()
	{
		List<KeyValuePair<string, string>> frames;
		lock (Sfs.Sent) frames = Sfs.Sent.ToList();
		return frames.Select(f =>
		{
			byte[] body;
			NetMessageHead head = DataParse.AnalysisData<NetMessageHead>(DataParse.ReceiveData(f.Value, out body));
			return Tuple.Create(head.bMainID, head.bAssistantID, body);
		}).ToList();
	}

	public static byte[] LastSent(int main, int assistant)
	{
		return Sent().LastOrDefault(m => m.Item1 == main && m.Item2 == assistant)?.Item3;
	}

	public static char[] Chars(string s, int len)
	{
		return DataParse.InitCharArray(s.ToCharArray(), len, '\0');
	}
}
