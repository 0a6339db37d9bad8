/*
 * Window whose Close simply hides it through the base Hide.
 */
using UnityEngine;

public class WindowWait : NGUIWindow 
{
	public void Close()
	{
		Hide();
	}
}
