// Stand-in for the game's online server and its client (OnlineController, OnlineSettings): an
// in-memory server that keeps what the game sends it and answers from that and from the request.
// It knows the players that sent it their progress, the championship contests (dated around the
// time it started, so that every contest state occurs) and the times sent for them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnlineSettings
{
	/// <summary>The server lists no player.</summary>
	public static bool IsBlackUser()
	{
		return OnlineController.Instance.IsListed(PlatformUtil.Instance.Sys_GetIMEI());
	}
}

public class OnlineController
{
	// The SMS pay ways: MM, CU, CT, CM.
	private const int SMS_WAYS = 1 | 2 | 4 | 8;
	private const int AWARD_ROWS = 4;
	private static readonly int[] AWARD_COINS = { 5000, 3000, 1000 };

	private class Player
	{
		public string name;
		public int skillPoint;
		public readonly Dictionary<int, float> records = new Dictionary<int, float>();
	}

	private class Contest
	{
		public int id;
		public string name;
		public DateTime begin, end;
		public int trackId, laps, dir, costType, costValue, skillPoint;
		public readonly Dictionary<string, KeyValuePair<string, float>> times = new Dictionary<string, KeyValuePair<string, float>>();
		public readonly List<EntityAwardRankAIInfo> rivals = new List<EntityAwardRankAIInfo>();
	}

	private static OnlineController instance;

	private readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	private readonly List<Contest> contests = new List<Contest>();
	private readonly HashSet<string> blackList = new HashSet<string>();
	private TimeSpan passed = TimeSpan.Zero;

	public static OnlineController Instance
	{
		get
		{
			if (instance == null)
				instance = new OnlineController(DateTime.Now);
			return instance;
		}
	}

	/// <summary>Tests: a fresh server whose contests are dated around the time given.</summary>
	public static void Reset(DateTime now)
	{
		instance = new OnlineController(now);
	}

	private OnlineController(DateTime now)
	{
		AddContest("Open Cup", now.AddDays(-2), now.AddDays(5), 0, 2, 0, 1, 500, 1);
		AddContest("Night Trophy", now.AddDays(3), now.AddDays(10), 2, 3, 1, 0, 0, 10);
		AddContest("City Sprint", now.AddDays(-7), now.AddHours(-2), 1, 2, 1, 1, 300, 0);
		AddContest("Winter Grand Prix", now.AddDays(-14), now.AddDays(-3), 3, 3, 0, 1, 1000, 2);
		string[] names = { "Blaze", "Comet", "Drift", "Vortex" };
		foreach (Contest contest in contests)
			for (int i = 0; i < names.Length; i++)
			{
				if (contest.begin < now)
					contest.times[names[i]] = new KeyValuePair<string, float>(names[i], 80f + 7.5f * i + contest.id);
				EntityAwardRankAIInfo rival = new EntityAwardRankAIInfo();
				rival.aiName = names[i];
				rival.skillPoint = 2000 * (i + 1);
				rival.carId = CarInfoData.datas[2 + i].GID;
				rival.aiIcon = (i + 1).ToString();
				contest.rivals.Add(rival);
			}
	}

	private void AddContest(string name, DateTime begin, DateTime end, int trackId, int laps, int dir, int costType, int costValue, int skillPoint)
	{
		Contest contest = new Contest();
		contest.id = contests.Count;
		contest.name = name;
		contest.begin = begin;
		contest.end = end;
		contest.trackId = trackId;
		contest.laps = laps;
		contest.dir = dir;
		contest.costType = costType;
		contest.costValue = costValue;
		contest.skillPoint = skillPoint;
		contests.Add(contest);
	}

	/// <summary>Tests: the server's clock moves on, as the days pass.</summary>
	public void PassTime(TimeSpan span)
	{
		passed += span;
	}

	private DateTime Now
	{
		get { return DateTime.Now + passed; }
	}

	private static string UserId
	{
		get { return PlatformUtil.Instance.Sys_GetIMEI(); }
	}

	public bool IsListed(string userId)
	{
		return blackList.Contains(userId);
	}

	/// <summary>Sends the player's progress: name, skill points, level and exam records.</summary>
	public void UpdateAll()
	{
		Player player;
		if (!players.TryGetValue(UserId, out player))
			players[UserId] = player = new Player();
		player.name = GameSettings.HeroName;
		player.skillPoint = ArchiveInfoManager.SkillPoint;
		foreach (LevelInfo level in LevelInfoData.datas)
			if (level.RecordTime > 0)
				player.records[level.Id] = level.RecordTime;
	}

	public void QuerySmsSupport(RequestSmsSupport request, Action<object, object, int> callback)
	{
		ResponseSmsSupport response = new ResponseSmsSupport();
		response.support = (request.pluginId & SMS_WAYS) != 0;
		callback(request, response, 0);
	}

	/// <summary>
	/// The players it knows, best first, each with the value of the tab: skill points, or the
	/// record time of the level (or exam) given.
	/// </summary>
	public List<KeyValuePair<string, float>> QueryRanking(ViewOnline.TabEnum tab, int levelId)
	{
		List<KeyValuePair<string, float>> rows = new List<KeyValuePair<string, float>>();
		foreach (Player player in players.Values)
		{
			float time;
			if (tab == ViewOnline.TabEnum.Skill)
				rows.Add(new KeyValuePair<string, float>(player.name, player.skillPoint));
			else if (player.records.TryGetValue(levelId, out time))
				rows.Add(new KeyValuePair<string, float>(player.name, time));
		}
		if (tab == ViewOnline.TabEnum.Skill)
			rows.Sort((a, b) => b.Value.CompareTo(a.Value));
		else
			rows.Sort((a, b) => a.Value.CompareTo(b.Value));
		return rows;
	}

	/// <summary>A player's time for a contest: only an open contest takes it, and only a better one.</summary>
	public void SendAwardRankResult(int contestId, float time)
	{
		Contest contest = contests[contestId];
		if (Now < contest.begin || Now >= contest.end)
			return;
		KeyValuePair<string, float> best;
		if (!contest.times.TryGetValue(UserId, out best) || time < best.Value)
			contest.times[UserId] = new KeyValuePair<string, float>(GameSettings.HeroName, time);
	}

	/// <summary>
	/// The contests as the client sees them now: state 0 before the start, 1 open, 2 ended and
	/// being judged (a day), 3 judged with awards for the first three; the best times first and
	/// this player's row last.
	/// </summary>
	public List<EntityAwardRank> QueryAwardRanks()
	{
		List<EntityAwardRank> list = new List<EntityAwardRank>();
		DateTime now = Now;
		foreach (Contest contest in contests)
		{
			EntityAwardRank entity = new EntityAwardRank();
			entity.id = contest.id;
			entity.name = contest.name;
			entity.state = now < contest.begin ? 0 : now < contest.end ? 1 : now < contest.end.AddDays(1) ? 2 : 3;
			entity.matchBegin = contest.begin;
			entity.matchEnd = contest.end;
			entity.trackId = contest.trackId;
			entity.trackLap = contest.laps;
			entity.trackDir = contest.dir;
			entity.costType = contest.costType;
			entity.costValue = contest.costValue;
			entity.skillPoint = contest.skillPoint;
			entity.ai = new EntityAwardRankAI();
			entity.ai.aiList = new List<EntityAwardRankAIInfo>(contest.rivals);

			List<KeyValuePair<string, KeyValuePair<string, float>>> ranked = new List<KeyValuePair<string, KeyValuePair<string, float>>>(contest.times);
			ranked.Sort((a, b) => a.Value.Value.CompareTo(b.Value.Value));
			EntityAwardRankResult mine = new EntityAwardRankResult();
			mine.isUser = true;
			mine.matchNo = 0;
			mine.userName = GameSettings.HeroName;
			for (int i = 0; i < ranked.Count; i++)
			{
				EntityAwardRankResult result = ranked[i].Key == UserId ? mine : new EntityAwardRankResult();
				result.isUser = ranked[i].Key == UserId;
				result.matchNo = i + 1;
				result.matchTime = ranked[i].Value.Value;
				result.userName = ranked[i].Value.Key;
				if (entity.state == 3 && i < AWARD_COINS.Length)
				{
					result.awardCoin = AWARD_COINS[i];
					result.award = string.Format(i18n.GetString(EntityAwardRank.AWARD_TEXT_ID), AWARD_COINS[i]);
				}
				if (result != mine && entity.results.Count < AWARD_ROWS)
					entity.results.Add(result);
			}
			entity.results.Add(mine);
			list.Add(entity);
		}
		return list;
	}
}
