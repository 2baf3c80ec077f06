// The content tables, loaded through CvsFileUtil and parsed by the managers' own init methods:
// a malformed row fails here; every path of both kinds of talk tree reaches its result.
using System.Collections.Generic;
using Xunit;

public class TablesTests
{
	[Fact]
	public void EveryTableParses ()
	{
		using Game g = new Game (start: false);
		ParentTrainingManager.getInstance ().initTrainingList ();
		ParentGameFmlxManager.getInstance ().init ();
		ParentGameWtpgsManager.getInstance ().init ();
		ParentGameXnalManager.getInstance ().init ();
		ParentGameRnlManager.getInstance ().init ();
		ParentGameGsblManager.getInstance ();
		ParentAppStartTest.getInstance ();
		ParentTaskCardManager.getInstance ();
		Assert.True (ParentTaskCardManager.TASKCARD_DATA.Length >= 8);
	}

	[Fact]
	public void EveryTalkPathEndsInAResult ()
	{
		using Game g = new Game (start: false);
		ParentTalkManager talks = ParentTalkManager.getInstance ();
		talks.initTalkTitleList ();
		Assert.True (talks.talkTitleList.Length () >= 3);
		foreach (int id in talks.talkTitleList.keyList) {
			talks.talkID = id;
			talks.initTaklManager ();
			foreach (ParentTreeNode leaf in Leaves (talks.talkTree.rootNode, n => n.childNodeIDList, i => talks.talkTree.nodelist.getValue (i)))
				Assert.True (talks.talkResultList.ContainsKey (leaf.resultID), "talk " + id + " node " + leaf.nodeId);
		}
		ParentGameTxyManager txy = ParentGameTxyManager.getInstance ();
		foreach (string id in new [] { "1", "2", "3" }) {
			txy.talkID = id;
			txy.initTalkManager ();
			Assert.NotEmpty (Leaves (txy.talkTree.rootNode, n => n.childNodeIDList, i => txy.talkTree.nodelist.getValue (i)));
			foreach (string grade in new [] { "A", "B", "C" }) {
				txy.resultScore = grade;
				Assert.NotEmpty (txy.getResultDetail ());
			}
		}
	}

	/// <summary>The end nodes reached from root, each answer at most three a node; a missing child throws.</summary>
	static List<T> Leaves<T> (T root, System.Func<T, List<int>> children, System.Func<int, T> node)
	{
		List<T> leaves = new List<T> ();
		Stack<T> todo = new Stack<T> ();
		todo.Push (root);
		while (todo.Count > 0) {
			T n = todo.Pop ();
			Assert.True (children (n).Count <= 3);
			if (children (n).Count == 0)
				leaves.Add (n);
			foreach (int c in children (n))
				todo.Push (node (c));
		}
		return leaves;
	}
}
