/*
 * Builds one talk scene's dialogue tree from data rows and tracks the node the conversation is on.
 * currentNodeChildList is kept in step with currentNode, so callers can offer the next choices.
 */
using UnityEngine;
using System.Collections.Generic;
public class ParentTalkTree {
	public DictionaryList<int, ParentTreeNode> nodelist;
	public ParentTreeNode currentNode ;
	public ParentTreeNode rootNode;//root节点 固定为1

	public List<ParentTreeNode> currentNodeChildList;
	public ParentTalkTree(){
	}

	public void initTree(string[] dataStr){
		nodelist = new DictionaryList<int, ParentTreeNode> ();
		foreach(string s in dataStr){
			ParentTreeNode node=new ParentTreeNode ();
			node.initNodeWithStr(s);
			nodelist.Add(node.nodeId,node);
		}
		// A row with node id 1 must be present, because it becomes the root and the starting node.
		rootNode = nodelist.dictionary [1];
		currentNode = rootNode;
		currentNodeChildList = getChildListByParent (currentNode);
	}

	public void setCurrentNode(int currentNodeID){
		currentNode = nodelist.dictionary [currentNodeID];
		currentNodeChildList = getChildListByParent (currentNode);
	}


	/// <summary>
	/// Resolves child ids in their listed order, and every listed child id must be a node in
	/// nodelist.
	/// </summary>
	List<ParentTreeNode> getChildListByParent(ParentTreeNode parentNode){
		List<ParentTreeNode> childNodeList=new List<ParentTreeNode>();

		for(int i=0;i<parentNode.childNodeIDList.Count;i++){
			ParentTreeNode childNode=nodelist.dictionary[parentNode.childNodeIDList[i]];
			childNodeList.Add(childNode);
		}
		
		return childNodeList;
	}

}
