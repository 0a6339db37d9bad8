/*
 * Lazily created single instance holding the impact pairs loaded by Read. Each lookup scans the
 * list in order, so the first matching entry wins. GetImpact returns a shared empty entry rather
 * than null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;


namespace com.VelteRel.Games.TribalFight.Data.Impacts
{
	public class ImpactsConfig
	{
		private List<ImpactData> _impacts;
		private static ImpactsConfig _instance;

		private ImpactData _empty = new ImpactData ( ImpactType.None, default ( ActionType ), default ( ActionType ), default ( ActionType ) );

		public static ImpactsConfig I {
			get {
				if ( _instance == null )
					_instance = new ImpactsConfig ();
				return _instance;
			}
		}
		
		private ImpactsConfig ()
		{
			_impacts = new List<ImpactData> ();
		}

		public ImpactData GetImpact ( ActionType impactAction )
		{
			ImpactData impact = _impacts.Find ( c => c.Impact == impactAction );
			return impact != null ? impact : _empty;
		}
		
		public bool IsImpact ( ActionType action )
		{
			ImpactData impact = _impacts.Find ( c => c.Impact == action );
			return !( impact == null );
		}

		public bool IsBlock ( ActionType action )
		{
			ImpactData impact = _impacts.Find ( c => c.IsBlockedBy ( action ) );
			return !( impact == null );
		}

		public bool IsHit ( ActionType action )
		{
			ImpactData impact = _impacts.Find ( c => c.Hit == action );
			return !( impact == null );
		}

		public void Read ( string strXml ) {
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml( strXml );

			// Each Impact element adds a pair built with the two-argument constructor, so loaded
			// entries carry no blocks and IsBlock matches none of them. Read appends to the list,
			// so a second call adds duplicates, and Enum.Parse throws on a name that is not in
			// ActionType.
			XmlNodeList nodes = xmlDoc.GetElementsByTagName ( "Impact" );
			for ( int i = 0; i < nodes.Count; i++ ) {
				ActionType action = ( ActionType ) Enum.Parse ( typeof ( ActionType ), nodes[i].Attributes["action"].Value );
				ActionType hit = ( ActionType ) Enum.Parse ( typeof ( ActionType ), nodes[i].Attributes["hit"].Value );
				_impacts.Add ( new ImpactData ( action, hit ) );
			}
		}
	}
}
