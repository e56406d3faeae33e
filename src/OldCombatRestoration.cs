/*
 * Keeps the vanilla "music" sound bank out of play and installs replacement combat music states. A
 * Harmony prefix refuses every load of the bank named "music". A startup callback, run once after
 * assets load, unloads any loaded copy, restarts music playback, reapplies the music volume,
 * registers regular and hidden combat states at three pairs of indices, and then binds every
 * non-null state back to the music machine.
 */
using AssetShards;
using BepInEx;
using BepInEx.Logging;
using BepInEx.Unity.IL2CPP;
using HarmonyLib;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Injection;
using System;
using System.Linq;

[BepInPlugin(GUID, MODNAME, VERSION)]

[BepInDependency("me.bro.brosoundepedency", BepInDependency.DependencyFlags.HardDependency)]

public class OldCombatRestoration : BasePlugin
{
    public const string MODNAME = "OldCombatMusic";
    public const string GUID = "com.caldatra.old_combat";
    public const string VERSION = "0.0.5";
    /// <summary>
    /// Guards RemoveVanillaMusicBnk so its work runs only on the first callback; later invocations
    /// do nothing.
    /// </summary>
    public static bool Unloaded = false;
    public static ManualLogSource DebugLogger = Logger.CreateLogSource(MODNAME);

    public override void Load()
    {
        new Harmony(GUID).PatchAll();

        // Wraps the managed method in an Il2Cpp action so the native startup event can hold it.
        AssetShardManager.OnStartupAssetsLoaded += (Il2CppSystem.Action)new System.Action(RemoveVanillaMusicBnk);
    }

    [HarmonyPatch(typeof(AkBankManager), nameof(AkBankManager.LoadBank))]
    public class Patch_AkBankManager
    {
        public static bool Prefix(string name, bool decodeBank, bool saveDecodedBank)
        {                
            if (name == "music")
            {
                DebugLogger.LogMessage("Prevented from loading old music.bnk!!");
                // Returning false skips the original LoadBank; any other bank name returns true
                // and loads normally.
                return false;
            }
            return true;
        }
    }


    public static void RemoveVanillaMusicBnk()
    {
        if (!Unloaded)
        {
            Unloaded = true;
            AkBankManager.UnloadBank("music");
            MusicManager.Machine.Sound.Stop();
            MusicManager.Machine.Sound.Post("music_start", true);
            // The volume setting is scaled by 100 (0.6 becomes 60) before being applied as a
            // global RTPC value.
            CellSound.SetGlobalRTPCValue(1571293082u, CellSettingsManager.SettingsData.Audio.MusicVolume.Value * 100f);

            MusicManager.Machine.AddState((int)MusicStateIndex.CRR_DC, new MUS_CombatRegular());
            MusicManager.Machine.AddState((int)MusicStateIndex.CRH_DC, new MUS_CombatHidden());

            MusicManager.Machine.AddState((int)MusicStateIndex.CRR, new MUS_CombatRegular());
            MusicManager.Machine.AddState((int)MusicStateIndex.CRH, new MUS_CombatHidden());

            MusicManager.Machine.AddState((int)MusicStateIndex.CR, new MUS_CombatRegular());
            MusicManager.Machine.AddState((int)MusicStateIndex.CH, new MUS_CombatHidden());

            // Links each state, including the ones just added, to the machine; empty slots in
            // m_states are skipped.
            for (int i = 0; i < MusicManager.Machine.m_states.Length; i++)
            {
                if (MusicManager.Machine.m_states[i] != null)
                {
                    MusicManager.Machine.m_states[i].SetMachine(MusicManager.Machine);
                }
            }
        }

        
    }
}
