/*
 * Pad that shows the good display and sends true to its receiver on contact, then shows the normal
 * display and sends false when contact ends.
 */
using UnityEngine;

public interface IReceiver
{
	void sendTrigger(bool isTriggered);
}

namespace Level 
{
	public class TriggerController : BaseController {
		
		public IReceiver receiver;
		
		protected override void Start()
		{
			base.Start();
		}
		
		void OnCollisionEnter(Collision collision) 
		{
			displayGood();
			receiver.sendTrigger(true);
		}
		
		void OnCollisionExit(Collision collision) 
		{
			displayNormal();
			receiver.sendTrigger(false);
		}
	}
}
