/*
 * Runs the chat at a game table. Outgoing text can be a preset phrase, an emoticon code or free
 * text. SendMessage blocks match rooms and then calls SendBtn, which sends on the channel set by
 * GameChatEnum: public, private or speaker (LABA). Each Add...Message method trims the shared
 * messages list to 20 and builds a ChatMessage with an HH:MM:SS time, masking filtered words in
 * player text. AddMessageToList turns the entry into color-tagged strings, finds any emoticon
 * index and the speaker's relative seat, and passes them to the HSGameUIButtons component on "UI
 * Root".
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class TELNENEX_Chat  {

    /// <summary>
    /// Set by the constructor. SendBtn uses it for public chat and speaker messages, and for
    /// private messages when SmartFox is not connected.
    /// </summary>
    private CommonParent Form;

     public TELNENEX_Chat(CommonParent form)
    {
        UnityEngine.Debug.LogError("TELNENEX_Chat Init");
        this.Form = form;
        
    }

   /// <summary>
   /// Shared history of ChatMessage objects. Each Add method removes index 0 when 20 or more are
   /// stored before adding, so 20 stored becomes 19 and then 20 again.
   /// </summary>
   private ArrayList messages = new ArrayList();

   /// <summary>
   /// Outgoing channels. LABA sends through the room speaker and lowers GlobalClass.LabaCount by
   /// one.
   /// </summary>
   private enum ChatEnum
   {
       PUBLIC_CHAT,
       PRIVATE_CHAT,
       LABA,
   }

	/// <summary>
	/// Picks the channel in SendBtn and starts as PUBLIC_CHAT, the enum's zero value.
	/// </summary>
	private ChatEnum GameChatEnum; 

	private bool ShowSelectChatEnum = false;

	private bool ShowSelectFriends = false;

	private bool SetFocusControl = false;
	//聊天消息内容
	private string msg = "";
	/// <summary>
	/// msg and msg1 are scratch outputs of AddMessageToList. msg is the header that opens a color
	/// tag, and msg1 is the body that closes it with [-].
	/// </summary>
	private string msg1 = "";
	/// <summary>
	/// Set by AddMessageToList for public and private chat only, and decides whether a seat is
	/// looked up.
	/// </summary>
	private bool isChat = false;
	/// <summary>
	/// Text about to be sent. The SendMessage overloads fill it, and SendBtn clears it only after
	/// dispatching.
	/// </summary>
	string TalkContent = string.Empty;

	/// <summary>
	/// Compared with each friend's NUL-trimmed userNick; when empty, a private send is dropped.
	/// </summary>
	public string SelectFriendName = string.Empty;
	
	private List<MessageStruct.FriendInfo> tempFriendList = new List<MessageStruct.FriendInfo>();

    /// <summary>
    /// Sixteen emoticon codes, indexes 0 to 15 for SendEmoticon. AddMessageToList also matches
    /// incoming text against these exact strings.
    /// </summary>
    private string[] ChatToEmoticon =
    { 
		 
	   "&哭&【发自手机】",
       "&惊讶&【发自手机】",
	   "&流汗&【发自手机】",
	   "&高兴&【发自手机】",
	   "&鄙视&【发自手机】",
	   "&折磨&【发自手机】",
	   "&对不起&【发自手机】",
	   "&厉害&【发自手机】",
	   "&拜拜&【发自手机】",
	   "&咒骂&【发自手机】",
	   "&疑问&【发自手机】",
	   "&发怒&【发自手机】",
	   "&抓狂&【发自手机】",
	   "&谢谢&【发自手机】",
	   "&祈祷&【发自手机】",
	   "&呲牙&【发自手机】",
    }; 

    /// <summary>
    /// Preset phrases, indexes 0 to 6 for SendMessage(int).
    /// </summary>
    private string[] DefaultMessages = { "大家好，请多多关照【发自手机】",
                                        "快点吧，牌都长蘑菇了【发自手机】",
                                        "不好意思，出错牌了【发自手机】",
                                        "牌技不错，下局继续【发自手机】",
                                        "不带这么欺负人的【发自手机】",
                                        "君子报仇，下局不晚【发自手机】",
                                        "网速不给力，刚断线了【发自手机】"
                                       };

	public void Draw () {
	}

	/// <summary>
	/// Drops empty text, or text whose Common.GetByteLengthOfString length is 256 or more, leaving
	/// it in TalkContent.
	/// </summary>
	void SendBtn()
	{
		if(TalkContent.Length <= 0) 
			return;

		if (Common.GetByteLengthOfString(TalkContent) >= 256)
			return;

		if(GameChatEnum == ChatEnum.PRIVATE_CHAT)
		{
			var selectName = new MessageStruct.FriendInfo();
			// Finds the friend whose NUL-trimmed userNick equals SelectFriendName, to get the
			// loginName the private message goes to.
			selectName = GlobalClass.MyFriendList.Find (item => new string(item.userNick).Trim('\0').Equals(SelectFriendName.ToString()));

			if (SelectFriendName.Length <=0 )
				return;
				
			// The sender's own copy is added to the chat under the current player's nickname
			// before sending.
			AddPrivateChatMessage(GlobalClass.CurrentPlayer.NickName, TalkContent,0);
			SmartFox tempsmartfox = new SmartFox();
			// Sends through the static SmartFox connection when it is up, otherwise through Form.
			if( SmartFox.IsConnected)					SmartFox.SendChatMessage (TalkContent ,selectName.loginName);
			else										Form.SendChatMessage(TalkContent,selectName.loginName);
		}
		else if(GameChatEnum == ChatEnum.PUBLIC_CHAT)
		{
			Form.SendGameChat(TalkContent,GlobalClass.CurrentPlayer.NickName);
		}
		else if(GameChatEnum == ChatEnum.LABA)
		{
			// Speaker messages carry the account rather than the nickname.
			Form.SendRoomSpeakerMsg (TalkContent,GlobalClass.CurrentPlayer.Account);
			GlobalClass.LabaCount --;
		}
		else
			return;

		// Reached only after a channel was used; each early return leaves the text in place.
		TalkContent = string.Empty;
	}

	void ShowFriends(int id)
	{

	                UnityEngine.Debug.Log("ShowFriends");
	}
	
	/// <summary>
	/// Strips NUL padding and all spaces from system notices. In a match room the method returns
	/// after the cap check, so the notice is neither stored nor shown.
	/// </summary>
	public void AddSystemMessage(string message)
	{
		UnityEngine.Debug.Log("AddSystemMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
					
		if(GlobalClass.CurrentRoomInfo.bMatchRoom == true)
			return;

		ChatMessage newMessage = new ChatMessage();	
		newMessage.type = ChatMessage.ChatType.SYSTEM;
		newMessage.name = "【系统消息】";
		string time = "   ";
		// The time is three spaces plus zero-padded HH:MM:SS, so 7:05:42 gives "   07:05:42". Each
		// part reads DateTime.Now separately.
		if(System.DateTime.Now.Hour > 9)
			time = time + System.DateTime.Now.Hour;
		else
			time = time + "0" + System.DateTime.Now.Hour;
		time = time + ":";
		if(System.DateTime.Now.Minute > 9)
			time = time + System.DateTime.Now.Minute;
		else
			time = time + "0" + System.DateTime.Now.Minute;
		time = time + ":";
		if(System.DateTime.Now.Second > 9)
			time = time + System.DateTime.Now.Second;
		else
			time = time + "0" + System.DateTime.Now.Second;
		newMessage.time = time;
		newMessage.message = message.ToString().Trim('\0').Replace(" ", string.Empty);
		messages.Add(newMessage);	
		AddMessageToList(newMessage, message);
	}

	public void AddPublicChatMessage(string name ,string message)
	{
		UnityEngine.Debug.Log("AddPublicChatMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}

        UserInfo user = new UserInfo();
        // Finds the speaker among room users by exact nickname; a positive IsVIP there sets the
        // message's VIP flag.
        user = GlobalClass.RoomUsersList.Find(item => item.NickName.Equals(name));

        ChatMessage newMessage = new ChatMessage();
        newMessage.type = ChatMessage.ChatType.PUBLICCHAT;
        string time = "   ";
		if(System.DateTime.Now.Hour > 9)
			time = time + System.DateTime.Now.Hour;
		else
			time = time + "0" + System.DateTime.Now.Hour;
		time = time + ":";
		if(System.DateTime.Now.Minute > 9)
			time = time + System.DateTime.Now.Minute;
		else
			time = time + "0" + System.DateTime.Now.Minute;
		time = time + ":";
		if(System.DateTime.Now.Second > 9)
			time = time + System.DateTime.Now.Second;
		else
			time = time + "0" + System.DateTime.Now.Second;
        newMessage.time = time;
        // Strips spaces and NUL padding from the name, which AddMessageToList later compares with
        // desk nicknames to find the seat.
        newMessage.name = name.ToString().Trim('\0').Replace(" ", string.Empty);

		// GameFilter is a '|'-separated word list, and each non-empty word becomes that many
		// asterisks: filter "ab" turns "xaby" into "x**y". Empty entries only trim NULs. Split
		// returns at least one entry, so newMessage.message is set.
		string[] filters = GlobalClass.GameFilter.Split('|');
		for (int i = 0;i < filters.Length;i ++)
		{
			message   = filters[i].Length == 0 ? message.ToString().Trim('\0') : message.ToString().Trim('\0').Replace(filters[i], new string('*', filters[i].Length));
			newMessage.message = message;
		}
		    if (user.IsVIP > 0)
		    {
			    newMessage.IsVIP = true;
		    }
		
		messages.Add(newMessage);
		

		AddMessageToList(newMessage, message);
	}

	
	/// <summary>
	/// Same timestamp and masking as public chat, without the VIP lookup; the name is kept
	/// unchanged.
	/// </summary>
	public void AddPrivateChatMessage(string name, string message,int flag)
	{
		UnityEngine.Debug.Log("AddPrivateChatMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
		
		ChatMessage newMessage = new ChatMessage();
		newMessage.type = ChatMessage.ChatType.PRIVATECHAT;
		newMessage.name = name;
		string time = "   ";
		if(System.DateTime.Now.Hour > 9)
			time = time + System.DateTime.Now.Hour;
		else
			time = time + "0" + System.DateTime.Now.Hour;
		time = time + ":";
		if(System.DateTime.Now.Minute > 9)
			time = time + System.DateTime.Now.Minute;
		else
			time = time + "0" + System.DateTime.Now.Minute;
		time = time + ":";
		if(System.DateTime.Now.Second > 9)
			time = time + System.DateTime.Now.Second;
		else
			time = time + "0" + System.DateTime.Now.Second;
		newMessage.time = time;
		// Masking also rewrites message, so AddMessageToList gets the filtered text as str.
		string[] filters = GlobalClass.GameFilter.Split('|');
		for (int i = 0;i < filters.Length;i ++)
		{
			message   = filters[i].Length == 0 ? message.ToString().Trim('\0') : message.ToString().Trim('\0').Replace(filters[i], new string('*', filters[i].Length));
			newMessage.message = message;
		}
		
		messages.Add(newMessage);
		AddMessageToList(newMessage, message);
	}
	
	/// <summary>
	/// Follows the private-chat path, but AddMessageToList does no seat lookup because LABA does
	/// not set isChat.
	/// </summary>
	public void AddLabaMessage(string name, string message)
	{
		UnityEngine.Debug.Log("AddLabaMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
		
		ChatMessage newMessage = new ChatMessage();
		newMessage.type = ChatMessage.ChatType.LABA;
		newMessage.name = name;
		string time = "   ";
		if(System.DateTime.Now.Hour > 9)
			time = time + System.DateTime.Now.Hour;
		else
			time = time + "0" + System.DateTime.Now.Hour;
		time = time + ":";
		if(System.DateTime.Now.Minute > 9)
			time = time + System.DateTime.Now.Minute;
		else
			time = time + "0" + System.DateTime.Now.Minute;
		time = time + ":";
		if(System.DateTime.Now.Second > 9)
			time = time + System.DateTime.Now.Second;
		else
			time = time + "0" + System.DateTime.Now.Second;
		newMessage.time = time;
		string[] filters = GlobalClass.GameFilter.Split('|');
		for (int i = 0;i < filters.Length;i ++)
		{
			message   = filters[i].Length == 0 ? message.ToString().Trim('\0') : message.ToString().Trim('\0').Replace(filters[i], new string('*', filters[i].Length));
			newMessage.message = message;
		}
		
		messages.Add(newMessage);

		AddMessageToList(newMessage, message);
	}
	
	public void AddPlayerJoinMessage(string message)
	{
		UnityEngine.Debug.Log("AddPlayerJoinMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
		
		// The two-argument constructor sets the type and leaves name and message empty with time
		// unset, so the display strings carry only tags. The text reaches the UI as the str
		// argument.
		ChatMessage newMessage = new ChatMessage(ChatMessage.ChatType.JOIN, message);	
		messages.Add(newMessage);

		AddMessageToList(newMessage, message);
	}
	
	public void AddPlayerLeftMessage(string message)
	{
		UnityEngine.Debug.Log("AddPlayerLeftMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
		
		// Same as the join path, with the LEAVE type.
		ChatMessage newMessage = new ChatMessage(ChatMessage.ChatType.LEAVE, message);	
		messages.Add(newMessage);

		AddMessageToList(newMessage, message);
	}

	/// <summary>
	/// idx must be 0 to 15; the code then goes through the same checks as typed text.
	/// </summary>
	public void SendEmoticon(int idx)
	{
		SendMessage (ChatToEmoticon[idx]);
	}

	/// <summary>
	/// Loads TalkContent and ignores empty input. In a match room it queues an information box
	/// instead of sending.
	/// </summary>
	public void  SendMessage(string msg)
	{
		TalkContent = msg;

		if(TalkContent.Length <= 0) 
			return;
		
		if(GlobalClass.CurrentRoomInfo.bMatchRoom == true)
		{
			MessageBufferStruct tempMsg = new MessageBufferStruct();
			tempMsg.MsgType = MsgDialogType.Infomation;
			tempMsg.Msg = "比赛场不允许聊天！";
			GlobalClass.MsgBox.AddToBuffer(tempMsg);
			return;
		}

		SendBtn();
	}

	/// <summary>
	/// Same checks as the string overload, using a DefaultMessages preset; msgIdx must be 0 to 6.
	/// </summary>
	public void  SendMessage(int msgIdx)
	{
		TalkContent = DefaultMessages[msgIdx];

		if(TalkContent.Length <= 0) 
			return;

		if(GlobalClass.CurrentRoomInfo.bMatchRoom == true)
		{
			MessageBufferStruct tempMsg = new MessageBufferStruct();
			tempMsg.MsgType = MsgDialogType.Infomation;
			tempMsg.Msg = "比赛场不允许聊天！";
			GlobalClass.MsgBox.AddToBuffer(tempMsg);
			return;
		}

     	SendBtn();
	}

    /// <summary>
    /// Settlement notices keep their text unmasked and, unlike system notices, are also shown in
    /// match rooms.
    /// </summary>
    public void AddPublicJiesuanMessage(string message)
    {
	UnityEngine.Debug.Log("AddPublicJiesuanMessage : "+message);
		if (messages.Count >= 20)
		{
			messages.RemoveAt(0);
		}
					

		ChatMessage newMessage = new ChatMessage();	
		newMessage.type = ChatMessage.ChatType.JIESUAN;
		newMessage.name = "【结算信息】";
		string time = "   ";
		if(System.DateTime.Now.Hour > 9)
			time = time + System.DateTime.Now.Hour;
		else
			time = time + "0" + System.DateTime.Now.Hour;
		time = time + ":";
		if(System.DateTime.Now.Minute > 9)
			time = time + System.DateTime.Now.Minute;
		else
			time = time + "0" + System.DateTime.Now.Minute;
		time = time + ":";
		if(System.DateTime.Now.Second > 9)
			time = time + System.DateTime.Now.Second;
		else
			time = time + "0" + System.DateTime.Now.Second;
		newMessage.time = time;
		newMessage.message = message.ToString();
		messages.Add(newMessage);	
		AddMessageToList(newMessage, message);
    }

	/// <summary>
	/// The header gets a hex color tag chosen by type, and the body closes it. Both are forwarded
	/// with the raw str.
	/// </summary>
	private void AddMessageToList(ChatMessage cM,string str)
	{
		isChat = false;
		switch (cM.type)
			{
				case ChatMessage.ChatType.JIESUAN  :
                    msg = "[49e6eb]" + cM.name + "    " + cM.time;
                    msg1 = cM.message + "[-]";
                    break;
				case ChatMessage.ChatType.SYSTEM  :
		               msg = "[d012a4]" + cM.name +"    " + cM.time;
                       msg1 = cM.message + "[-]";
					   break;
				case ChatMessage.ChatType.PUBLICCHAT  :
					   msg = "[9fa9fd]" + cM.name + "    "  + cM.time;
                       msg1 = cM.message + "[-]";
					   isChat = true;
					   break;
				case ChatMessage.ChatType.PRIVATECHAT :
					   msg = "[9fa9fd]" + cM.name + "    "  + cM.time;
                       msg1 = cM.message + "[-]";
					   isChat = true;
					   break;
				case ChatMessage.ChatType.LABA        :
					   msg = "[b3e200]" + cM.name + "    "  + cM.time;
                       msg1 = cM.message + "[-]";
					   break;
				case ChatMessage.ChatType.JOIN        :
					   msg = "[d012a4]" + cM.name + "    " + cM.time ;
                       msg1 = cM.message + "[-]";
					   break;
				case ChatMessage.ChatType.LEAVE       :
					   msg = "[d012a4]" + cM.name + "    "  + cM.time ;
                       msg1 = cM.message + "[-]";
					   break;
				default       :
					       break;
			}
		// Stays -1 unless str exactly equals one emoticon code.
		int idx = -1;
		for (int i = 0; i < ChatToEmoticon.Length; i++) 
		{
			if(str == ChatToEmoticon[i])
			{
				idx = i;
				break;
			}
		}
		int seatid = -1;

		if( isChat == true)
		{
			// The seat is relative to the local player: (theirs - mine + 4) % 4, so mine 3 and
			// theirs 1 gives 2, and the player's own message gives 0. It stays -1 when no seated
			// user has that name.
			for(int i = 0; i < GlobalClass.CurrenDeskInfo.UserList.Length; i++)
			{
				if(GlobalClass.CurrenDeskInfo.UserList[i] != null && cM.name == GlobalClass.CurrenDeskInfo.UserList[i].NickName)
				{
					seatid = ((int)GlobalClass.CurrenDeskInfo.UserList[i].DeskIndex - (int)GlobalClass.CurrentPlayer.DeskIndex + 4) %4;
					break;
				}
			}
		} 
        GameObject UI_Root = GameObject.Find("UI Root");                   //根对象
        HSGameUIButtons c_btn = UI_Root.GetComponent<HSGameUIButtons>();  //根对象上的组件
        c_btn.AddChatMessage(msg, msg1, isChat, str, idx, seatid);
	}

	/// <summary>
	/// One stored chat entry; time holds the padded string built by the Add methods.
	/// </summary>
	class ChatMessage {
		public enum ChatType  {
			IGNORE,
			SYSTEM,
			PUBLICCHAT,
			PRIVATECHAT,
			LABA,     
			JOIN,
			LEAVE,
            JIESUAN,
		}
		
		public ChatType type;
		
		public string name;

		public string time;

		public string message;

		public int flag;

        public bool IsVIP;

		/// <summary>
		/// IGNORE matches no formatting case in AddMessageToList.
		/// </summary>
		public ChatMessage() {	
			type = ChatType.IGNORE;
			name = string.Empty;
			message = string.Empty;
            IsVIP = false;
		}
		
		public ChatMessage(ChatType type, string message) {
			this.type = type;
			this.name = string.Empty;
			this.message = string.Empty;
            IsVIP = false;
		}
	}


	
}
