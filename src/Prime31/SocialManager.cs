/*
 * Posts a status text through the Prime31 TwitterManager.
 */
using UnityEngine;

namespace Prime31
{
	public class SocialManager : MonoBehaviour
	{
		public void TwitterPostStatus (string status)
		{
			TwitterManager.postStatus (status);
		}
	}
}
