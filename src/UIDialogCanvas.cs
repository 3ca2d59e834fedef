/*
 * Tracks open dialogs and handles the Escape key. Dialogs register through AddDialog, and
 * destroyed ones become null entries that Update prunes before acting. When no dialog is left,
 * Escape triggers a per-scene action. Otherwise it destroys the newest dialog, but only when no
 * registered dialog has IsEsc set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogList
{
    public GameObject DialogLayer;
    public bool IsEsc;
}

public class UIDialogCanvas : MonoBehaviour
{
    private List<DialogList> m_Dialog = new List<DialogList>();

    public void AddDialog(GameObject obj, bool isesc)
    {
        DialogList item = new DialogList();
        item.DialogLayer = obj;
        item.IsEsc = isesc;

        m_Dialog.Add(item);
    }

    /// <summary>
    /// Removes the first null entry, then recurses until none remain. Unity's overloaded == makes
    /// destroyed objects compare equal to null.
    /// </summary>
    private void RemoveDialog()
    {
        for (int i = 0; i < m_Dialog.Count; i++)
        {
            if (m_Dialog[i].DialogLayer == null)
            {
                m_Dialog.RemoveAt(i);
                RemoveDialog();
                return;
            }
        }
    }

    private bool IsEsc()
    {
        for (int i = 0; i < m_Dialog.Count; i++)
        {
            if (m_Dialog[i].IsEsc)
            {
                return true;
            }
        }
        return false;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RemoveDialog();

            if (m_Dialog.Count == 0)
            {

                string scenename = SceneManager.GetActiveScene().name;

                if (scenename == "LandScene")
                {
                    Platform.BackKey();
                }
                else if (scenename == "HomeScene")
                {
                    UILayer.ShowSetingDialog();
                }
                else if (scenename == "GameScene")
                {
                    UILayer.ShowSetingDialog();
                }

            }
            else if (!m_Dialog[m_Dialog.Count - 1].IsEsc && !IsEsc())
            {
                // A dialog with IsEsc set anywhere in the list stops Escape from closing the
                // newest one.
                Destroy(m_Dialog[m_Dialog.Count - 1].DialogLayer);
            }
        }
    }

}
