// The host's part: loads the plugin as the mod loader does and applies status effects to a player.
using System;
using UnityEngine;

namespace SpiritOfSirocco
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // The plugin is created before any player exists, so it is in place when effects are
            // applied.
            new GameObject().AddComponent<SpiritOfSiroccoPlugin>();
            StatusEffectManager manager = Player();
            foreach (string arg in args)
            {
                // For the argument "Bleeding:mp" this prints "Bleeding: applied" or "Bleeding:
                // blocked".
                Console.WriteLine(arg.Split(':')[0] + (Apply(manager, arg) ? ": applied" : ": blocked"));
            }
        }

        public static StatusEffectManager Player()
        {
            GameObject player = new GameObject();
            Character character = player.AddComponent<Character>();
            character.IsLocalPlayer = true;
            character.Initialized = true;
            Armor armor = new Armor { m_enchantmentIDs = { -65003 } };
            EquipmentSlot[] slots = { new EquipmentSlot(), new EquipmentSlot { EquippedItem = armor }, new EquipmentSlot() };
            player.AddComponent<CharacterInventory>().Equipment = new CharacterEquipment { EquipmentSlots = slots };
            // Added last because its Awake looks up the Character on the same object, which must
            // already be there.
            return player.AddComponent<StatusEffectManager>();
        }

        public static bool Apply(StatusEffectManager manager, string arg)
        {
            // The appended colon makes parts[1] always exist: "Rage" splits into "Rage", "" and
            // "", so it has no flags.
            string[] parts = (arg + ":").Split(':');
            StatusEffect effect = new StatusEffect { name = parts[0], IsMalusEffect = parts[1].Contains("m"), m_purgeable = parts[1].Contains("p") };
            if (parts[1].Contains("b"))
            {
                // A build-up of 100 reaches the manager's threshold in one call.
                manager.AddStatusEffectBuildUp(effect, 100, null);
            }
            else
            {
                manager.AddStatusEffect(effect, null, null);
            }
            // False means the effect never reached Statuses.
            return manager.Statuses.Contains(effect);
        }
    }
}
