/*
 * Shows the background object, which must be assigned before EnableBackground runs.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{
	public GameObject background;

	public void EnableBackground ()
	{
		background.SetActive (true);
	}
}
