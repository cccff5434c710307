/*
 * Holds a named shortcut as a list of key combinations. A caller invokes Test with a combination
 * length, and only combinations of exactly that length are checked against Keyboard.IsKeyDown;
 * each match fires both the Triggerred event and TriggeredAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;

namespace DortaVo.Input
{
    public class ShortcutDefinition
    {
        public string Name { get; }
        /// <summary>
        /// Throws when no combination has been added, since Max on an empty sequence throws.
        /// </summary>
        public int MaxCombinaisonLength => Combinaisons.Max(keys => keys.Count); //get the max key number in the definitions

        [XmlIgnore]//Method can't be serialized
        public Action TriggeredAction { get; set; }

        public event RoutedEventHandler Triggerred;

        internal List<List<Key>> Combinaisons = new List<List<Key>>();

        public ShortcutDefinition(string name, List<List<Key>> combinaisonsList, Action triggeredAction = null)
        {
            Name = name;
            if (combinaisonsList != null)
                Combinaisons.AddRange(combinaisonsList);
            TriggeredAction = triggeredAction;
        }

        public void AddCombinaison(List<Key> combinaison)
        {
            Combinaisons.Add(combinaison);
        }

        /// <summary>
        /// Test if some combinaison are mathing correctly
        /// </summary>
        /// <param name="count">max length</param>
        internal void Test(int count)
        {
            foreach (var combinaison in Combinaisons)
            {
                if (combinaison.Count == count)
                {
                    // Several matching combinations of the same length each fire once per Test
                    // call.
                    if (combinaison.All(Keyboard.IsKeyDown))
                    {
                        Triggerred?.Invoke(this, null);
                        TriggeredAction?.Invoke();
                    }
                }
            }
        }
    }
}
