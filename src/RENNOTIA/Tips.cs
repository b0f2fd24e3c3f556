/*
 * Shows a text tip on the shared "Tips" panel and hides it again after a delay. The static show
 * fetches the panel from MainPanelMgr, sets its text, event id and timer, then shows it.
 */
using UnityEngine;

namespace RENNOTIA
{
	public class Tips : PanelBase {
	
		public UILabel label1;
		public string m_eventID = "空";

		/// <summary>
		/// The tip hides after 3 seconds unless time is given.
		/// </summary>
		public static void show(string text, string eventID ,float time = 3){
			Tips tip = (Tips)MainPanelMgr.Instance.GetPanel("Tips");
             tip.SetTipText(text, eventID, time);
			 tip.Show(true);
		}

		void Awake(){
		}

		void Start () {
		}

		public override void Init()
		{
			base.Init();
		}

		public override void Show(bool ifAddToFront)
		{
			base.Show(ifAddToFront);
		}

		public void SetTipText(string text, string eventID, float delay)
		{
            // The same text and event id while the tip is visible changes nothing, so the pending
            // hide is not pushed back.
            if (label1.text.Equals(text) && gameObject.activeSelf && m_eventID.Equals(eventID))
            {
                return;
            }

            m_eventID = eventID;
			label1.text = text;

			// Hide after delay seconds; an earlier tip's pending hide is dropped, so this tip stays for its own delay.
			CancelInvoke ("OnReturnButton");
			Invoke ("OnReturnButton", delay);
		}

		public override void Hide(bool ifPopTopPanel)
		{
			base.Hide(ifPopTopPanel);
		}
		public void OnReturnButton()
		{
			Hide(true);
		}
	}
}
