/*
 * Plain data holder carrying a kill value with the winning and dying names.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillMessage  {

    public int KillValue;
    public string WinName;

    public string DieName;
	
}
