/*
 * Serializable per-node progress: visited and revealed flags, a list of chesspiece keys, and event
 * keys grouped by event type in a dictionary. AddNodeEvent appends keys under their type, and
 * RemoveNodeEvent removes a key and drops any type whose list becomes empty.
 */
using System;
using System.Collections.Generic;
namespace Mivador.Campaign
{
    [Serializable]
    public class MapNodeProgressItem
    {
        public bool NodeVisited;

        public bool NodeRevealed = true;

        public List<string> CurrentChesspieces = new List<string>();

        public SerializationDictionary<EnumNodeEventType, NodeEventCollection> NodeEvents = new SerializationDictionary<EnumNodeEventType, NodeEventCollection>();

        public string EventListening = default;

        [Serializable]
        public class NodeEventCollection
        {
            public EnumNodeEventType EventType;
            
            public List<string> Events;

            public NodeEventCollection(EnumNodeEventType t)
            {
                EventType = t;
                // Each collection starts with an empty, non-null key list.
                Events = new List<string>();
            }
        }



        public MapNodeProgressItem()
        {
            CurrentChesspieces = new List<string>();
            NodeEvents = new SerializationDictionary<EnumNodeEventType, NodeEventCollection>();
        }

        /// <summary>
        /// A None type or an empty key is ignored; duplicate keys are appended again rather than
        /// rejected.
        /// </summary>
        public void AddNodeEvent(EnumNodeEventType eventType, string key)
        {
            if (NodeEvents == null)
                NodeEvents = new SerializationDictionary<EnumNodeEventType, NodeEventCollection>();

            if (eventType == EnumNodeEventType.None)
                return;

            if (string.IsNullOrEmpty(key))
                return;

            if (NodeEvents.Dict.ContainsKey(eventType))
            {
                // A null entry left under an existing type is replaced before adding, so the Add
                // below cannot hit a null collection.
                if(NodeEvents.Dict[eventType] == null)
                {
                    NodeEvents.Dict[eventType] = new NodeEventCollection(eventType);
                }
                NodeEvents.Dict[eventType].Events.Add(key);
            }
            else
            {
                var nec = new NodeEventCollection(eventType);
                nec.Events.Add(key);
                NodeEvents.Dict.Add(eventType, nec);
            }
        }

        /// <summary>
        /// Removes one occurrence of the key from the first collection that holds it, then stops
        /// searching.
        /// </summary>
        public void RemoveNodeEvent(string key)
        {
            var toRemove = EnumNodeEventType.None;
            bool emptied = false;
            foreach (var item in NodeEvents.Dict)
            {
                if (item.Value != null)
                {
                    if (item.Value.Events.Contains(key))
                    {
                        item.Value.Events.Remove(key);
                        if (item.Value.Events.Count == 0)
                        {
                            emptied = true;
                            toRemove = item.Key;
                        }
                        break;
                    }
                }
            }

            // The emptied type is removed after the loop, because changing the dictionary during
            // the foreach would throw.
            if (emptied)
            {
                NodeEvents.Dict.Remove(toRemove);
            }
        }
    }
}
