// The plain stand-in for the game's server (not the real server): its fixed content, and the game
// results it computes from the choices the client sends.
using System.Text.Json.Nodes;

namespace ParentServer;

static class Content
{
	public static readonly string[] ClassifyNames = { "儿童行为问题", "儿童性格培养", "儿童学习问题", "亲子沟通问题", "社交能力培养", "儿童行为问题", "儿童性格培养" };

	// Lessons 1..4 as the client's TrainData has them, and the lesson of each game.
	public static readonly string[] LessonNames = { "偷懒大师", "叫醒耳朵", "说话之道", "谈判专家" };
	public static readonly Dictionary<string, string> GameLesson = new() { ["1"] = "1", ["2"] = "1", ["3"] = "2", ["4"] = "2", ["5"] = "3", ["6"] = "3", ["7"] = "3", ["8"] = "4" };

	// Tests 1..7 (= the classify ids); question ids are test id * 100 + n; every question has the same three answers.
	public static readonly string[] TestDescriptions = {
		"看看孩子的日常行为习惯是否良好，了解哪些行为问题需要家长多加关注。",
		"了解孩子的性格特点，发现孩子身上值得鼓励和培养的长处。",
		"看看孩子的学习习惯和专注力，找到适合帮助孩子学习的方法。",
		"看看你和孩子之间的交流是否顺畅，孩子是否愿意把心里话告诉你。",
		"了解孩子和同伴相处的情况，看看孩子的交往能力如何。",
		"看看孩子在公共场合的表现，了解孩子能否控制自己的行为。",
		"了解孩子面对挫折和批评时的反应，发现孩子性格中需要引导的地方。",
	};
	public static readonly string[][] Questions = {
		new[] { "孩子能自己按时起床、洗漱吗？", "孩子发脾气时能很快平静下来吗？", "孩子能遵守和家长约定好的规则吗？", "孩子玩完玩具后会自己收拾吗？" },
		new[] { "孩子愿意主动和新朋友打招呼吗？", "遇到困难时，孩子会坚持尝试吗？", "孩子愿意和别人分享自己的东西吗？" },
		new[] { "孩子做作业时能专心二十分钟以上吗？", "孩子会主动阅读课外书吗？", "孩子遇到不会的题目会主动提问吗？" },
		new[] { "孩子放学后会主动和你说学校里的事吗？", "孩子不开心时会告诉你原因吗？", "你们意见不同时，孩子能说出自己的想法吗？" },
		new[] { "孩子能和小伙伴一起玩得很融洽吗？", "和同伴发生矛盾时，孩子能自己想办法解决吗？", "孩子愿意参加集体活动吗？" },
		new[] { "在商场里孩子能做到不乱跑吗？", "在餐厅吃饭时孩子能安静地坐着吗？", "孩子能耐心排队等候吗？" },
		new[] { "输了比赛后孩子能很快调整好情绪吗？", "被批评时孩子能接受并改正吗？", "做错事时孩子敢于承认吗？" },
	};
	public static readonly (string Id, string Text, int Score)[] Answers = { ("1", "经常", 2), ("2", "有时", 1), ("3", "很少", 0) };
	static readonly string[] TestBands = { "方面表现很好，孩子已经养成了不少好习惯。", "方面表现一般，有些地方还需要家长多留心。", "方面需要家长多加关注，可以从小事做起慢慢引导。" };
	static readonly string[] TestAdvice = {
		"每天和孩子一起定一件小事，做到了就及时表扬。",
		"多给孩子尝试的机会，少替孩子做决定。",
		"和孩子一起安排学习时间，学习时家长也放下手机。",
		"每天留出十分钟专心听孩子说话，不打断、不评判。",
		"多创造和同龄孩子一起玩的机会，事后和孩子聊聊玩得怎么样。",
		"出门前和孩子约定好规则，做到了就具体地表扬。",
		"", // no advice: the result shows no advice tab
	};

	public static JsonArray TodayTests(ICollection<string> done) => new(Enumerable.Range(1, Questions.Length).Select(i => (JsonNode)new JsonObject {
		["classifyId"] = i, ["classifyName"] = ClassifyNames[i - 1], ["description"] = TestDescriptions[i - 1], ["isDo"] = done.Contains("" + i) ? 1 : 0,
	}).ToArray());

	public static JsonArray QuestionList(int test) => new(Questions[test - 1].Select((q, n) => (JsonNode)new JsonObject {
		["id"] = "" + (test * 100 + n + 1), ["question"] = q,
		["answerList"] = new JsonArray(Answers.Select(a => (JsonNode)new JsonObject { ["answerId"] = a.Id, ["answer"] = a.Text, ["score"] = a.Score }).ToArray()),
	}).ToArray());

	// choices "qid:aid|qid:aid|..."; the score is the sum of the chosen answers' scores.
	public static JsonObject TestResult(int test, string choices)
	{
		int count = Questions[test - 1].Length, score = 0, max = count * 2;
		foreach (var e in Entries(choices))
		{
			int q = int.Parse(e[0]) - test * 100;
			if (q < 1 || q > count) throw new FormatException("no question " + e[0]);
			score += Answers.Single(a => a.Id == e[1]).Score;
		}
		int band = score * 3 >= max * 2 ? 0 : score * 3 >= max ? 1 : 2;
		return new JsonObject {
			["content"] = $"总体评价#QWER{ClassifyNames[test - 1]}{TestBands[band]}#ASDF得分说明#QWER共{count}题，你的得分为{score}分（满分{max}分）。",
			["score"] = score,
			["advice"] = TestAdvice[test - 1] == "" ? "" : "建议#QWER" + TestAdvice[test - 1],
		};
	}

	public static readonly string[] Game6Lines = {
		"我看到你的书包还没有收拾好。", "我有点着急，因为明天早上的时间很紧。", "你愿意现在和我一起把它收拾好吗？",
		"我注意到你今天回家后一直没有说话。", "我有些担心，想知道你是不是遇到了什么事。", "你愿意和我说一说吗？我会认真听。",
	};

	// Game 7: easy cases 1..3 (rows 1..3 of the easy-mode table PCG_GAME_7_CONTENT), advanced (recording) cases 4..6
	// (the situations of that table's rows 4..6, which the advanced mode does not read from it).
	public static readonly (string Id, string Name)[] EasyCases = { ("1", "打翻牛奶"), ("2", "不敢上台"), ("3", "被同学取笑") };
	public static readonly (string Id, string Name, string Des)[] HardCases = {
		("4", "作业太多", "孩子抱怨今天的作业太多，根本写不完。请录下你会怎么对孩子说。"),
		("5", "想养小狗", "孩子求你养一只小狗，保证会自己照顾。请录下你会怎么对孩子说。"),
		("6", "输了比赛", "孩子下棋输给了爸爸，气得把棋子扔在地上。请录下你会怎么对孩子说。"),
	};

	// Game 4 scenes, as in the talk tables 游戏_听心语_场景_1..3 and their title table. In each talk the answers
	// that name the child's feelings are nodes 1, 4, 6 and 8.
	public static readonly (string Id, string Name)[] Scenes = { ("1", "不想上学"), ("2", "和好朋友吵架了"), ("3", "考试没考好") };
	static readonly int[] ListeningNodes = { 1, 4, 6, 8 };

	// Game 3: the client's 21 emotion words (choices send them 1-based) and the answer words of each item of the
	// table 游戏_喜怒哀乐知多少 (the server's own copy of the answer key).
	static readonly string[] Words = { "自信", "高兴", "兴奋", "骄傲", "期待", "无聊", "思考", "平静", "同意", "怀疑", "埋怨", "内疚", "自责", "自卑", "气馁", "沮丧", "孤独", "害怕", "恐惧", "气愤", "担忧" };
	static readonly Dictionary<string, string[]> EmotionKey = "1:期待|2:自信|3:无聊|4:思考|5:内疚|6:害怕|7:孤独|8:高兴_骄傲|9:气愤_埋怨|10:气馁_自卑|11:担忧_恐惧|12:同意_怀疑|13:自责_沮丧|14:平静_思考"
		.Split('|').Select(e => e.Split(':')).ToDictionary(e => e[0], e => e[1].Split('_'));

	static string[][] Entries(string choices) => choices.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(':')).ToArray();

	static int Percent(int part, int whole) => whole == 0 ? 0 : (part * 100 + whole / 2) / whole;

	// Game 1, choices "id:c|..." with c 1 = yes (acceptable), 2 = no: the type and 1..5 stars follow the count of yes.
	public static JsonObject Game1(string choices)
	{
		var e = Entries(choices);
		if (e.Length == 0 || e.Any(x => x.Length != 2 || (x[1] != "1" && x[1] != "2"))) return null;
		int yes = e.Count(x => x[1] == "1"), n = e.Length, band = yes * 3 >= n * 2 ? 0 : yes * 3 >= n ? 1 : 2;
		string[] types = { "包容型", "理性型", "严厉型" };
		string[] texts = { "你很能体谅孩子，总能看到孩子行为背后的好意。", "你能理性地看待孩子的行为，有时也会着急。", "你对孩子要求很严，试着多看看孩子做得好的地方。" };
		return new JsonObject { ["content"] = $"{n}个情景中你接受了{yes}个，不接受{n - yes}个。{texts[band]}", ["score"] = 1 + (yes * 4 + n / 2) / n, ["type"] = types[band] };
	}

	// Game 2, choices "id:c:difficulty|..."; the client judges pass or fail from its own table and lastChoice.
	public static JsonObject Game2(string choices)
	{
		var e = Entries(choices);
		if (e.Length == 0 || e.Any(x => x.Length != 3 || int.Parse(x[1]) < 1 || int.Parse(x[2]) < 1)) return null;
		return new JsonObject();
	}

	// Game 3, choices "id:type@w1_w2|..." (type 1..3, words 1-based): an answer is right when its words are the
	// item's answer words, as the client judges it; the score is the share of right answers.
	public static JsonObject Game3(string choices)
	{
		var e = Entries(choices);
		if (e.Length == 0 || e.Any(x => x.Length != 2)) return null;
		int right = 0;
		foreach (var x in e)
		{
			var p = x[1].Split('@');
			if (!int.TryParse(p[0], out _)) return null;
			var words = p[1].Split('_').Select(w => Words[int.Parse(w) - 1]).ToHashSet();
			if (EmotionKey.TryGetValue(x[0], out var key) && words.SetEquals(key)) right++;
		}
		int score = Percent(right, e.Length);
		string text = score >= 80 ? "你对孩子情绪的把握很准确，能读懂孩子的心情。" : score >= 50 ? "你能读懂孩子的大部分情绪，还可以更细心一些。" : "孩子的情绪有时不容易读懂，多听听孩子怎么说。";
		return new JsonObject { ["score"] = score, ["content"] = text };
	}

	// Game 4, choices "sceneId:node@node@...": two or more answers that name the child's feelings give A, one B, none C.
	public static JsonObject Game4(string choices)
	{
		var p = choices.Split(':');
		var nodes = p.Length == 2 ? p[1].Split('@', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray() : new int[0];
		if (!Scenes.Any(s => s.Id == p[0]) || nodes.Length == 0) return null;
		int listening = nodes.Count(n => ListeningNodes.Contains(n));
		string grade = listening >= 2 ? "A" : listening == 1 ? "B" : "C";
		string text = grade == "A" ? "孩子感受到了你的倾听和理解，谈话很顺利。" : grade == "B" ? "你已经在尝试倾听孩子，继续加油。" : "这次孩子没有感受到被理解，换一种说法再试一次吧。";
		return new JsonObject { ["content"] = text, ["score"] = grade };
	}

	// Game 5, choices "id:1|id:2@w|..." (type 1 = stays calm, 2 = upset with the chosen words); the score is the calm share.
	public static JsonObject Game5(string choices)
	{
		var e = Entries(choices);
		if (e.Length == 0 || e.Any(x => x.Length != 2)) return null;
		int score = Percent(e.Count(x => int.Parse(x[1].Split('@')[0]) == 1), e.Length);
		string text = score >= 80 ? "你对孩子很有耐心，能平静地面对孩子的各种状况。" : score >= 50 ? "你的忍耐力不错，偶尔也会被孩子惹得着急。" : "面对孩子时你容易着急，先深呼吸，再和孩子说话。";
		return new JsonObject { ["content"] = text, ["score"] = score };
	}

	// Game 6, choices "c1@c2@c3" (toggle indexes from 1): right when each group's first option is chosen ("1@1@1").
	public static JsonObject Game6(string choices)
	{
		var c = choices.Split('@').Select(int.Parse).ToArray();
		if (c.Length != 3 || c.Any(x => x < 1)) return null;
		return new JsonObject { ["isRight"] = c.All(x => x == 1) ? 1 : 0, ["videoUrl"] = "" };
	}
}
