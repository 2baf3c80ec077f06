/*
 * Drives one questionnaire at a time through a lazily created shared instance. currentTestId picks
 * the test from testList, and processIndex reads and writes that test's own position, so each test
 * keeps its place when the current test changes. nextHandle moves forward until the last question,
 * and there it submits the answers that setProgress collected as one string. preHandle stops at
 * the first question.
 */
using UnityEngine;

using LitJson;

public class ParentTestManager {

	static ParentTestManager instance;
	public DictionaryList<string,ParentTestItem> testList;
	public string currentTestId;
	//进度
	public DictionaryList<string,string> progressList;
	public string progressStr;

	public ParentTestManager(){

	}

	public static ParentTestManager getInstance() {
		if(instance==null){
			instance = new ParentTestManager();
		}
		return instance;
	}
	/// <summary>
	/// 初始化一组测试,包括progress记录
	/// </summary>
	public void initTest(){

		// currentTestId must already name a loaded test, because processIndex writes into
		// currentTest.
		processIndex = 0;
		progressList = new DictionaryList<string, string> ();


	}

	/// <summary>
	/// 加载测试列表(包括测试名、是否已做 。。不包含具体问题)
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public void initTestTitleFormJson(JsonData jsonData){

		testList = new DictionaryList<string, ParentTestItem> ();

		for (int i=0; i < jsonData.Count; i++) {
			ParentTestItem test = new ParentTestItem ();
			//加载标题
			test.initTitleInfoFromJson (jsonData [i]);
			testList.Add (test.id, test);
		}
	}

	/// <summary>
	/// 加载某个测试的详情(问题结构)
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public void initTestDetailFormJson(JsonData jsonData){
		// Fills in whichever test currentTestId currently names.
		currentTest.initDetailInfoFromJson (jsonData);
	}

	/// <summary>
	/// 加载某个测试的结果
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public void initTestResultFormJson(JsonData jsonData){
		currentTest.initResultFromJson (jsonData);
	}


	void nextQuestion(){
		processIndex++;
	}

	void preQuestion(){
		processIndex--;
	}

	public void nextHandle(){
		if (isLastQuestion) {
			//同时网络申请测试结果；
			NetTest.testResult(getInstance().currentTest.id,getProgressContent());
		} else {
			nextQuestion();
		}
	}

	public void preHandle(){
		if (!isFirstQuestion) {
			preQuestion();
		}
	}

	public bool isLastQuestion{
		get{
			// A question is last once the index reaches count minus one; for example, with 5
			// questions, index 4 is last. An empty list also counts as last.
			if(processIndex<currentTest.questionList.Length()-1){
				return false;
			}
			return true;
		}
	}
	public bool isFirstQuestion{
		get{
			if(processIndex>0){
				return false;
			}
			return true;
		}
	}

	public ParentTestItem currentTest {
		get{			
			return testList.getValue(currentTestId);
		}
	}
	public ParentTestQuestion currentQuestion {
		get {
			return currentTest.questionList.getValueByIndex(processIndex);
		}
	}
	public int processIndex{
		get{
			return currentTest.processIndex;
		}
		set{
			currentTest.processIndex=value;
		}
	}
	/// <summary>
	/// Sets the progress.
	/// </summary>
	/// <param name="questionId">Question identifier.</param>
	/// <param name="choiseId">Choise identifier.</param>
	public void setProgress(string questionId, string choiseId){
		// Answers are stored by question id in call order, and that is the order
		// getProgressContent writes them in.
		progressList.Add(questionId,choiseId);
	}

	/// <summary>
	/// Gets the content of the progress.
	/// </summary>
	/// <returns>The progress content.</returns>
	public string getProgressContent(){
		// Builds "questionId:choiceId" pairs joined by '|'; for example, q1→a and q2→c give
		// "q1:a|q2:c". The trailing bar is cut off, and the result is also kept in progressStr.
		string jindu=string.Empty;
		for(int i=0;i<progressList.Length();i++){
			jindu+=progressList.keyList[i]+":"+progressList.getValueByIndex(i)+"|";
		}
		
		if (jindu.Length >= 1) {
			jindu=jindu.Substring(0,jindu.Length-1);
		}
		progressStr = jindu;
		return jindu;
	}
}
