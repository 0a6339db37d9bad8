/*
 * Maps AI states to the action types that belong to them, read once from XML. Read parses each
 * Relation element's state attribute into an AiState.AiStateType and each child's type attribute
 * into an ActionType. These are merged into one relation per state. GetState then finds the state
 * an action belongs to.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

public class StateActionRelationsConfig
{
    public class StateActionRelation
    {
        private List<ActionType> _actions;

        public readonly AiState.AiStateType State;

        public StateActionRelation(AiState.AiStateType state)
        {
            this.State = state;
            this._actions = new List<ActionType>();
        }

        public void Add(ActionType action)
        {
            // Duplicate actions are ignored, so each action appears at most once per state.
            if (this._actions.Contains(action)) return;

            this._actions.Add(action);
        }

        public bool Has(ActionType action)
        {
            return this._actions.Contains(action);
        }
    }

    private static StateActionRelationsConfig _instance;

    private List<StateActionRelation> _relations;

    private bool _isRead;

    public static StateActionRelationsConfig I
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StateActionRelationsConfig();
            }

            return _instance;
        }
    }

    private StateActionRelationsConfig()
    {
        this._relations = new List<StateActionRelation>();
    }

    public AiState.AiStateType GetState(ActionType action)
    {
        // Relations are searched in the order their states first appear in the XML, so an action
        // listed under two states maps to the earlier one. An unlisted action maps to Idle.
        StateActionRelation relation = this._relations.Find(c => c.Has(action));

        return relation != null ? relation.State : AiState.AiStateType.Idle;
    }

    public void Read(string strXml)
    {
        // Only the first call parses. Later calls return at once, even with different XML.
        if (this._isRead) return;
        this._isRead = true;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(strXml);
        var itemNodes = doc.GetElementsByTagName("Relation");

        for (int i = 0; i < itemNodes.Count; i++)
        {
            ReadRelation(itemNodes[i]);
        }
    }

    private void ReadRelation(XmlNode relationNode)
    {
        var state = (AiState.AiStateType)Enum.Parse(typeof(AiState.AiStateType), relationNode.Attributes["state"].Value);

        // A repeated Relation element for the same state adds its actions to the existing
        // relation.
        var relation = this._relations.Find(c => c.State == state);

        if (relation == null)
        {
            relation = new StateActionRelation(state);
            this._relations.Add(relation);
        }

        var childs = relationNode.ChildNodes;

        for (int i = 0; i < childs.Count; i++)
        {
            relation.Add((ActionType)Enum.Parse(typeof(ActionType), childs[i].Attributes["type"].Value));
        }
    }
}
