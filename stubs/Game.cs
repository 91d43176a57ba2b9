// Stand-in for the game's own assembly: characters, status effects and equipment.
using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
    public bool IsLocalPlayer;
    public bool Initialized;
}

public class StatusEffect : MonoBehaviour
{
    public bool IsMalusEffect;
    public bool m_purgeable;
}

public class StatusEffectManager : MonoBehaviour
{
    public List<StatusEffect> Statuses = new List<StatusEffect>();
    private Character m_character;
    private Dictionary<StatusEffect, float> m_buildUps = new Dictionary<StatusEffect, float>();

    private void Awake()
    {
        m_character = gameObject.GetComponent<Character>();
    }

    public void AddStatusEffect(StatusEffect _statusEffect, Character _dealer, string[] _loadData)
    {
        Statuses.Add(_statusEffect);
    }

    public void AddStatusEffectBuildUp(StatusEffect _statusEffect, float _buildUp, Character _dealerChar)
    {
        m_buildUps.TryGetValue(_statusEffect, out float total);
        if ((m_buildUps[_statusEffect] = total + _buildUp) >= 100)
        {
            Statuses.Add(_statusEffect);
        }
    }
}

public class CharacterInventory : MonoBehaviour
{
    public CharacterEquipment Equipment;
}

public class CharacterEquipment
{
    public EquipmentSlot[] EquipmentSlots;
}

public class EquipmentSlot
{
    public Equipment EquippedItem;
}

public class Equipment : MonoBehaviour
{
}

public class Armor : Equipment
{
    public List<int> m_enchantmentIDs = new List<int>();
}
