/*
 * Keeps one PlayerPrefs record per level, stored under the key prefix plus the level's index, as a
 * colon-separated move count for each of that level's stages. Levels are the LevelNavCell children
 * of sLevelViewContent, in the order GetComponentsInChildren returns them, so a cell's list index
 * is its level number. Start writes all-zero records on a first run, or fills in records for
 * levels that have none yet. The getters and setters then read and rewrite single stages.
 * LoadLevelClearMoveData must run before GetLevelStageMoveDataSpeed, which reads only the cached
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClearMoveDataControl : MonoBehaviour {

	[SerializeField]
	private GameObject sLevelViewContent;

	/// <summary>
	/// Rebuilt from the view's children before use; a cell's position here is the level number used
	/// in its key.
	/// </summary>
	private List<LevelNavCell> LevelCells = new List<LevelNavCell>();

	private const string LevelKeyName = "CLEARMOVEDATALEVEL_";

	private int totalLevelCount;
	public int TotalLevelCount{
		set { this.totalLevelCount = value; }
		get { return this.totalLevelCount; }
	}

	private int finalLevelStageCount;
	public int FinalLevelStageCount{
		set { this.finalLevelStageCount = value; }
		get { return this.finalLevelStageCount; }
	}

	/// <summary>
	/// Split stage values of the level last passed to LoadLevelClearMoveData.
	/// </summary>
	private List<string> LevelClearMoveData = new List<string> ();


	// Use this for initialization
	void Start () {

		// A missing level-0 record is taken as a first run, so every level gets fresh zeroed data.
		if (!PlayerPrefs.HasKey (LevelKeyName + "0")) {

			this.InitLevelStageMoveData ();

		} else {
			this.LevelCells.AddRange (this.sLevelViewContent.GetComponentsInChildren<LevelNavCell> ());
			int saveCount = this.GetSaveMoveLevelDataCount ();

			// saveCount is the first level without a record, or -1 when every checked level has
			// one. Only a value from 1 up to Count-2 triggers writing records from that level
			// through the last cell.
			if (saveCount > 0 && saveCount < (this.LevelCells.Count - 1)) {

				for (int i = saveCount; i < this.LevelCells.Count; i++) {
						this.MakeInitLevelStageMoveData(i);
					}
				}
		}
	}

	private int GetSaveMoveLevelDataCount()
	{
		string keyName = LevelKeyName;
		// Checks every cell except the last one.
		for (int i = 0; i < (this.LevelCells.Count - 1); i++)
		{
			string levelKeyName = keyName + i;
			
			string levelData = PlayerPrefs.GetString(levelKeyName, "NotSave");
			
			if (levelData == "NotSave")
			{
				return i;
			}
		}
		return -1;
	}

	private void InitLevelStageMoveData()
	{
		if (this.LevelCells.Count > 0)
		{
			this.LevelCells.Clear();
		}
		
		this.LevelCells.AddRange (this.sLevelViewContent.GetComponentsInChildren<LevelNavCell> ());
		for(int i = 0; i < this.LevelCells.Count; i++)
		{
			this.MakeInitLevelStageMoveData(i);
		}
		Debug.Log (string.Format ("LevelCell Count = {0}", this.LevelCells.Count));
	}

	private void MakeInitLevelStageMoveData(int LevelNum)
	{
		string valueAppender = string.Empty;
		string levelKeyName = LevelKeyName + LevelNum;
		
		int totalLevelStage = this.LevelCells[LevelNum].TotalStage;
		
		Debug.Log (string.Format ("LevelNum = {0}, TotalStage = {1}", LevelNum, totalLevelStage));
		
		// A level with zero stages gets no record. For example, three stages build "0:0:0:", and
		// cutting the trailing colon gives "0:0:0".
		if (totalLevelStage > 0)
		{
			for (int i = 0; i < totalLevelStage; i++)
			{
				valueAppender += "0:";
			}
			
			valueAppender = valueAppender.Substring(0, valueAppender.Length - 1);
			
			PlayerPrefs.SetString(levelKeyName, valueAppender);
			PlayerPrefs.Save ();
		}
	}

	public void SetTestMoveDataAllLevel()
	{
		if (this.LevelCells.Count > 0)
		{
			this.LevelCells.Clear();
		}
		
		this.LevelCells.AddRange (this.sLevelViewContent.GetComponentsInChildren<LevelNavCell> ());
		for(int i = 0; i < (this.LevelCells.Count - 1); i++)
		{
			this.MakeInitLevelStageTestMoveData(i);
		}
		Debug.Log (string.Format ("LevelCell Count = {0}", this.LevelCells.Count));
	}

	private void MakeInitLevelStageTestMoveData(int LevelNum)
	{
		string valueAppender = string.Empty;
		string levelKeyName = LevelKeyName + LevelNum;
		
		int totalLevelStage = this.LevelCells[LevelNum].TotalStage;
		
		Debug.Log (string.Format ("LevelNum = {0}, TotalStage = {1}", LevelNum, totalLevelStage));
		
		if (totalLevelStage > 0)
		{
			for (int i = 0; i < totalLevelStage; i++)
			{
				
				// A stage index past the stored list comes back as -1, and that -1 is written as
				// the stage's value.
				int stageMoveData = this.GetLevelStageMoveData(LevelNum, i);
				
				// Stages still at 0 get 15, and stages that already have a count keep it.
				if (stageMoveData == 0)
				{
					valueAppender += "15:";
				}
				else
				{
					valueAppender += stageMoveData + ":";
				}
			}
			
			valueAppender = valueAppender.Substring(0, valueAppender.Length - 1);
			
			PlayerPrefs.SetString(levelKeyName, valueAppender);
			PlayerPrefs.Save ();
		}
	}

	public void LoadLevelClearMoveData(int levelNum)
	{
		string keyName = LevelKeyName + levelNum;
		string clearMovedata = PlayerPrefs.GetString (keyName);

		if (this.LevelClearMoveData.Count > 0) {
			this.LevelClearMoveData.Clear ();
		}

		this.LevelClearMoveData.AddRange (clearMovedata.Split(':'));
	}

	public int GetLevelStageMoveDataSpeed(int stageNum)
	{
		// Throws if stageNum is past the cached list or if the entry is not an integer.
		return int.Parse (this.LevelClearMoveData [stageNum]);
	}

	public int GetLevelStageMoveData(int levelNum, int stageNum)
	{
		string keyName = LevelKeyName + levelNum;
		string clearMovedata = PlayerPrefs.GetString (keyName);

		List<string> clearMoveStageDataList = new List<string> ();
		clearMoveStageDataList.AddRange (clearMovedata.Split (':'));

		// An out-of-range stage yields -1 rather than an index exception.
		if (clearMoveStageDataList.Count <= stageNum) {
			return -1;
		}

		return int.Parse (clearMoveStageDataList [stageNum]);
	}

	public void SetLevelStageMoveData(int levelNum, int stageNum, int moveCount)
	{
		string keyName = LevelKeyName + levelNum;
		string clearMovedata = PlayerPrefs.GetString (keyName);
		string saveValue = string.Empty;

		List<string> clearMoveStageDataList = new List<string> ();
		clearMoveStageDataList.AddRange (clearMovedata.Split (':'));

		// stageNum must lie within the stored record because the list is never grown. The list is
		// then rejoined with colons, and the trailing colon is dropped.
		clearMoveStageDataList [stageNum] = moveCount.ToString ();

		foreach (string s in clearMoveStageDataList) {
			saveValue += s + ":";
		}

		PlayerPrefs.SetString (keyName, saveValue.Substring (0, saveValue.Length - 1));
		PlayerPrefs.Save ();
	}

	public void DisplayLevelStageMoveDataAll()
	{
		int i = 0;
		
		while(true)
		{
			string levelKeyName = LevelKeyName + i.ToString();
			
			// Walks keys 0, 1, 2 and so on, and stops at the first missing one, so records after a
			// gap are never logged.
			if (PlayerPrefs.HasKey(levelKeyName))
			{
				Debug.Log(PlayerPrefs.GetString(levelKeyName));
			}
			else
			{
				break;
			}
			
			i++;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
