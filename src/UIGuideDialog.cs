/*
 * Drives a step-by-step tutorial overlay whose progress is kept in SaveData's Guide counter, so a
 * new instance of this dialog carries on from the saved step. SetTargetOrder reads that step and
 * either shows a whole guide panel, or finds a UI object by hierarchy path, lifts it above the
 * overlay with its own sorting Canvas, and points a touch marker at it. Clicking a lifted target
 * runs CancelTargetOrder, which undoes the lift, advances and saves the step, and starts
 * SetTargetOrder again. Panel-only steps wait for GuideEnd or GuideEnd1 instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIGuideDialog : MonoBehaviour
{
    /// <summary>
    /// Overlay panels shown one at a time by ShowGuideUILayer; SetTargetOrder uses indices 0 to 5.
    /// </summary>
    public List<GameObject> _GuideUILayer;
    /// <summary>
    /// Pointer markers shown one at a time by ShowGuideUITouch; SetTargetOrder uses indices 0 and
    /// 1.
    /// </summary>
    public List<GameObject> _GuideUITouch;

    /// <summary>
    /// Hierarchy paths indexed by guide step. Start adds 15 entries, and that count is also the
    /// step at which AddGuideStep ends the guide.
    /// </summary>
    List<string> _ObjectPath = new List<string>();
    /// <summary>
    /// Sound name for each guide step, using the same indexing as _ObjectPath.
    /// </summary>
    List<string> _GuideSound = new List<string>();

    void Start()
    {
        // The entries at indices 0, 3, 6 and 11 are never passed to GameObject.Find, because those
        // steps show a whole panel instead of pointing at a target. Keep one entry per step so
        // later indices stay aligned with the switch cases.
        _ObjectPath.Add("null1");
        _ObjectPath.Add("Canvas/GameObject (3)/GameObject (1)/GameObject/PVEBtn");
        _ObjectPath.Add("DialogCanvas/PVE(Clone)/Image/Scroll View/Viewport/Content/Simple");

        _ObjectPath.Add("null2");
        _ObjectPath.Add("DialogCanvas/ResultSingleRank(Clone)/Image/GameObject (1)/HomeBtn");
        _ObjectPath.Add("Canvas/GameObject (3)/DownToolsBar/Land7DayBtn");

        _ObjectPath.Add("null3");
        _ObjectPath.Add("DialogCanvas/Land7Day(Clone)/Image/RewardBtn");
        _ObjectPath.Add("DialogCanvas/RewardDialog(Clone)/Image/OkBtn");
        _ObjectPath.Add("DialogCanvas/Land7Day(Clone)/Image/CloseBtn");

        _ObjectPath.Add("Canvas/GameObject (3)/DownToolsBar/DailyTasksBtn");
        _ObjectPath.Add("null4");
        _ObjectPath.Add("DialogCanvas/DailyTasks(Clone)/Image/Scroll View/Viewport/Content/DailyTaskItem(Clone)/GotoBtn/GetBtn");
        _ObjectPath.Add("DialogCanvas/RewardDialog(Clone)/Image/OkBtn");
        _ObjectPath.Add("DialogCanvas/DailyTasks(Clone)/TitleLayer/BackBtn");

        // Needs at least one entry per step (15), since the cases index this list with the step
        // number.
        _GuideSound.Add("Guide0");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide1");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide2");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");
        _GuideSound.Add("Guide3");

        // Started once here. Every later step is started again by CancelTargetOrder, GuideEnd, or
        // the skip branch for a missing target.
        StartCoroutine(SetTargetOrder());
    }

    /// <summary>
    /// Activates only the panel at index and deactivates all others. An index outside the list,
    /// such as the -1 from CancelTargetOrder, hides them all.
    /// </summary>
    void ShowGuideUILayer(int index)
    {
        for (int i = 0; i < _GuideUILayer.Count; i++)
        {
            if (i == index)
            {
                _GuideUILayer[i].SetActive(true);
            }
            else
            {
                _GuideUILayer[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Works like ShowGuideUILayer and also moves the chosen marker to the target's world position.
    /// tra is read only for the matching index.
    /// </summary>
    void ShowGuideUITouch(int index, Transform tra)
    {
        for (int i = 0; i < _GuideUITouch.Count; i++)
        {
            if (i == index)
            {
                _GuideUITouch[i].SetActive(true);
                _GuideUITouch[i].transform.position = tra.position;
            }
            else
            {
                _GuideUITouch[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns null when GameObject.Find finds nothing at path (it only returns active objects),
    /// and the caller then skips the step. A found target gets its own Canvas with overrideSorting
    /// and sortingOrder 11, so it draws above canvases with a lower order. It also gets a
    /// GraphicRaycaster so it still receives clicks inside that nested canvas, and a click runs
    /// CancelTargetOrder.
    /// </summary>
    GameObject GetGuideTargetAndSetOrder(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go != null)
        {
            go.AddComponent<Canvas>().overrideSorting = true;
            go.GetComponent<Canvas>().sortingOrder = 11;
            go.AddComponent<GraphicRaycaster>();
            EventTriggerListener.GetListener(go).onPointerClick += CancelTargetOrder;
        }
        return go;
    }

    /// <summary>
    /// Adds one to the saved step and saves at once. When the new step reaches _ObjectPath.Count
    /// (15), the guide is marked over, saved again, and this object destroyed. For example,
    /// clicking the target of step 14 gives step 15 and ends the guide.
    /// </summary>
    void AddGuideStep()
    {
        int step = SaveData.GetInstance().GetGameOtherData().Guide;
        step++;
        SaveData.GetInstance().GetGameOtherData().Guide = step;
        SaveData.GetInstance().SaveGameOtherData();

        if (step >= _ObjectPath.Count)
        {
            SaveData.GetInstance().GetGameOtherData().GuideOver = true;
            SaveData.GetInstance().SaveGameOtherData();
            // Destroy takes effect at the end of the frame, so callers that start SetTargetOrder
            // right after this still run it once. Step 15 matches no case, so that run shows
            // nothing.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Handles only the saved step, once per call. A target step waits 0.5 s after lifting its
    /// target, then plays the step's sound and shows the panel and marker. If the target is
    /// missing, the step is counted as done and a new coroutine handles the next one, so a run of
    /// missing targets is skipped within the same frame.
    /// </summary>
    IEnumerator SetTargetOrder()
    {
        int index = SaveData.GetInstance().GetGameOtherData().Guide;
        switch (index)
        {
            // Steps 0, 3, 6 and 11 show panels 0, 5, 1 and 2 and register no click handler, so
            // they advance only through GuideEnd or GuideEnd1. Step 3 plays no sound.
            case 0:
                AudioController.GetInstance().StopSound();
                AudioController.GetInstance().PlaySound(_GuideSound[index]);
                ShowGuideUILayer(0);
                yield return new WaitForSeconds(0.1f);
                break;
            case 1:
                GameObject go11 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go11 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    // Most target steps use panel 3 with marker 0; steps 5 and 10 use panel 4 with
                    // marker 1.
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go11.transform);
                }
                else
                {
                    // The target is absent, so the step is recorded as done and the next step
                    // starts right away.
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 2:
                GameObject go12 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go12 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go12.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 3:
                yield return new WaitForSeconds(0.1f);
                ShowGuideUILayer(5);
                break;
            case 4:
                GameObject go24 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go24 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go24.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 5:
                GameObject go22 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go22 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(4);
                    ShowGuideUITouch(1, go22.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 6:
                yield return new WaitForSeconds(0.1f);
                AudioController.GetInstance().StopSound();
                AudioController.GetInstance().PlaySound(_GuideSound[index]);
                ShowGuideUILayer(1);
                break;
            case 7:
                GameObject go31 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go31 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go31.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 8:
                GameObject go32 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go32 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go32.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 9:
                GameObject go33 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go33 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go33.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 10:
                GameObject go34 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go34 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(4);
                    ShowGuideUITouch(1, go34.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 11:
                yield return new WaitForSeconds(0.1f);
                AudioController.GetInstance().StopSound();
                AudioController.GetInstance().PlaySound(_GuideSound[index]);
                ShowGuideUILayer(2);
                break;
            case 12:
                GameObject go41 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go41 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go41.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 13:
                GameObject go42 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go42 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go42.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;
            case 14:
                GameObject go44 = GetGuideTargetAndSetOrder(_ObjectPath[index]);
                if (go44 != null)
                {
                    yield return new WaitForSeconds(0.5f);
                    AudioController.GetInstance().StopSound();
                    AudioController.GetInstance().PlaySound(_GuideSound[index]);
                    ShowGuideUILayer(3);
                    ShowGuideUITouch(0, go44.transform);
                }
                else
                {
                    AddGuideStep();
                    StartCoroutine(SetTargetOrder());
                }
                break;

        }
    }

    /// <summary>
    /// Runs when a lifted target is clicked. The added components and this handler are removed
    /// first, so later clicks on the same object do not advance the guide again; only then is the
    /// step advanced and the next one started.
    /// </summary>
    void CancelTargetOrder(GameObject go)
    {
        //取消层级设置
        Destroy(go.GetComponent<GraphicRaycaster>());
        Destroy(go.GetComponent<Canvas>());
        EventTriggerListener.GetListener(go).onPointerClick -= CancelTargetOrder;
        // -1 matches no panel, so every overlay stays hidden during the next step's 0.5 s wait.
        ShowGuideUILayer(-1);
        // A click within the step's 0.5 s wait must not let that step show its layer later.
        StopAllCoroutines();
        AddGuideStep();
        StartCoroutine(SetTargetOrder());
    }

    /// <summary>
    /// Records the current step as done and shows the next one on this same instance.
    /// </summary>
    public void GuideEnd()
    {
        AddGuideStep();
        StartCoroutine(SetTargetOrder());
    }

    /// <summary>
    /// Records the step and then removes the dialog. Because the step is saved, the next instance's
    /// Start resumes from the following step.
    /// </summary>
    public void GuideEnd1()
    {
        AddGuideStep();
        Destroy(gameObject);
    }
}
