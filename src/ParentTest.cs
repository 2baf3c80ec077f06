/*
 * Models parent questionnaires that are filled from server JSON in three stages: the title entry,
 * then questions with scored answers, then the result and advice text. Result and advice each
 * arrive as one string. initResultFromJson splits that string into title and content pairs, and
 * resultContent and adviseContent join the pairs back for display. processIndex is the question
 * position that the test manager reads and moves.
 */
using UnityEngine;
using System.Collections.Generic;

using LitJson;
public class ParentTestItem{
	//问题测试标题的介绍与列表
	public string id;
	public string name;
	public string des;
	public bool isDo;//是否测试完成
	//问题列表
	public DictionaryList<string,ParentTestQuestion> questionList;

	//处理过程
	public int processIndex;
	//分数
	public int resultScore;
	//测试结果
	public List<ParentTestResultItem> testResultList;
	//测试建议
	public List<ParentTestAdviseItem> testAdviseList;


	public ParentTestItem(){
		
	}

	public void initTitleInfoFromJson(JsonData jsonData){
		id = jsonData ["classifyId"].ToString ();
		name = jsonData ["classifyName"].ToString ();
		des = jsonData ["description"].ToString ();
		// Only "1" counts as done, and processIndex restarts at the first question.
		isDo = jsonData ["isDo"].ToString () == "1" ? true : false;
		//默认第一个
		processIndex = 0;

	}
	public void initDetailInfoFromJson(JsonData jsonData){
		// Questions are keyed by their id and added in server order. The manager pages through
		// them by index.
		questionList = new DictionaryList<string, ParentTestQuestion> ();

		for (int i =0; i < jsonData.Count; i++) {
			ParentTestQuestion question = new ParentTestQuestion ();
			question.initDetailInfoFromJson (jsonData [i]);
			Debug.Log("question.id:"+question.id);
			questionList.Add(question.id,question);
		}
	}

	/// <summary>
	/// 加载测试结果信息
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public void initResultFromJson(JsonData jsonData){
		string resultContent = jsonData ["content"].ToString ();
		resultScore = int.Parse (jsonData ["score"].ToString ());
		string advice = jsonData ["advice"].ToString ();
		// Entries are split on "#ASDF", and each entry is split into title and content on "#QWER",
		// with empty pieces dropped. For example, "A#QWERx#ASDFB#QWERy" gives (A, x) and (B, y).
		// Every entry needs both parts.
		string[] results = resultContent.Split (new string[1] { "#ASDF" }, System.StringSplitOptions.RemoveEmptyEntries);
		string[] advises = advice.Split (new string[1]{ "#ASDF" }, System.StringSplitOptions.RemoveEmptyEntries);
		testResultList=new List<ParentTestResultItem>();
		testAdviseList=new List<ParentTestAdviseItem>();
		foreach(string s in results){
			string[] item=s.Split(new string[1]{ "#QWER" }, System.StringSplitOptions.RemoveEmptyEntries);
			ParentTestResultItem resultItem=new ParentTestResultItem();
			resultItem.title=item[0];
			resultItem.content=item[1];
			testResultList.Add(resultItem);
		}
		foreach(string s in advises){
			string[] item=s.Split(new string[1]{ "#QWER" }, System.StringSplitOptions.RemoveEmptyEntries);
			ParentTestAdviseItem adviseItem=new ParentTestAdviseItem();
			adviseItem.title=item[0];
			adviseItem.content=item[1];
			testAdviseList.Add(adviseItem);
		}
	}
	/// <summary>
	/// Gets a value indicating whether this <see cref="ParentTestItem"/> has advise.
	/// </summary>
	public bool hasAdvise{
		get{
			// testAdviseList is first created by initResultFromJson, so that method must run
			// before this is read.
			return testAdviseList.Count>0;
		}
	}
	/// <summary>
	/// 返回总评语（把所有的评语拼合在一起）
	/// </summary>
	/// <value>The result content.</value>
	public string resultContent{
		get{
			// Appends each item as title, CRLF, content, CRLF, then cuts the final CRLF. For
			// example, a single item (A, x) yields "A\r\nx", and no items yield an empty string.
			string result=string.Empty;
			foreach(ParentTestResultItem item in testResultList){
				result+=item.title+"\r\n"+item.content+"\r\n";
				
			}
			Debug.Log(result);
			int resultLength=result.Length;
			if(resultLength>=2){
				result=result.Substring(0,resultLength-2);
			}
			return result;
		}
	}

	/// <summary>
	/// 返回总建议（把所有的建议拼合在一起）
	/// </summary>
	/// <value>The advise content.</value>
	public string adviseContent{
		get{
			// Joins the advice items the same way as resultContent.
			string result=string.Empty;
			foreach(ParentTestAdviseItem item in testAdviseList){
				result+=item.title+"\r\n"+item.content+"\r\n";
				
			}
			if(result.Length>=2){
				result=result.Substring(0,result.Length-2);
			}
			return result;
		}
	}
}

public class ParentTestQuestion{
	public string id;
	public string question;
	public List<ParentTestAnswer> answerlist;

	/// <summary>
	/// Each answer needs answerId, answer text and an integer score.
	/// </summary>
	public void initDetailInfoFromJson(JsonData jsonData){
		id = jsonData ["id"].ToString ();
		question = jsonData ["question"].ToString ();
		answerlist = new List<ParentTestAnswer> ();

		JsonData answers = jsonData ["answerList"];
		for (int i=0; i < answers.Count; i++) {
			ParentTestAnswer answer = new ParentTestAnswer ();
			answer.id = answers[i] ["answerId"].ToString ();
			answer.content = answers[i] ["answer"].ToString ();
			answer.score = int.Parse(answers[i] ["score"].ToString ());
			answerlist.Add(answer);

		}
	}

}

public class ParentTestAnswer{
	public string id;
	public string content;
	public int score;
}

public class ParentTestResultItem{
	public string title;
	public string content;
}
public class ParentTestAdviseItem{
	public string title;
	public string content;
}
