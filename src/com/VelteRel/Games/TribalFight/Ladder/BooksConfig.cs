/*
 * Builds one book of chapters, ladders and steps from XML and returns that same book for every
 * character. Read walks from the Book element down through chapter, ladder and step nodes,
 * appending each new object to its parent before reading that object's children. It then moves the
 * book to its next chapter. Until Read runs, GetConfig returns an empty book, and each further
 * Read call appends another set of chapters to the same book.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using com.VelteRel.Games.TribalFight.AI;
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	public class BooksConfig
	{
		static BooksConfig _instance;

		Dictionary<CharacterType, Book> _books;
		Book _book;

		public static BooksConfig I
		{
			get
			{
				if (_instance == null)
				{
					_instance = new BooksConfig();
				}
				return _instance;
			}
		}

		private BooksConfig()
		{
			_book = new Book();
		}

		/// <summary>
		/// The character argument is ignored; every caller gets the same Book instance.
		/// </summary>
		public Book GetConfig(CharacterType character)
		{
			return _book;
		}

		public void Read(string strXml)
		{
			XmlDocument doc = new XmlDocument();
			// With a null XmlResolver the parser does not fetch external entities or DTDs named in
			// the string.
			doc.XmlResolver = null;
			doc.LoadXml(strXml);
			// Only the first Book element is read, and all of its child nodes are treated as
			// chapters; if there is no Book element, the null entry makes this line throw.
			XmlNodeList nodes = doc.GetElementsByTagName("Book")[0].ChildNodes;

			for (int j = 0; j < nodes.Count; j++)
			{
				ReadChapter(nodes[j]);
			}

			_book.GotoNextChapter();
		}

		void ReadChapter(XmlNode chapterNode)
		{
			Chapter chapter = new Chapter();
			_book.Add(chapter);
			XmlNodeList nodes = chapterNode.ChildNodes;

			for (int j = 0; j < nodes.Count; j++)
			{
				ReadLadder(nodes[j], chapter);
			}
		}

		void ReadLadder(XmlNode ladderNode, Chapter chapter)
		{
			// The state attribute is parsed by exact member name as LadderStateType, and every
			// ladder gets LadderSettings(1).
			Ladder ladder = new Ladder(
				(LadderStateType)System.Enum.Parse(typeof(LadderStateType), ladderNode.Attributes["state"].Value),
				new LadderSettings(1)
				);
			chapter.Add(ladder);
			XmlNodeList nodes = ladderNode.ChildNodes;

			for (int j = 0; j < nodes.Count; j++)
			{
				ReadStep(nodes[j], ladder);
			}
		}

		void ReadStep(XmlNode stepNode, Ladder ladder)
		{
			XmlNodeList nodes = stepNode.ChildNodes;
			Opponent opponent = null;
			AwardSettings award = null;

			// If several Opponent (or Award) nodes exist the last one wins; with none, the opponent
			// (or award) stays null.
			for (int j = 0; j < nodes.Count; j++)
			{
				if (nodes[j].Name == "Opponent")
				{
					opponent = ReadOpponent(nodes[j]);
				}
				else if (nodes[j].Name == "Award")
				{
					// The experience values are parsed with the invariant culture, so decimals use
					// a point, as in "1.5"; money is parsed with int.Parse under the current
					// culture.
					award = new AwardSettings(
						new AwardExperience(float.Parse(nodes[j].Attributes["experienceWin"].Value, CultureInfo.InvariantCulture), float.Parse(nodes[j].Attributes["experienceLose"].Value, CultureInfo.InvariantCulture)),
						int.Parse(nodes[j].Attributes["money"].Value));
				}
			}

			// Each step needs number and needVictory attributes; bool.Parse accepts "true" or
			// "false" in any letter case.
			LadderStep ladderStep = new LadderStep(
				int.Parse(stepNode.Attributes["number"].Value), 
				opponent, 
				award,
				bool.Parse(stepNode.Attributes["needVictory"].Value));

			ladder.Add(ladderStep);
		}

		Opponent ReadOpponent(XmlNode opponentNode)
		{
			AiLevel aiLevel = (AiLevel)System.Enum.Parse(typeof(AiLevel), opponentNode.Attributes["aiLevel"].Value);
			// The AI power is the numeric value of the parsed AiLevel member; the second
			// AIOpponent argument is fixed at 10.
			int power = (int)aiLevel;
			AIOpponent ai = new AIOpponent(power, 10);

			return new Opponent(
				(CharacterType)System.Enum.Parse(typeof(CharacterType), opponentNode.Attributes["character"].Value),
				ai,
				int.Parse(opponentNode.Attributes["avatar"].Value)
			);
		}
	}
}
