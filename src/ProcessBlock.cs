/*
 * Runs a block's steps one at a time, chaining through each step's runOverCB back into run.
 * Inserted steps run before the remaining main steps, and the block reports its end once both
 * lists are used up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessBlock : SayBase
{

	#region 私有成员

	
	int nextIndex = 0;
	int insertIndex = 0;


	#endregion

	// 当前块名
	public string blockString;

	

	// 正式/主流程块
	public List<SayBase> processList = new List<SayBase>();
	
	//正式/主流程上插入的流程块，当前流程块中可以插入流程块。
	List<SayBase> insertList = new List<SayBase>();

	#region 公共方法


	// 重置当前流程块。
	public void reset()
	{
		insertList.Clear();
		nextIndex = 0;
		insertIndex = 0;

	}

	override public void run()
	{
		if (insertIndex < insertList.Count)
		{
			SayBase sb = insertList[insertIndex++];

			sb.runOverCB = new SayBase.RunOverCallBack(childRunOverCB);
			
			sb.run();
		}else
		{


			if (nextIndex >= processList.Count)
			{
				
				StoryShowMgr.Instance.OnProcessBlockOver(blockString);
			}
			else
			{

				SayBase curSay = processList[nextIndex++];
				curSay.runOverCB = new SayBase.RunOverCallBack(childRunOverCB);
				
				curSay.run();
			}
		}
		
	}

	public void insertSay(List<SayBase> list)
	{
		if (insertList.Count > 0)
		{
			// Inserting at insertIndex puts new steps before the pending inserted ones: with [A,B]
			// and A running, adding [X] gives [A,X,B].
			insertList.InsertRange(insertIndex, list);
		}
		else
		{
			insertList.AddRange(list);
		}
	}

	#endregion

	#region  代理回调

	void childRunOverCB()
	{
		run();
	}


	#endregion

}
