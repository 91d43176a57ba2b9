/*
 * Blocks harmful status effects on the local player while the armor in equipment slot 1 carries a
 * particular enchantment. Awake stores the logger, binds the config and applies every Harmony
 * patch in the assembly. The prefixes on StatusEffectManager's AddStatusEffectBuildUp and
 * AddStatusEffect both defer to checkIfValid. When it returns false, Harmony skips the original
 * call, so the effect neither builds up nor applies.
 */
using BepInEx.Logging;
using HarmonyLib;
using BepInEx;
using UnityEngine;

namespace SpiritOfSirocco
{
    [BepInPlugin(GUID, NAME, VERSION)]
    public class SpiritOfSiroccoPlugin : BaseUnityPlugin
    {
        public const string GUID = "dratania.spiritofsirocco";
        public const string NAME = "Spirit of Sirocco";
        public const string VERSION = "1.0.0";
        
        internal static ManualLogSource Log;
        
        internal void Awake()
        {
            Log = Logger;
            // This must run before PatchAll, because checkIfValid reads the bound entry, which
            // stays null until Init runs.
            ConfigElements.Init(Config);
            Harmony harmony = new Harmony(GUID);
            harmony.PatchAll();
        }
        
        [HarmonyPatch(typeof(StatusEffectManager), "AddStatusEffectBuildUp")]
        [HarmonyPatch(new System.Type[] { typeof(StatusEffect), typeof(float), typeof(Character) })]        
        class StatusEffectMalusImmunityPatchBuildup
        {
            // Harmony's triple-underscore parameter injects the patched manager's private
            // m_character field, which is the character receiving the effect.
            [HarmonyPrefix]
            public static bool Prefix(StatusEffect _statusEffect, float _buildUp, Character _dealerChar, Character ___m_character)
            {
                return checkIfValid(___m_character, _statusEffect);
            }
        }
        
        /// <summary>
        /// This repeats the build-up check, so an effect applied directly is blocked too.
        /// </summary>
        [HarmonyPatch(typeof(StatusEffectManager), "AddStatusEffect")]
        [HarmonyPatch(new System.Type[] { typeof(StatusEffect), typeof(Character), typeof(string[]) })]
        class StatusEffectMalusImmunityPatch
        {
            [HarmonyPrefix]
            public static bool Prefix(StatusEffect _statusEffect, Character _dealer, string[] _loadData, Character ___m_character)
            {
                return checkIfValid(___m_character, _statusEffect);
            }
        }
        
        private static bool checkIfValid(Character character, StatusEffect statuseffect)
        {
            // Only purgeable malus effects qualify, plus Life Drain when the toggle is on; for
            // example, a non-purgeable malus with any other name always passes through.
            if (character.IsLocalPlayer && character.Initialized &&
                statuseffect.IsMalusEffect &&
                (statuseffect.m_purgeable || (statuseffect.name == "Life Drain" && ConfigElements.includeImmunityToLifeDrain.Value)))
            {
                GameObject gameObject = character.gameObject;
                // A null or missing link anywhere in the inventory, equipment and slot chain falls
                // through to true, letting the effect apply.
                if (gameObject != null)
                {
                    CharacterInventory inventory = gameObject.GetComponent<CharacterInventory>();
                    if (inventory != null)
                    {
                        CharacterEquipment equipment = inventory.Equipment;
                        if (equipment != null)
                        {
                            EquipmentSlot[] equipmentSlots = equipment.EquipmentSlots;
                            if (equipmentSlots != null && equipmentSlots.Length > 2)
                            {
                                EquipmentSlot equipmentSlot = equipmentSlots[1];
                                if (equipmentSlot != null)
                                {
                                    Armor armor = (Armor)equipmentSlot.EquippedItem;
                                    if (armor != null)
                                    {
                                        // The effect is refused only when the armor's enchantment
                                        // ID list contains -65003.
                                        if (armor.m_enchantmentIDs.Contains(-65003)) 
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
            }

            // Returning true lets Harmony run the original method unchanged.
            return true;
        }
    }
}
