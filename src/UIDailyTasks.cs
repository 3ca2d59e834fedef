/*
 * Builds the daily task screen from config and save data and redraws it after each claim. Start
 * creates one row per configured daily task, then fills the rows, both activity counts, the fill
 * bar and both chest rows. No refresh method keeps state of its own; each reads save data again.
 * Task rows call back into RewardCallBackFunc and GotoCallBackFunc. Chest buttons call
 * ClickBoxReward with save index 1 to 5 for daily chests and 6 or 7 for weekly ones. A claim
 * writes save data first and then redraws the parts it touches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Daily task screen: a task list, five daily activity chests and two weekly chests. It refreshes
/// on NMT_Update_TaskSuperscript and posts that same event after every claim.
/// </summary>
public class UIDailyTasks : MonoBehaviour {

	/// <summary>
	/// Daily activity that fills the bar, equal to the fifth daily chest threshold of 5 * 30. At 45
	/// activity the bar shows 45 / 150 = 0.3.
	/// </summary>
	public const float MaxActivity = 150f;
	/// <summary>
	/// Save and config index of the first weekly chest: weekly chest i (0 or 1) uses index i + 6.
	/// ClickBoxReward treats any index below 6 as a daily chest.
	/// </summary>
	public const int Week_Base_Index = 6;

	public Text _TodayText;
	public Text _WeekText;
	public Image _Activity;
	public GameObject _TaskItemPrefab;
	public Transform _TaskContent;
	public Transform _BoxContent;
	public GameObject[] _WeekRewardBox = new GameObject[2];
	/// <summary>
	/// Weekly activity each weekly chest needs; entry i pairs with chest index i + Week_Base_Index.
	/// </summary>
	public int[] _WeekRewardSetValue = new int[2];
	public GameObject[] _WeekRewardSetText = new GameObject[2];


	void Awake(){
		// Added here and removed in OnDestroy, so a destroyed screen stops receiving NMT_Update_TaskSuperscript.
		NotificationCenter.GetInstance ().AddEventListener((uint)NotificationMsgType.NMT_Update_TaskSuperscript,NMT_UpdateTaskSuperscript);
	}

	void OnDestroy(){
		NotificationCenter.GetInstance ().RemoveEventListener((uint)NotificationMsgType.NMT_Update_TaskSuperscript,NMT_UpdateTaskSuperscript);
	}

	// Use this for initialization
	void Start () {
		InitTaskList ();
		UpdateTodayValue ();
		UpdateWeekValue ();
		UpdateActivityValue ();

		UpdateBoxRewardStutas ();
		UpdateWeekRewardStutas ();
	}



	/// <summary>
	/// 初始化任务列表
	/// </summary>
	void InitTaskList(){
		List<DailyTaskDataCD> list = ConfigData.GetInstance().GetDailyTaskList();
		for(int i=0;i<list.Count;i++){		
			// Rows are created once, one per configured task. UpdateTaskList reuses them by child
			// position, so the child count under _TaskContent must match the task list length.
			GameObject go = GameObject.Instantiate(_TaskItemPrefab,_TaskContent) as GameObject;
			go.GetComponent<UIDailyTaskItem>().RewardCallBackFunc = RewardCallBackFunc;
			go.GetComponent<UIDailyTaskItem>().GotoCallBackFunc = GotoCallBackFunc;
		}
		UpdateTaskList ();
	}

	/// <summary>
	/// 刷新任务列表的上标
	/// </summary>
	/// <param name="msg">Message.</param>
	void NMT_UpdateTaskSuperscript(Notification msg){
		UpdateTaskList ();
	}

	/// <summary>
	/// Fills the existing rows in three passes, each in config order: first finished tasks not yet
	/// claimed, then unfinished tasks, then claimed tasks. Every task falls into exactly one pass,
	/// so index runs from 0 to list count - 1 and each row is written once. With A done and
	/// unclaimed, B unfinished and C claimed, rows 0, 1 and 2 show A, B and C.
	/// </summary>
	void UpdateTaskList(){

		int index = 0;
		List<DailyTaskDataCD> list = ConfigData.GetInstance().GetDailyTaskList();

		//根据完成与否进行排序
		for(int i=0;i<list.Count;i++){
			DailyTaskItemSD itemSave = SaveData.GetInstance().GetDailyTaskItemWithID(list[i].ID);
			if(itemSave.IsRward){continue;}
			TaskDataSD saveValue = SaveData.GetInstance().GetTaskValueWithID(list[i].DesID);
			// A task counts as finished once the Times of its tracked task (DesID) reach MaxValue.
			if(saveValue.Times < list[i].MaxValue){continue;}

			UIDailyTaskItem item = _TaskContent.GetChild(index).GetComponent<UIDailyTaskItem>();
			item.TaskId = list[i].ID;
			item.UpdateTitle(list[i].Title);
			item.UpdateContent(list[i].Content);
			item.SetReward(list[i].Reward);
			item.UpdateActivityValue(saveValue.Times,list[i].MaxValue);
			item.UpdateBtnStutas(saveValue.Times,list[i].MaxValue,itemSave.IsRward);
			index++;
		}
		for(int i=0;i<list.Count;i++){
			DailyTaskItemSD itemSave = SaveData.GetInstance().GetDailyTaskItemWithID(list[i].ID);
			if(itemSave.IsRward){continue;}
			TaskDataSD saveValue = SaveData.GetInstance().GetTaskValueWithID(list[i].DesID);
			if(saveValue.Times >= list[i].MaxValue){continue;}

			UIDailyTaskItem item = _TaskContent.GetChild(index).GetComponent<UIDailyTaskItem>();
			item.TaskId = list[i].ID;
			item.UpdateTitle(list[i].Title);
			item.UpdateContent(list[i].Content);
			item.SetReward(list[i].Reward);
			item.UpdateActivityValue(saveValue.Times,list[i].MaxValue);
			item.UpdateBtnStutas(saveValue.Times,list[i].MaxValue,itemSave.IsRward);
			index++;
		}
		for(int i=0;i<list.Count;i++){
			DailyTaskItemSD itemSave = SaveData.GetInstance().GetDailyTaskItemWithID(list[i].ID);
			if(!itemSave.IsRward){continue;}
			TaskDataSD saveValue = SaveData.GetInstance().GetTaskValueWithID(list[i].DesID);


			UIDailyTaskItem item = _TaskContent.GetChild(index).GetComponent<UIDailyTaskItem>();
			item.TaskId = list[i].ID;
			item.UpdateTitle(list[i].Title);
			item.UpdateContent(list[i].Content);
			item.SetReward(list[i].Reward);
			item.UpdateActivityValue(saveValue.Times,list[i].MaxValue);
			item.UpdateBtnStutas(saveValue.Times,list[i].MaxValue,itemSave.IsRward);
			index++;
		}

	}

	/// <summary>
	/// 更新每日活跃值
	/// </summary>
	void UpdateTodayValue(){
		ObjectData propData = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_DayAct_ID);
		_TodayText.text = propData.Count.ToString();
	}

	void UpdateWeekValue(){
		int value = SaveData.GetInstance ().GetTaskValueWithID ((int)TaskID.TaskID_Week_WeekAct).Times;
		_WeekText.text = value.ToString ();
	}

	/// <summary>
	/// 更新活跃度
	/// </summary>
	void UpdateActivityValue(){
		ObjectData propData = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_DayAct_ID);
		// The float cast keeps the division from truncating. Unity clamps fillAmount, so the bar
		// stays full past 150.
		_Activity.fillAmount = (float)propData.Count/MaxActivity;
	}

	/// <summary>
	/// 更新活跃度宝箱的领取状态
	/// </summary>
	void UpdateBoxRewardStutas(){
		ObjectData propData = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_DayAct_ID);
		// Child Box0..Box4 under _BoxContent pairs with save index 1..5 and threshold (i + 1) *
		// 30, so Box2 opens at 90 activity. A missing Box child is skipped.
		for (int i = 0; i < 5; i++) { 
			DailyTaskBoxSD boxSaveData = SaveData.GetInstance ().GetDailyTaskBoxWithIndex (i + 1);

			Transform box = _BoxContent.Find("Box"+ i.ToString());
			if(box!=null){
				Transform boxSprite = box.Find("Image");
				Transform boxBtn = box.Find("BoxBtn");

				int setValue = (i+1)*30;

				// Below threshold the chest has no highlight and a white button. Once reached and
				// claimed the button turns gray. Once reached but unclaimed the highlight shows.
				if(propData.Count < setValue){
					boxSprite.gameObject.SetActive(false);
					boxBtn.GetComponent<Image>().color = Color.white;
				}else if(boxSaveData.IsReward){
					boxBtn.GetComponent<Image>().color = Color.gray;
					boxSprite.gameObject.SetActive(false);
				}else{
					boxSprite.gameObject.SetActive(true);
					boxBtn.GetComponent<Image>().color = Color.white;
				}

			}


		}
	}

	/// <summary>
	/// 更新周活跃宝箱的奖励状态
	/// </summary>
	void UpdateWeekRewardStutas(){
		int value = SaveData.GetInstance ().GetTaskValueWithID ((int)TaskID.TaskID_Week_WeekAct).Times;
		for (int i = 0; i < 2; i++) {
			DailyTaskBoxSD boxSaveData = SaveData.GetInstance ().GetDailyTaskBoxWithIndex (i + Week_Base_Index);
			DailyTaskBoxCD boxCfgData = ConfigData.GetInstance ().GetDailyTaskBoxWithIndex (i + Week_Base_Index);


			// Each weekly chest needs Light, Box/Icon and Box/Count children. If any of them or
			// the chest config is missing, that chest is left as it was.
			Transform Light = _WeekRewardBox[i].transform.Find("Light");
			Transform icon = _WeekRewardBox[i].transform.Find("Box/Icon");
			Transform count = _WeekRewardBox[i].transform.Find("Box/Count");

			if (boxCfgData != null && icon != null && count != null && Light != null) {
				// The icon and count come from the first reward entry only, so the configured
				// reward list needs at least one entry.
				string iconAtlasName = ConfigData.GetInstance ().GetObjectItemDataWithID (boxCfgData.Reward [0].ObjectID).Icon;
				Sprite iconSprite = new Sprite();
				iconSprite = Resources.Load ("Icon/Big/"+ iconAtlasName, iconSprite.GetType()) as Sprite;
				icon.GetComponent<Image> ().sprite = iconSprite;
				count.GetComponent<Text> ().text = boxCfgData.Reward [0].Count.ToString();


				// Weekly progress is TaskID_Week_WeekAct's Times, compared against the threshold set for
				// this chest.
				if(value < _WeekRewardSetValue[i]){
					Light.gameObject.SetActive(false);
				}else if(boxSaveData.IsReward){
					Light.gameObject.SetActive(false);
				}else{
					Light.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// 宝箱领取回调
	/// </summary>
	/// <param name="index">Index.</param>
	public void ClickBoxReward(int index){
		// Each check returns with nothing changed: already claimed, no config, or too little
		// activity. Daily index n needs n * 30 activity, which matches the threshold drawn for
		// Box(n - 1).
		DailyTaskBoxSD boxSaveData = SaveData.GetInstance ().GetDailyTaskBoxWithIndex (index);
		if(boxSaveData.IsReward){return;}

		DailyTaskBoxCD boxCfgData = ConfigData.GetInstance ().GetDailyTaskBoxWithIndex (index);
		if (boxCfgData == null) {
			return;
		}
		if (index < Week_Base_Index) {
			ObjectData propData = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_DayAct_ID);
			if(propData.Count < index * 30){
				return;
			}
		} else {
			// Index 6 maps to threshold entry 0 and index 7 to entry 1; higher indices are
			// refused.
			int weekIndex = index - Week_Base_Index;
			if (weekIndex >= _WeekRewardSetValue.Length) {
				return;
			}
			int weekValue = SaveData.GetInstance ().GetTaskValueWithID ((int)TaskID.TaskID_Week_WeekAct).Times;
			if (weekValue < _WeekRewardSetValue[weekIndex]) {
				return;
			}
		}
		UILayer.ShowRewardDialog (boxCfgData.Reward);

		SaveData.GetInstance ().ResetDailyTaskBoxAndSave (index, true);

		if (index < Week_Base_Index) {
			UpdateBoxRewardStutas ();
		} else {
			UpdateWeekRewardStutas ();
		}

		// Lets every NMT_Update_TaskSuperscript listener, this screen included, refresh its marks.
		NotificationCenter.GetInstance ().PostDispatchEvent ((uint)NotificationMsgType.NMT_Update_TaskSuperscript);
	}



	/// <summary>
	/// 任务领取回调
	/// </summary>
	/// <param name="ID">Task ID.</param>
	void RewardCallBackFunc(int ID){
		// Called by a row's reward button with its TaskId. It shows the reward, marks the task
		// claimed and saves, then adds any daily activity in the reward to the weekly total.
		DailyTaskDataCD task = ConfigData.GetInstance ().GetDailyTaskWithID (ID);
		UILayer.ShowRewardDialog (task.Reward);

		SaveData.GetInstance().ResetDailyTaskAndSave(ID,true);

		//更新周任务进度
		foreach(ObjectData data in task.Reward){
			if(data.ObjectID == (int)ObjectsID.Objects_DayAct_ID){
				// Only daily activity rewards raise weekly progress. A reward of 10 daily activity
				// adds 10 to the weekly Times, and task data is saved at once.
				SaveData.GetInstance ().GetTaskValueWithID ((int)TaskID.TaskID_Week_WeekAct).Times += data.Count;
				SaveData.GetInstance ().SaveTaskData ();
			}
		}

		// One claim can move the row, change both activity counts and unlock chests, so every part
		// is redrawn.
		UpdateTaskList ();
		UpdateTodayValue ();
		UpdateWeekValue ();
		UpdateActivityValue ();

		UpdateBoxRewardStutas ();
		UpdateWeekRewardStutas ();

		NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_TaskSuperscript);

	}

	void GotoCallBackFunc(int ID){
		AudioController.GetInstance().PlaySound("UITabPage");

		DailyTaskDataCD task = ConfigData.GetInstance().GetDailyTaskWithID(ID);
		// If the Goto name resolves to 0, nothing opens and only the sound plays.
		int goID = ConfigData.GetInstance ().GetGotoIDWithName (task.Goto);
		if (goID != 0) {
			UILayer.GotoDialog (goID);
		}
	}



	public void ClickBackBtn(){
		AudioController.GetInstance().PlaySound("BackBtn");
		GameObject.Destroy(gameObject);
	}


}
