/*
 * Turns one decoded frame into a MessageIn by reading the tag at bytes 4–7 and the application id
 * at bytes 8–11. Frames with application id 0 are matched by tag here, and any other id goes to
 * MessageFactoryExt. A null result means scan queues nothing for the frame.
 */
namespace RenbeDor {
public class MessageFactory {

	public MessageFactory () {}

	public static MessageIn execute (byte[] data) {
		int tag = Utils.getInt (data[4], data[5], data[6], data[7]);
		int appId = Utils.getInt (data[8],data[9],data[10],data[11]);
		if (appId == 0) {
		switch (tag) {
				case MessageTags.SC_VALIDATION_CODE : return new SCValidationCode (data);
				case MessageTags.SC_USER_INFO : return new SCUserInfo(data);
				case MessageTags.SC_SHOP_LIST_RSP : return new SCShopListRsp(data);
				case MessageTags.SC_MORE_GAMES: return new SCMoreGame(data);
				case MessageTags.SC_FB_LOGIN_RSP : return new SCFacebookLoginRsp(data);
				case MessageTags.SC_RANK_RSP : return new SCRankRsp(data);
				case MessageTags.SC_ON_OFF_ADMOB : return new SCOnOffAdmob(data);
				// The setting message is parsed, but null is returned, so nothing is queued for
				// it.
				case MessageTags.SC_END_GAME_POPUP_SETTING : new SCEndGamePopupSetting(data);return null;
				case MessageTags.SC_TASK : return new SCTask(data);
				case MessageTags.SC_POPUP_MESSAGE : return new SCPopupMessage(data);
				case MessageTags.SC_MINI_ADS : return new SCMiniAds(data);
			}
		} else {
			return MessageFactoryExt.execute (data);
		}
		
		return null;
	}
}
}
