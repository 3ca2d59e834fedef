/*
 * Shows a granted reward list as one prefab row per entry under the content transform, then writes
 * each entry into the save data according to its configured save type. The caller opening the
 * dialog must call SetRewardData. Start only plays a sound, and OK destroys the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIRewardDialog : MonoBehaviour
{
    public GameObject _ItemPrefab;
    public Transform _Content;
    private void Start()
    {
        AudioController.GetInstance().PlaySound("RewardBtn");
    }

    public void SetRewardData(List<ObjectData> list)
    {
        for(int i=0;i<list.Count;i++)
        {
            GameObject item=Instantiate(_ItemPrefab,_Content);

            item.GetComponent<UIRewardItem>().UpdateObjectAttr(list[i].ObjectID,list[i].Count.ToString());            
        }

        // Saving happens as soon as the rows are built, not when OK is pressed, so closing the
        // dialog does not undo the grant.
        SaveDataToFile(list);
    }

    private void SaveDataToFile(List<ObjectData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ObjectDataCD data=ConfigData.GetInstance().GetObjectItemDataWithID(list[i].ObjectID);

            // The save type comes from the object config. A type that matches no case is shown in
            // the dialog but not stored.
            switch((ObjectSaveType)data.SaveType)
            {
                case ObjectSaveType.SaveType_PackProp:
                    // Pack items are saved and announced once per entry, so a list with three pack
                    // items writes and posts three times.
                    SaveData.GetInstance().AddPackItem(list[i].ObjectID,list[i].Count);
                    SaveData.GetInstance().SavePackData();
                    NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackItem);
                    break;
                case ObjectSaveType.SaveType_SpecialProp:
                    SaveData.GetInstance().AddSpecialPropAndSave(list[i].ObjectID,list[i].Count);
                    break;
                case ObjectSaveType.SaveType_Plane:
                    SaveData.GetInstance().AddPlane(list[i].ObjectID);
                    SaveData.GetInstance().SavePlane();
                    break;
            }
        }

        // Posted once after the loop, even when no entry matched a case.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_Exp);
    }

    public void ClickOKBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Destroy(gameObject);
    }
}
