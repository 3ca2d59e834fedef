/*
 * Base page with an empty virtual hook that TableView calls each time the page is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TablePage : MonoBehaviour {
    public virtual void TablePageChange()
    {
    }
}
