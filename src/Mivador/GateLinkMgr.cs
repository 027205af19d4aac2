/*
 * Keeps the registered gates and a stack of link requests, each a generated key and a group ID.
 * Only the topmost request applies: a negative group ID hides every link, any other shows only
 * links of gates on that group's team, and with no requests all links are shown. Each push or
 * release re-applies the state immediately.
 */
using System.Collections.Generic;

namespace Mivador
{
    public class GateLinkMgr : Singleton<GateLinkMgr>
    {
        public List<IGateLink> RegisteredLinkList;
        private Stack<KeyValuePair<string, int>> StackRequestGroupID;
        private int nextRequestKey;
        private GateLinkMgr()
        {
            RegisteredLinkList = new List<IGateLink>();
            StackRequestGroupID = new Stack<KeyValuePair<string, int>>();
        }
        public void Register(IGateLink link)
        {
            // A gate registered twice appears twice, and one UnRegister removes both entries.
            RegisteredLinkList.Add(link);

        }
        public void UnRegister(IGateLink link)
        {
            RegisteredLinkList.RemoveAll(i => i == link);
        }

        public void UpdateLinkStat()
        {
            if (null == RegisteredLinkList)
                return;
            if (null != StackRequestGroupID && StackRequestGroupID.Count > 0)
            {
                var kv = StackRequestGroupID.Peek();
                int groupID = kv.Value;

                if (groupID < 0)
                {
                    foreach (var v in RegisteredLinkList)
                    {
                        v.SetLinkStat(false);
                    }
                    return ;
                }
                foreach (var v in RegisteredLinkList)
                {
                    // With request group 3, a gate whose group maps to the same team gets
                    // SetLinkStat(true) and all others false; GateController ignores the call
                    // while its door is open.
                    v.SetLinkStat(TroopTeamMgr.GetTeamByGroupID(v.GroupID) == TroopTeamMgr.GetTeamByGroupID(groupID));
                }
                
            }
            else
            {
                foreach (var v in RegisteredLinkList)
                {
                    v.SetLinkStat(true);
                }
            }
            
        }

        /// <summary>
        /// Returns the key the caller must pass to ReleaseLinkReq; the new request takes effect at
        /// once and masks older ones.
        /// </summary>
        public string RequestLinkUpdate(int groupID)
        {
            if (null == StackRequestGroupID)
                StackRequestGroupID = new Stack<KeyValuePair<string, int>>();
            // The key is a running request number, so a key never repeats after earlier requests
            // are released.
            var key = (nextRequestKey++).ToString();
            StackRequestGroupID.Push(new KeyValuePair<string, int>(key, groupID));
            UpdateLinkStat();
            return key;
        }

        /// <summary>
        /// Pops down to and including the matching key, which also drops every request pushed after
        /// it; a key that was never issued empties the stack, and one already dropped is ignored.
        /// </summary>
        public void ReleaseLinkReq(string key)
        {
            bool live = false;
            foreach (var entry in StackRequestGroupID)
            {
                if (entry.Key == key)
                    live = true;
            }
            int issued;
            // Keys 0, 1, 2 pushed and then 1 released pops 2 and 1, leaving 0; releasing 2
            // afterwards finds it issued but gone and returns.
            if (!live && int.TryParse(key, out issued) && issued >= 0 && issued < nextRequestKey)
                return;
            while(StackRequestGroupID.Count>0)
            {
                var kv = StackRequestGroupID.Pop();
                if (kv.Key == key)
                    break;
            }
            UpdateLinkStat();
        }

    }
}
