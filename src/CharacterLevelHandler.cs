/*
 * Forwards NGUI press state: on press or release it sends the configured message to Obj with true
 * or false.
 */
using UnityEngine;

public class CharacterLevelHandler : MonoBehaviour 
{
		[SerializeField]
		private GameObject Obj;

		[SerializeField]
		private string FunctionName = "Test";


		void OnPress(bool pressed)
		{
			if (Obj != null)
			{
				if (pressed)
				{
					Obj.SendMessage(FunctionName,  true);	
				}
				else 
				{
					Obj.SendMessage(FunctionName, false);
				}
			}
		}
		
}
