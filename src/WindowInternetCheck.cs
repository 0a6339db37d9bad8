/*
 * Connection-check window that first shows a checking message. Once the argument reports a
 * finished ping, each frame picks an outcome by ping time: under 100 it starts play, under 300 it
 * shows the ping in yellow, and otherwise in red. Hide restores the menu through the argument,
 * while Play starts matching and hides without that restore.
 */
using UnityEngine;


public class WindowInternetCheck : NGUIWindow
{

	public UILabel internet_text;

	public IWindowInternetCheckArg Parameter
	{
		get
		{
			return (IWindowInternetCheckArg)base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

	protected override void ReadParameter()
	{
		base.ReadParameter();
		internet_text.text = "Проверка\nинтернет соединения...";
	}

	void Update()
	{
		if(Parameter!= null && Parameter.IsPingComplite)
		{
			// E.g. 80 starts play, 150 shows yellow, and 300 or more shows red.
			if(Parameter.PingTime < 100)
			{
				Play();
			}
			else if(Parameter.PingTime < 300)
			{
				internet_text.text = "Пинг: "+Parameter.PingTime+"\nСреднее качество соединения";
				internet_text.color = Color.yellow;
			}
			else
			{
				internet_text.text = "Пинг: "+Parameter.PingTime + "\nКачество соединения\nне достаточно для\nкомфортной игры";
				internet_text.color = Color.red;
			}
		}

	}
	public override void Hide()
	{
		if (this.Parameter != null)
		{
			this.Parameter.Close();
		}
		base.Hide();
	}

	public void Play()
	{
		
		if (this.Parameter != null)
		{
			this.Parameter.Play();
		}
		// base.Hide bypasses this class's Hide, so Close does not bring the menu back while
		// matching opens.
		base.Hide();
	}
}
