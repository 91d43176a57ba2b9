/*
 * Holds one toggle that extends the status-effect blocking to the effect named "Life Drain".
 */
using BepInEx.Configuration;

namespace SpiritOfSirocco
{
    public static class ConfigElements
    {
        public static ConfigEntry<bool> includeImmunityToLifeDrain;

        public static void Init(ConfigFile config)
        {
            // The default is false, so Life Drain stays unblocked until the user enables it.
            includeImmunityToLifeDrain = config.Bind(
                    "Spirit of New Sirocco",
                    "Include Immunity To Life Drain",
                    false,
                    (ConfigDescription)null
                );
        }
    }
}
