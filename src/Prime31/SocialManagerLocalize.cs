/*
 * Runs a tweet-sharing popup: while enabled, the component listens for Twitter login results and
 * opens the popup prefab after a successful login; popup controls copy the input field text and
 * post it through the object tagged SocialManager, then destroy the popup. saveTweetText must run
 * before postTweet, because postTweet sends the cached text rather than reading the field.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;

namespace Prime31
{
	public class SocialManagerLocalize : MonoBehaviour
	{
		private string tweetTxt;
				
		void Start(){
			// Only the object named TweetField gets the preset tweet text; other instances leave
			// their field as it is.
			if(gameObject.name.Equals("TweetField"))
				gameObject.GetComponent<InputField>().text = "Be a lethal Dino and slay your victims in the most merciless way #mobile #game #DinoCityRampage from @GameStudioExample http://game.example/dino";
		}
		
		void OnEnable()
		{
			TwitterManager.loginSucceededEvent += loginSucceeded;
			TwitterManager.loginFailedEvent += loginFailed;
		}
		
		
		void OnDisable()
		{
			TwitterManager.loginSucceededEvent -= loginSucceeded;
			TwitterManager.loginFailedEvent -= loginFailed;
		}


		void twitterInitializedEvent()
		{
			Debug.LogError( "twitterInitializedEvent" );
		}


		void loginSucceeded( string username )
		{
			Debug.Log( "Successfully logged in to Twitter - SocialManager: " + username );
			showTwitterDialogue();
		}


		void loginFailed( string error )
		{
			Debug.Log( "Twitter login failed: " + error );
		}
		
		
		public void showTwitterDialogue(){
			// The tag lookup stops a second popup from being created while one already exists.
			if (GameObject.FindWithTag("TweetPopup") == null) {
				Instantiate(Resources.Load("uGUIMenus/TweetPopup"));
			}
		}
		
		
		public void saveTweetText(){
			tweetTxt = gameObject.GetComponent<InputField>().text;
		}
		
		public void postTweet(){
			SocialManager socialMngScript = GameObject.FindWithTag ("SocialManager").GetComponent<SocialManager>();
			socialMngScript.TwitterPostStatus( tweetTxt );
			
			GameObject popup = GameObject.FindWithTag("TweetPopup");
			if(popup){
				Destroy(popup);
			}
		}
		
		public void hideTwitterDialogue(){
			GameObject popup = GameObject.FindWithTag("TweetPopup");
			if(popup){
				Destroy(popup);
			}
			
		}
	}
}
