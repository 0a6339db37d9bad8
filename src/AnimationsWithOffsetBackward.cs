/*
 * Keeps a lazily created list of animation types, read once from XML, and answers whether a given
 * animation is in that list. Read adds the value attribute of every Animation element. HasOffset
 * is a linear search and returns false for every animation until Read has run.
 */
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

public class AnimationsWithOffsetBackward
{
	private static AnimationsWithOffsetBackward _instance;
	private List<AnimationsWithOffset> _animations;
	/// <summary>
	/// Set before parsing, so only the first Read call has any effect.
	/// </summary>
	private bool _isRead;

	private AnimationsWithOffsetBackward()
	{
		_animations = new List<AnimationsWithOffset>();
	}

	public static AnimationsWithOffsetBackward I
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AnimationsWithOffsetBackward();
			}
			return _instance;
		}
	}

	public bool HasOffset(AnimationActionType animation)
	{
		return _animations.Find(c => c.Animation == animation) != null;
	}

	public void Read(string strXml)
	{
		if (_isRead)
		{
			return;
		}

		_isRead = true;

		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(strXml);

		XmlNodeList nodes = xml.GetElementsByTagName("Animation");

		for (int i = 0; i < nodes.Count; i++)
		{
			_animations.Add(new AnimationsWithOffset((AnimationActionType)System.Enum.Parse(typeof(AnimationActionType), nodes[i].Attributes["value"].Value)));
		}
	}

	private class AnimationsWithOffset
	{
		public readonly AnimationActionType Animation;

		public AnimationsWithOffset(AnimationActionType animation)
		{
			Animation = animation;
		}
	}
}
