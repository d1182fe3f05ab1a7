/*
 * Numeric tags that identify each message type on the wire. CS_ tags, 0 to 22, mark
 * client-to-server messages; SC_ tags start at 0x10000001 and mark server-to-client ones. Send
 * lets only tag 0 through before user info arrives, and scan skips XOR decoding only for
 * SC_VALIDATION_CODE.
 */
namespace RenbeDor {
	public class MessageTags {
		/// <summary>
		/// The only tag Send writes before isReceivedUserInfo is set; SCValidationCode sends it
		/// right after storing the key.
		/// </summary>
		public const int CS_CLIENT_INFO = 0;
		public const int CS_INIT_REQ = 1; 
		public const int CS_PING_REQ = 2;
		public const int CS_JOIN_REQ = 3;
		public const int CS_UN_JOIN_REQ = 4;
		public const int CS_ANS_QUES = 5;
		public const int CS_POPUP_CHOICE = 6;
		public const int CS_UPDATE_TOKEN_REQ = 7;
		public const int CS_SHOP_LIST_REQ = 8;
		public const int CS_CARD_TOPUP = 9;
		public const int CS_RANK_REQ = 10;
		public const int CS_OFFLINE_BEST_SCORE = 11;
		public const int CS_FB_INVITE_FRIEND_RESULT = 12;
		public const int CS_MESSAGE_OK_CLICK = 13;
		public const int CS_CHAT = 14;
		public const int CS_ON_CHAT = 15;
		public const int CS_OFF_CHAT = 16;
		public const int CS_MORE_GAME = 17;
		public const int CS_LOGIN_FB = 18;
		public const int CS_SAVE_GAME_SCORE = 19;
		public const int CS_FULL_ADS_REQ = 20;
		public const int CS_INAPP_SKU_CONFIRM = 21;
		public const int CS_FB_POST_SCREENSHOT_RESULT = 22;		
		
		public const int SC_VALIDATION_CODE = 268435457; // 0x10000001
		public const int SC_USER_INFO = 268435458;
		/// <summary>
		/// MessageFactory has no case for this tag, so such frames with application id 0 yield null
		/// and are dropped.
		/// </summary>
		public const int SC_PING_RSP = 268435459;
		public const int SC_START_TIME = 268435460;
		public const int SC_JOIN_OK = 268435461;
		public const int SC_UN_JOIN_OK = 268435462;
		public const int SC_PRE_START = 268435463;
		public const int SC_NEXT_QUESTION = 268435464;
		public const int SC_MESSAGE = 268435465;
		public const int SC_ANSWER_QUESTION = 268435466;
		public const int SC_END_DAU_TRUONG = 268435467;
		public const int SC_FORCE_UNJOIN_DT = 268435468;
		public const int SC_LOGIN_FAIL = 268435469;
		public const int SC_SHOP_LIST_RSP = 268435470;
		public const int SC_TOOLTIP = 268435471;
		public const int SC_TASK = 268435472;
		public const int SC_RANK_RSP = 268435473;
		public const int SC_RECEIVED_BEST_SCORE = 268435474;
		public const int SC_CHAT = 268435475;
		/// <summary>
		/// The value one below this, between SC_CHAT and here, has no tag.
		/// </summary>
		public const int SC_MORE_GAMES = 268435477;
		public const int SC_FB_LOGIN_RSP = 268435478;
		public const int SC_ON_OFF_ADMOB = 268435479;
		public const int SC_END_GAME_POPUP_SETTING = 268435480;
		public const int SC_ON_OFF_TOPUP = 268435481;
		public const int SC_POPUP_MESSAGE = 268435482;
		public const int SC_MINI_ADS = 268435483;
	}
}
