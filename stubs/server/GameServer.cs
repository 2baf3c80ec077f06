// The plain stand-in for the game's server (not the real server): answers every path the client posts to,
// on http://127.0.0.1:PORT/, with the reply envelope and fields its handlers read. State is in memory, or in a JSON file when one is given.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Fields = System.Collections.Generic.Dictionary<string, string>;

namespace ParentServer;

public class GameServer
{
	record Reply(string Code, string Msg, JsonNode Args);

	class User
	{
		public string Id, Tel, Pwd, Uid, Name;
		public int? Pic, Age1, Age2, Sex, Guide;
		public HashSet<string> Games = new(), TestsDone = new();
		public Dictionary<string, JsonObject> Last = new();   // game id ("4:scene" for game 4) -> stored result reply
		public Dictionary<int, Card> Cards = new();            // owned task cards
		public Dictionary<string, string> EasyChoices = new();
		public Dictionary<string, (string Url, string VideoId)> Records = new();
	}

	class Card { public int Total, Continue; public DateTime? Done; }

	record State(Dictionary<string, User> Users, Dictionary<string, string> Tokens);   // what the data file keeps

	static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };
	static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");
	static readonly int[] AllCards = { 1, 2, 3, 4, 5, 6, 7, 8 }, OwnedCards = { 1, 2, 3, 4 };

	readonly HttpListener listener = new();
	readonly TextWriter console;
	readonly object gate = new();
	readonly Dictionary<string, Func<Fields, Reply>> routes;
	readonly Dictionary<string, User> users = new();
	readonly Dictionary<string, string> tokens = new(), codes = new();
	readonly string data;
	string saved;
	int nextId = 10001;
	Thread thread;

	public int Port { get; }
	public string BaseUrl => $"http://127.0.0.1:{Port}/";
	public int UpdateType { get; set; }

	// data: the JSON file that keeps users and tokens across runs (read here, written after each change); null keeps them in memory.
	public static GameServer Start(int port, TextWriter console, string data = null)
	{
		if (port == 0)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		var server = new GameServer(port, console, data);
		server.listener.Prefixes.Add(server.BaseUrl);
		server.listener.Start();
		server.thread = new Thread(server.Loop) { IsBackground = true, Name = "stand-in server" };
		server.thread.Start();
		return server;
	}

	public void Stop()
	{
		try { listener.Close(); } catch (ObjectDisposedException) { }
		thread?.Join(2000);
	}

	GameServer(int port, TextWriter console, string data)
	{
		Port = port;
		this.console = console;
		this.data = data;
		if (File.Exists(data))
			(users, tokens) = JsonSerializer.Deserialize<State>(File.ReadAllText(data), Json);
		routes = new()
		{
			["question/classifyList"] = f => Ok(new JsonArray(Content.ClassifyNames.Select((n, i) => (JsonNode)new JsonObject { ["classifyId"] = i + 1, ["classifyName"] = n }).ToArray())),
			["login/userAutoLogin"] = GuestLogin,
			["login/autoLogin"] = TokenLogin,
			["login/login"] = Login,
			["login/regist"] = Register,
			["login/smsSend"] = SmsSend,
			["user/userInfoGet"] = f => Ok(Profile(U(f))),
			["user/userInfoUpdate"] = ProfileUpdate,
			["user/pwdUpdate"] = PwdUpdate,
			["user/pwdFindBack"] = PwdFindBack,
			["question/todayTest"] = f => Ok(Content.TodayTests(U(f).TestsDone)),
			["question/questionList"] = f => Test(f) is int t ? Ok(Content.QuestionList(t)) : NoTest,
			["question/questionResult"] = TestResult,
			["question/sceneTestResult"] = f => { U(f).Games.Add("8"); return Ok(); },
			["task/todayTask"] = f => Ok(Tasks(U(f))),
			["task/taskFinish"] = TaskFinish,
			["gameResult/game1Result"] = f => GameResult(f, "1", Content.Game1),
			["gameResult/game2Result"] = f => GameResult(f, "2", Content.Game2),
			["gameResult/game3Result"] = f => GameResult(f, "3", Content.Game3),
			["gameResult/game4Result"] = f => GameResult(f, "4", Content.Game4),
			["gameResult/game5Result"] = f => GameResult(f, "5", Content.Game5),
			["gameResult/game6Result"] = f => GameResult(f, "6", Content.Game6),
			["gameResult/game6Content"] = f => Ok(new JsonArray(Content.Game6Lines.Select((l, i) => (JsonNode)new JsonObject { ["id"] = "" + (i + 1), ["content"] = l, ["videoUrl"] = "" }).ToArray())),
			["gameResult/game7Result"] = EasyChoice,
			["gameCase/caseList"] = f => Ok(Cases(U(f))),
			["gameCase/uploadRecordUrl"] = RecordUpload,
			["gameCase/sceneList"] = f => Ok(new JsonArray(Content.Scenes.Select(s => (JsonNode)new JsonObject { ["id"] = s.Id, ["name"] = s.Name, ["status"] = U(f).Last.ContainsKey("4:" + s.Id) ? 1 : 0 }).ToArray())),
			["lesson/userDoGames"] = f => Ok(new JsonObject { ["games"] = new JsonArray(U(f).Games.Order().Select(g => (JsonNode)new JsonObject { ["lesson"] = Content.GameLesson[g], ["game"] = g }).ToArray()) }),
			["lesson/lastGameResult"] = LastGameResult,
			["main/scheduleList"] = f => Ok(Schedule(U(f))),
			["advertisement/advList"] = f => Ok(new JsonArray(
				new JsonObject { ["advId"] = "1", ["type"] = "1", ["url"] = "parentTraining", ["picUrl"] = BaseUrl + "banner/1.png" },
				new JsonObject { ["advId"] = "2", ["type"] = "4", ["url"] = BaseUrl + "page?[token]", ["picUrl"] = BaseUrl + "banner/2.png" })),
			["client/update"] = f => Ok(new JsonObject { ["updateType"] = UpdateType, ["downloadUrl"] = BaseUrl + "download", ["content"] = UpdateType == 0 ? "" : "修复了一些问题|体验更流畅" }),
			["log/recordLog"] = f => { Log("log " + string.Join(" ", f.Select(kv => kv.Key + "=" + kv.Value))); return Ok(); },
		};
	}

	// ---- plumbing ----

	void Loop()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(_ => { lock (gate) Serve(ctx); });
		}
	}

	void Serve(HttpListenerContext ctx)
	{
		try
		{
			var seg = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
			string key = seg.Length >= 2 ? seg[^2] + "/" + seg[^1] : seg[0];
			var fields = ReadFields(ctx.Request);
			Reply reply;
			if (routes.TryGetValue(key, out var handler))
			{
				try { reply = handler(fields); }
				catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is IndexOutOfRangeException || e is OverflowException)
				{
					reply = Fail("100001", "参数格式错误");
				}
				Save();
			}
			else if (seg[^1] == "download" || seg[^1] == "page")
			{
				Send(ctx.Response, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(seg[^1] == "download" ? "stand-in update package\n" : "stand-in web page " + ctx.Request.Url.Query + "\n"));
				return;
			}
			else if (seg.Length >= 2 && seg[^2] == "banner")
			{
				Send(ctx.Response, "image/png", BlankPng);
				return;
			}
			else reply = Fail("100001", "接口不存在：" + key);
			if (key != "log/recordLog") Log($"{ctx.Request.HttpMethod} {key} -> {reply.Code}");
			var body = new JsonObject { ["resultCode"] = reply.Code, ["resultMsg"] = reply.Msg, ["args"] = reply.Args };
			Send(ctx.Response, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(body.ToJsonString(Json)));
		}
		catch (ObjectDisposedException) { }   // the listener already answered (e.g. 411) or was closed
		catch (Exception e)
		{
			Log("error: " + e.Message);
			try { ctx.Response.Abort(); } catch (Exception) { }
		}
	}

	static void Send(HttpListenerResponse res, string type, byte[] bytes)
	{
		res.StatusCode = 200;
		res.ContentType = type;
		res.ContentLength64 = bytes.Length;
		res.OutputStream.Write(bytes);
		res.Close();
	}

	// Query-string fields, then the body: url-encoded (WWWForm) or multipart.
	static Fields ReadFields(HttpListenerRequest req)
	{
		var f = new Fields();
		ParseForm(req.Url.Query.TrimStart('?'), f);
		if (!req.HasEntityBody) return f;
		string body;
		using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
		var boundary = Regex.Match(req.ContentType ?? "", "multipart/form-data.*boundary=\"?([^\";]+)");
		if (!boundary.Success) { ParseForm(body, f); return f; }
		foreach (var part in body.Split("--" + boundary.Groups[1].Value))
		{
			int head = part.IndexOf("\r\n\r\n");
			var name = head < 0 ? null : Regex.Match(part[..head], "name=\"([^\"]*)\"");
			if (name == null || !name.Success) continue;
			string value = part[(head + 4)..];
			f[name.Groups[1].Value] = value.EndsWith("\r\n") ? value[..^2] : value;
		}
		return f;
	}

	static void ParseForm(string s, Fields f)
	{
		foreach (var pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int i = pair.IndexOf('=');
			f[Unescape(i < 0 ? pair : pair[..i])] = i < 0 ? "" : Unescape(pair[(i + 1)..]);
		}
	}

	static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

	// Writes users and tokens to the data file when they differ from what it holds (via a temporary file, so a kill leaves it whole).
	void Save()
	{
		if (string.IsNullOrEmpty(data)) return;
		string json = JsonSerializer.Serialize(new State(users, tokens), Json);
		if (json == saved) return;
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(data)));
		File.WriteAllText(data + ".tmp", json);
		File.Move(data + ".tmp", data, true);
		saved = json;
	}

	void Log(string line)
	{
		lock (console) { console.WriteLine(line); console.Flush(); }
	}

	static Reply Ok(JsonNode args = null) => new("100000", "成功", args ?? new JsonObject());
	static Reply Fail(string code, string msg) => new(code, msg, new JsonObject());
	static readonly Reply NoTest = Fail("100001", "测试不存在");
	static string F(Fields f, string key) => f.TryGetValue(key, out var v) ? v : "";

	// ---- users ----

	User NewUser(string id = null)
	{
		while (id == null && users.ContainsKey("" + nextId)) nextId++;
		var u = new User { Id = id ?? "" + nextId };
		foreach (int c in OwnedCards) u.Cards[c] = new Card();
		return users[u.Id] = u;
	}

	// The user named by "userid"; an id this run has not seen (e.g. after a restart) gets an empty record.
	User U(Fields f) => users.TryGetValue(F(f, "userid"), out var u) ? u : NewUser(F(f, "userid"));

	string NewToken(User u)
	{
		string token = "tok-" + Guid.NewGuid().ToString("N")[..16];
		tokens[token] = u.Id;
		return token;
	}

	static JsonObject Session(User u, string token) => new() { ["userId"] = u.Id, ["token"] = token };

	Reply GuestLogin(Fields f)
	{
		string uid = F(f, "uid");
		var u = users.Values.FirstOrDefault(x => x.Tel == null && x.Uid == uid) ?? NewUser();
		u.Uid = uid;
		return Ok(new JsonObject { ["userId"] = u.Id });
	}

	// A token this server does not know (expired, or from a server that lost its data) is refused.
	Reply TokenLogin(Fields f)
	{
		string token = F(f, "token");
		if (!tokens.TryGetValue(token, out var id) || !users.ContainsKey(id)) return Fail("100002", "登录已过期，请重新登录");
		return Ok(Session(users[id], token));
	}

	Reply Login(Fields f)
	{
		var u = users.Values.FirstOrDefault(x => x.Tel != null && x.Tel == F(f, "tel"));
		if (u == null) return Fail("100002", "用户不存在");
		if (u.Pwd != F(f, "password")) return Fail("100004", "账号或者密码错误");
		return Ok(Session(u, NewToken(u)));
	}

	Reply Register(Fields f)
	{
		string tel = F(f, "tel"), pwd = F(f, "password");
		if (tel == "" || pwd == "") return Fail("100001", "手机号和密码不能为空");
		if (users.Values.Any(x => x.Tel == tel)) return Fail("100001", "该手机号已注册");
		if (!codes.TryGetValue(tel, out var code) || code != F(f, "checkcode")) return Fail("100005", "验证码错误");
		codes.Remove(tel);
		var u = NewUser();
		u.Tel = tel;
		u.Pwd = pwd;
		u.Uid = F(f, "uid");
		return Ok(Session(u, NewToken(u)));
	}

	Reply SmsSend(Fields f)
	{
		string tel = F(f, "tel").Trim();
		if (tel == "") return Fail("100001", "请输入手机号码");
		codes[tel] = Random.Shared.Next(100000, 1000000).ToString();
		Log($"SMS to {tel}: code {codes[tel]}");
		return Ok();
	}

	Reply PwdFindBack(Fields f)
	{
		var u = users.Values.FirstOrDefault(x => x.Tel != null && x.Tel == F(f, "tel").Trim());
		if (u == null) return Fail("100002", "用户不存在");
		Log($"SMS to {u.Tel}: password {u.Pwd}");
		return Ok();
	}

	Reply PwdUpdate(Fields f)
	{
		var u = U(f);
		if (u.Tel == null) return Fail("100002", "用户不存在");
		if (u.Pwd != F(f, "oldpwd")) return Fail("100004", "原密码错误");
		if (F(f, "newpwd") == "") return Fail("100001", "新密码不能为空");
		u.Pwd = F(f, "newpwd");
		return Ok();
	}

	int Score(User u) => 10 * u.Games.Count + 10 * u.TestsDone.Count + 5 * u.Cards.Values.Sum(c => c.Total);

	JsonObject Profile(User u) => new()
	{
		["userId"] = u.Id, ["userName"] = u.Name, ["userPic"] = u.Pic, ["ageType1"] = u.Age1, ["ageType2"] = u.Age2,
		["sex"] = u.Sex, ["tel"] = u.Tel, ["satisfaction"] = 50, ["userScore"] = Score(u),
		["persist"] = u.Cards.Values.Max(c => c.Continue), ["level"] = 1 + Score(u) / 100,
	};

	// Request names are lower case (userpic, username, agetype1, agetype2, sex, guide); values outside what the client can show are refused.
	Reply ProfileUpdate(Fields f)
	{
		var u = U(f);
		int? Int(string key, int max) => !f.ContainsKey(key) ? null : int.TryParse(f[key], out int v) && v >= 0 && v <= max ? v : throw new FormatException(key);
		int? pic = Int("userpic", 6), sex = Int("sex", 1), guide = Int("guide", 1), age1 = Int("agetype1", 2);
		int? age2 = Int("agetype2", new[] { 3, 5, 2 }[age1 ?? u.Age1 ?? 0]);
		if (f.TryGetValue("username", out var name) && name.Trim() == "") return Fail("100001", "昵称不能为空");
		u.Pic = pic ?? u.Pic; u.Sex = sex ?? u.Sex; u.Guide = guide ?? u.Guide; u.Age1 = age1 ?? u.Age1; u.Age2 = age2 ?? u.Age2;
		u.Name = name?.Trim() ?? u.Name;
		return Ok();
	}

	// ---- tests ----

	static int? Test(Fields f) => int.TryParse(F(f, "classifyid"), out int t) && t >= 1 && t <= Content.Questions.Length ? t : null;

	Reply TestResult(Fields f)
	{
		if (Test(f) is not int t) return NoTest;
		if (F(f, "choices") == "") return Fail("100001", "没有提交答案");
		var result = Content.TestResult(t, F(f, "choices"));
		U(f).TestsDone.Add("" + t);
		return Ok(result);
	}

	// ---- task cards: 1..8 exist, 1..4 are owned ----

	static JsonObject Tasks(User u) => new()
	{
		["todayTask"] = new JsonArray(u.Cards.Select(c => (JsonNode)new JsonObject {
			["id"] = c.Key, ["doTask"] = c.Value.Done == DateTime.Today ? 1 : 0, ["totalDay"] = c.Value.Total, ["continueDay"] = c.Value.Continue,
		}).ToArray()),
		["allTaskIds"] = new JsonArray(AllCards.Select(c => (JsonNode)c).ToArray()),
	};

	Reply TaskFinish(Fields f)
	{
		if (!int.TryParse(F(f, "taskid"), out int id) || !U(f).Cards.TryGetValue(id, out var card)) return Fail("100003", "任务卡不存在");
		if (card.Done != DateTime.Today)
		{
			card.Continue = card.Done == DateTime.Today.AddDays(-1) ? card.Continue + 1 : 1;
			card.Total++;
			card.Done = DateTime.Today;
		}
		return Ok();
	}

	// ---- games ----

	// Computes the reply from "choices", adds lastChoice, keeps it for review and marks the game finished.
	Reply GameResult(Fields f, string game, Func<string, JsonObject> compute)
	{
		string choices = F(f, "choices");
		var args = choices == "" ? null : compute(choices);
		if (args == null) return Fail("100001", "选择内容格式错误");
		var u = U(f);
		if (game != "6") args["lastChoice"] = choices;
		u.Last[game] = args;
		if (game == "4") u.Last["4:" + choices.Split(':')[0]] = args;
		u.Games.Add(game);
		return Ok(args.DeepClone());
	}

	Reply LastGameResult(Fields f)
	{
		string game = F(f, "gameid"), key = game == "4" && f.ContainsKey("sceneid") ? "4:" + f["sceneid"] : game;
		return U(f).Last.TryGetValue(key, out var args) && game != "6" ? Ok(args.DeepClone()) : Fail("100001", "没有这个游戏的记录");
	}

	Reply EasyChoice(Fields f)
	{
		string id = F(f, "sceneid"), choice = F(f, "choices");
		if (!Content.EasyCases.Any(c => c.Id == id)) return Fail("100001", "案例不存在");
		if (choice != "1" && choice != "2") return Fail("100001", "选择内容格式错误");
		var u = U(f);
		u.EasyChoices[id] = choice;
		u.Games.Add("7");
		return Ok();
	}

	Reply RecordUpload(Fields f)
	{
		string id = F(f, "id");
		if (!Content.HardCases.Any(c => c.Id == id)) return Fail("100001", "案例不存在");
		if (F(f, "url") == "") return Fail("100001", "录音地址为空");
		var u = U(f);
		u.Records[id] = (F(f, "url"), F(f, "videoid"));
		u.Games.Add("7");
		return Ok();
	}

	static JsonObject Cases(User u) => new()
	{
		["easyMode"] = new JsonArray(Content.EasyCases.Select(c => (JsonNode)new JsonObject {
			["id"] = c.Id, ["name"] = c.Name, ["status"] = u.EasyChoices.ContainsKey(c.Id) ? 1 : 0,
		}).ToArray()),
		["difficultyMode"] = new JsonArray(Content.HardCases.Select(c => {
			bool done = u.Records.TryGetValue(c.Id, out var r);
			return (JsonNode)new JsonObject {
				["id"] = c.Id, ["name"] = c.Name, ["description"] = c.Des, ["userRecordUrl"] = done ? r.Url : null, ["videoid"] = done ? r.VideoId : null,
				["isValid"] = done ? 1 : 0, ["maleRecordUrl"] = "", ["femaleRecordUrl"] = "", ["status"] = done ? 1 : 0,
			};
		}).ToArray()),
	};

	// Training, test and task progress as "NN%"; today's training is the first lesson with an unfinished game.
	static JsonArray Schedule(User u)
	{
		int Pct(int part, int whole) => (part * 100 + whole / 2) / whole;
		string lesson = Content.GameLesson.Where(g => !u.Games.Contains(g.Key)).Select(g => g.Value).FirstOrDefault() ?? "4";
		int tasksDone = u.Cards.Values.Count(c => c.Done == DateTime.Today);
		return new JsonArray(
			new JsonObject { ["id"] = lesson, ["name"] = Content.LessonNames[int.Parse(lesson) - 1], ["schedule"] = Pct(u.Games.Count, 8) + "%" },
			new JsonObject { ["id"] = "test", ["name"] = "今日测试", ["schedule"] = Pct(u.TestsDone.Count, Content.Questions.Length) + "%" },
			new JsonObject { ["id"] = "task", ["name"] = "任务卡", ["schedule"] = Pct(tasksDone, u.Cards.Count) + "%" });
	}
}
