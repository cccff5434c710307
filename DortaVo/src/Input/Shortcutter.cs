/*
 * Keeps shortcut definitions by name in two lists: one for each Shortcutter instance and one
 * static list shared by every instance. Add and AddToGlobal register a definition, and Get looks
 * one up. Test reads the current keyboard state once and passes the number of held keys to each
 * registered definition, which decides on its own whether it fires.
 */
using DortaVo.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace DortaVo.Input
{
    public class Shortcutter
    {
        private readonly List<ShortcutDefinition> _shortcuts = new List<ShortcutDefinition>();
        /// <summary>
        /// Because this list is static, a definition added through any instance is seen by Test on
        /// all instances.
        /// </summary>
        private static readonly List<ShortcutDefinition> GlobalList = new List<ShortcutDefinition>();

        public void Add(ShortcutDefinition definition, bool overrideIfExists = false)
        {
            var find = _shortcuts.FirstOrDefault(shortcutDefinition => shortcutDefinition.Name == definition.Name);
            if (find != null)
            {
                // A name already present is left untouched unless overriding is asked for; an
                // override removes the old definition and appends the new one at the end, so it is
                // tested last.
                if (overrideIfExists)
                {
                    _shortcuts.Remove(find);
                    _shortcuts.Add(definition);
                }
            }
            else
                _shortcuts.Add(definition);
        }

        public void AddToGlobal(ShortcutDefinition definition, bool overrideIfExists = false)
        {
            var find = GlobalList.FirstOrDefault(shortcutDefinition => shortcutDefinition.Name == definition.Name);
            if (find != null)
            {
                if (overrideIfExists)
                {
                    GlobalList.Remove(find);
                    GlobalList.Add(definition);
                }
            }
            else
                GlobalList.Add(definition);
        }

        public ShortcutDefinition Get(string name, bool fromGlobal = false)
        {
            // Only one list is searched, and null comes back when no definition has that name.
            return (fromGlobal ? GlobalList : _shortcuts).FirstOrDefault(definition => definition.Name == name);
        }

        /// <summary>
        /// Counts the keys held down right now, leaving out Key.None and a few non-physical values.
        /// Aliased names of one key (Enter and Return...) count once. That one count is passed to
        /// every definition, global ones first.
        /// </summary>
        public void Test()
        {
            var count = EnumHelper.GetElements<Key>().Distinct()
                                  .Where(k => k != Key.None &&
                                              k != Key.LineFeed &&
                                              k != Key.DeadCharProcessed &&
                                              k != Key.System &&
                                              Keyboard.IsKeyDown(k))
                                  .Count();

            foreach (var definition in GlobalList)
            {
                definition.Test(count);
            }

            foreach (var definition in _shortcuts)
            {
                definition.Test(count);
            }
        }
    }
}
