/*
 * Holds the game's item catalogue. Read parses an XML string into Item objects, fills in their
 * bonuses and prices, and adds each one to a list. Lookups then find items by id, by type and id,
 * by type, or by equipped state. The collection is also its own enumerator, so foreach walks the
 * list using a position stored in the collection itself.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;

using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Price;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.Items.Data
{
    public class ItemsCollection : IData, IEnumerable, IEnumerator
    {
        /// <summary>
        /// Insertion order is kept, so lookups by id alone return the first item added with that
        /// id.
        /// </summary>
        private List<Item> _items;
        
        public ItemsCollection()
        {
            _items = new List<Item>();
            _index = -1;
        }
        
        public void Add( Item item )
        {
            // An item whose type and id pair is already present is dropped without notice.
            if (Has( item.Type, item.Id ))
                return;
            
            _items.Add( item );
        }
        
        public bool Has( ItemType itemType, int id )
        {
            return _items.Find( delegate( Item c ) { return ( c.Type == itemType && c.Id == id ); } ) != null;
        }
        
        /// <summary>
        /// Matches on id alone, ignoring type.
        /// </summary>
        public bool Has( int id )
        {
            return _items.Find( delegate( Item c ) { return ( c.Id == id ); } ) != null;
        }

        public Item Get( ItemType itemType, int id )
        {
            return _items.Find( delegate ( Item c ) { return ( c.Type == itemType && c.Id == id ); } );
        }

        public Item Get( int id )
        {
            return _items.Find( delegate( Item c ) { return ( c.Id == id ); } );
        }

        /// <summary>
        /// Results follow the order of the ids given; unknown ids are skipped and repeated ids
        /// repeat, so ids {3, 99, 3} with no item 99 yield item 3 twice. A null array gives an
        /// empty result.
        /// </summary>
        public Item[] Get ( params int[] idItems )
        {
            List<Item> outItems = new List<Item> ();

            if ( idItems != null )
            {
                Item curItem;
                foreach ( int curId in idItems )
                {
                    curItem = _items.Find ( curItem1 => curItem1.Id == curId );

                    if ( curItem != null )
                        outItems.Add( curItem );
                }
            }
            
            return outItems.ToArray();
        }

        public Item[] Get( ItemType itemType )
        {
            return _items.FindAll( delegate( Item c ) { return ( c.Type == itemType ); } ).ToArray();
        }

        public Item[] Get( bool equiped )
        {
            return _items.FindAll( delegate( Item c ) { return ( c.IsEquiped == equiped ); } ).ToArray();
        }

        /// <summary>
        /// Чтение xml-данных предметов игры
        /// </summary>
        /// <param name="strXml">Строка, содержащая xml-данные предметов игры</param>
        public void Read( string strXml )
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver the parser does not fetch external DTDs or entities that the text
            // refers to.
            doc.XmlResolver = null;
            doc.LoadXml( strXml );

            // Only the first items element is read; if there is none, this line throws.
            XmlNodeList nodes = doc.GetElementsByTagName( "items" )[0].ChildNodes;
            for (int i = 0; i < nodes.Count; i++) {
                ReadItem( nodes[i] );
            }
        }

        private void ReadItem( XmlNode itemNode )
        {
            // Every item node needs id, type, name, icon and prize attributes, and a missing one
            // throws. The type text must match an ItemType name exactly.
            Item item = new Item(
                int.Parse( itemNode.Attributes["id"].Value ),
                (ItemType)Enum.Parse( typeof( ItemType ), itemNode.Attributes["type"].Value ),
                itemNode.Attributes["name"].Value,
                itemNode.Attributes["icon"].Value,
                itemNode.Attributes["prize"].Value
            );
            // Bonuses and prices are read after Add, straight into the objects the item already
            // holds.
            Add( item );

            XmlNodeList nodes = itemNode.ChildNodes;
            for (int i = 0; i < nodes.Count; i++) {
                // Children other than Bonuses and Prices are ignored.
                if (nodes[i].Name == "Bonuses")
                    ReadBonuses( nodes[i], item.Bonuses);
                if (nodes[i].Name == "Prices")
                    ReadPrices( nodes[i], item.Price);
            }
        }

        private void ReadBonuses( XmlNode bonusesNode, Bonuses.Bonuses bonuses )
        {
            XmlNodeList elemList = bonusesNode.ChildNodes;
            
            // Every child is taken as a bonus entry with type and value attributes. Values are
            // parsed with the invariant culture, so "1.5" reads the same under any locale.
            for (int i = 0; i < elemList.Count; i++)
                bonuses.Add (
                    (BonusType)Enum.Parse( typeof( BonusType ), elemList[i].Attributes["type"].Value ),
                    float.Parse( elemList[i].Attributes["value"].Value, CultureInfo.InvariantCulture )
                );
        }

        private void ReadPrices( XmlNode pricesNode, MulitiPrice price )
        {
            XmlNodeList elemList = pricesNode.ChildNodes;
            DebugManager.Log("elemList = " + elemList + "price " + price);
            for (int i = 0; i < elemList.Count; i++)
            {
                DebugManager.Log("elemList[" + i + "] type = " + elemList[i].Attributes["type"].Value + "value " + int.Parse(elemList[i].Attributes["value"].Value));
                // The price type string is passed on as written; the value is parsed as an integer
                // in the current culture.
                price.Add(elemList[i].Attributes["type"].Value, int.Parse(elemList[i].Attributes["value"].Value));
            }
        }

        /// <summary>
        /// Returns the collection itself after a reset, so starting a new loop restarts any loop
        /// already running over the same collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            Reset();
            return this;
        }
        
        private int _index;

        public bool MoveNext()
        {    
            // At the last index the position resets and iteration ends; on an empty list -1 equals
            // Count - 1, so the first call returns false.
            if (_index == _items.Count - 1)
            {
                Reset();
                return false;
            }

            _index++;
            return true;
        }
    
        public void Reset()
        {    
            _index = -1;
        }
    
        public object Current
        {
            // Valid only after MoveNext has returned true; at index -1 the list indexer throws.
            get { return _items[_index]; }
        }
    }
}
