/*
 * One leaderboard row; the constructor parameters follow the order in which SCRankRsp reads them
 * from the wire.
 */
namespace RenbeDor
{
	public class RankItem
	{
		public int usertype;
		public string username;
		public string fullname;
		public int score;
		public RankItem (int usertype,string username,string fullname,int score)
		{
			this.usertype = usertype;
			this.username = username;
			this.fullname = fullname;
			this.score = score;
		}
	}
}
