/*
 * Each frame this takes the first pending kill message from KillTipsManager and shows it if the
 * KillMsg armature is idle. Showing it writes the two names into the Text labels, plays
 * "newAnimation" once and plays the "killed" sound, and a numbered sound follows half a second
 * later. The message is removed from the manager right after it is shown, and the armature's
 * complete event hides KillMsg again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class A1002 : MonoBehaviour
{
    public GameObject KillMsg;
    public GameObject WinPlayerName;
    public GameObject DiePlayerName;
    void Start()
    {
        KillMsg.SetActive(false);
    }

    void Update()
    {
        var killMsg = KillTipsManager.Instance.GetFirstKillMessage();
        if (killMsg != null)
        {
            var animation = KillMsg.GetComponent<DragonBones.UnityArmatureComponent>().animation;
            // A message is used only while the previous banner is idle, so pending messages stay
            // in the manager and are shown one after another.
            if (animation.isPlaying == false)
            {
                StartCoroutine(PlayKillMessageTip(killMsg.KillValue));
                AudioController.GetInstance().PlaySound("killed");
                PlayAnimate1002("newAnimation", killMsg.WinName, killMsg.DieName);
                KillTipsManager.Instance.RemoveKillMessage(killMsg);
            }
        }
    }

    IEnumerator PlayKillMessageTip(int index)
    {
        yield return new WaitForSeconds(0.5f);
        // Values above 9 are clamped, so a value of 3 plays sound "3" and 12 plays "9".
        AudioController.GetInstance().PlaySound((index < 9 ? index : 9).ToString());
    }

    public void UpdateName(string win, string die)
    {
        WinPlayerName.GetComponent<Text>().text = win;
        DiePlayerName.GetComponent<Text>().text = die;
    }

    //1002表现和播放
    public  void PlayAnimate1002(string AnimateName,string win, string die)
    {
        gameObject.GetComponent<A1002>().UpdateName(win, die);
        KillMsg.SetActive(true);
        KillMsg.GetComponent<DragonBones.UnityArmatureComponent>().AddEventListener("complete" ,new DragonBones.ListenerDelegate<DragonBones.EventObject>(OnPlayAniate1002End));
        KillMsg.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play(AnimateName, 1);
            }
    private void OnPlayAniate1002End(string type, DragonBones.EventObject eventObject)
    {
        KillMsg.SetActive(false);
    }
}
