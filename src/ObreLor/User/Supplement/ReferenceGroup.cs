/*
 * Holds references named as parent.child pairs, one per address, and keeps an index of which child
 * names exist under each parent. Set validates and splits the name, records it and opens an empty
 * callback list for it. AddMoveAction and RemoveMoveAction edit that list, and OnUpdate runs it
 * when the updated address has that name stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Records;

namespace ObreLor.User.Supplement
{
    public class ReferenceGroup : RecordableSupplement
    {
        public override string Key { get { return "Reference"; } }
        
        /// <summary>
        /// Keyed by the full parent.child string passed to Set, so registering a callback needs
        /// that exact string.
        /// </summary>
        private Dictionary<string, List<Action>> actionMap = new Dictionary<string, List<Action>>();
        private HashSet<string> parentKeys = new HashSet<string>();
        /// <summary>
        /// Has an entry for each name in parentKeys, since Set creates both together; lookups can
        /// index it once parentKeys.Contains has passed.
        /// </summary>
        private Dictionary<string, HashSet<string>> childKeys = new Dictionary<string, HashSet<string>>();
        
        public ReferenceGroup()
            : base()
        {

        }

        public override void Clear()
        {
            base.Clear();
            parentKeys.Clear();
            childKeys.Clear();
            actionMap.Clear();

        }

        public static ReferenceGroup Create()
        {
            return new ReferenceGroup();
        }
        

        private string[] GetStringSplit(string value)
        {
            string[] res = new string[2];

            // Splits at the first dot only: "Enemy.Slime.Big" gives parent "Enemy" and child
            // "Slime.Big". "Enemy." fails the length check and ".Slime" fails the blank check.
            int index = value.IndexOf('.');

            if (index == -1 || index + 1 >= value.Length)
            {
                throw new InvalidOperationException("ReferenceGroup: value is not in parent/child format");
            }

            res[0] = value.Substring(0, index);
            res[1] = value.Substring(index + 1);

            if (res[0] == "" || res[1] == "")
            {
                throw new InvalidOperationException("ReferenceGroup: parent and child keys cannot be blank");
            }

            return res;
        }

        public override void Set(uint address, string value)
        {
            string parent, child;

            {
                string[] split = GetStringSplit(value);
                parent = split[0];
                child = split[1];
            }

            if (!parentKeys.Contains(parent))
            {
                parentKeys.Add(parent);
                childKeys[parent] = new HashSet<string>();
            }

            // Child names must be unique within a parent but may repeat across parents, so "A.x"
            // and "B.x" can both be set.
            if (childKeys[parent].Contains(child))
            {
                throw new ArgumentException("ReferenceGroup: Child key already exists: " + child);
            }

            // Stored only once the value has passed the checks above.
            base.Set(address, value);
            childKeys[parent].Add(child);
            
            // Starts the name with no callbacks. AddMoveAction fails for any name that never
            // passed through here.
            actionMap[value] = new List<Action>();
        }

        public string[] GetParentNames()
        {
            return parentKeys.ToArray();
        }

        public string[] GetChildNames(string key)
        {
            // Throws KeyNotFoundException for a parent that was never set.
            return childKeys[key].ToArray();
        }

        private void ConfirmKeyExists(string parentKey, string childKey)
        {
            if (!parentKeys.Contains(parentKey) || !childKeys[parentKey].Contains(childKey))
            {
                throw new ArgumentException("ReferenceGroup: parent and child key combination does not exist");
            }
        }

        public void AddMoveAction(string key, Action srcAction)
        {
            if (!actionMap.ContainsKey(key))
            {
                throw new InvalidOperationException("ReferenceGroup: Key does not exist: " + key);
            }
            actionMap[key].Add(srcAction);
        }

        public void RemoveMoveAction(string key, Action srcAction)
        {
            if (!actionMap.ContainsKey(key))
            {
                throw new InvalidOperationException("ReferenceGroup: Key does not exist: " + key);
            }
            if (!actionMap[key].Contains(srcAction))
            {
                throw new InvalidOperationException("ReferenceGroup: Action does not exist: " + key);
            }
            // List.Remove drops only the first match, so an action added twice must be removed
            // twice.
            actionMap[key].Remove(srcAction);
        }

        public override void OnUpdate(uint oldAddress, uint newAddress = uint.MaxValue)
        {
            base.OnUpdate(oldAddress, newAddress);
            // Checked after the base update, so callbacks fire only if newAddress has a stored
            // name at that point. With the default uint.MaxValue, this needs an entry at that
            // address.
            if (masterList.ContainsKey(newAddress))
            {
                actionMap[masterList[newAddress]].ForEach((x) => { x.Invoke(); });
            }
        }
    }
}
