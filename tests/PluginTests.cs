/*
 * Checks through Program.Apply which status effects the plugin stops on players from
 * Program.Player: purgeable malus effects are blocked directly and by build-up, Life Drain only
 * while includeImmunityToLifeDrain is on, and everything passes once one condition of the player
 * setup is removed.
 */
using Xunit;

namespace SpiritOfSirocco
{
    public class PluginTests
    {
        /// <summary>
        /// Runs once before the first test, so all tests share the one plugin instance, as Main
        /// does.
        /// </summary>
        static PluginTests()
        {
            new UnityEngine.GameObject().AddComponent<SpiritOfSiroccoPlugin>();
        }

        [Fact]
        public void PurgeableMalusIsBlockedDirectlyAndByBuildUp()
        {
            StatusEffectManager player = Program.Player();
            Assert.False(Program.Apply(player, "Bleeding:mp"));
            Assert.False(Program.Apply(player, "Poison:mpb"));
        }

        [Fact]
        public void LifeDrainIsBlockedOnlyWhenTheSettingIsOn()
        {
            StatusEffectManager player = Program.Player();
            Assert.True(Program.Apply(player, "Life Drain:m"));
            // The setting is static and shared across tests, so it is set back to false below.
            ConfigElements.includeImmunityToLifeDrain.Value = true;
            Assert.False(Program.Apply(player, "Life Drain:m"));
            Assert.False(Program.Apply(player, "Life Drain:mb"));
            ConfigElements.includeImmunityToLifeDrain.Value = false;
        }

        [Fact]
        public void EverythingElseGoesThrough()
        {
            Assert.True(Program.Apply(Program.Player(), "Rage:p"));
            Assert.True(Program.Apply(Program.Player(), "Burning:m"));
            StatusEffectManager player = Program.Player();
            player.gameObject.GetComponent<Character>().Initialized = false;
            Assert.True(Program.Apply(player, "Bleeding:mp"));
            player = Program.Player();
            player.gameObject.GetComponent<Character>().IsLocalPlayer = false;
            Assert.True(Program.Apply(player, "Bleeding:mp"));
            player = Program.Player();
            // slots is the player's own array, so the lines below change its armor in place: first
            // the enchantment list is emptied, then the slot.
            EquipmentSlot[] slots = player.gameObject.GetComponent<CharacterInventory>().Equipment.EquipmentSlots;
            ((Armor)slots[1].EquippedItem).m_enchantmentIDs.Clear();
            Assert.True(Program.Apply(player, "Bleeding:mp"));
            slots[1].EquippedItem = null;
            Assert.True(Program.Apply(player, "Bleeding:mp"));
        }
    }
}
