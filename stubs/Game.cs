// Stand-in for the game: startup event, banks, sound, settings, music machine.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AssetShards { public static class AssetShardManager { public static Il2CppSystem.Action OnStartupAssetsLoaded; } }

public static class AkBankManager
{
    public static HashSet<string> Loaded = new();
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadBank(string name, bool decodeBank, bool saveDecodedBank) => Loaded.Add(name);
    public static void UnloadBank(string name) => Loaded.Remove(name);
}

public static class CellSound
{
    public static Dictionary<uint, float> RTPC = new();
    public static void SetGlobalRTPCValue(uint id, float value) => RTPC[id] = value;
}

public static class CellSettingsManager { public static SettingsData SettingsData = new(); }
public class SettingsData { public AudioSettings Audio = new(); }
public class AudioSettings { public FloatSetting MusicVolume = new(); }
public class FloatSetting { public float Value; }

public enum MusicStateIndex { None, Exploration, CRR_DC, CRH_DC, CRR, CRH, CR, CH }
public static class MusicManager { public static MusicMachine Machine = new(); }

public class MusicMachine
{
    public MusicSound Sound = new();
    public MusicState[] m_states = new MusicState[System.Enum.GetValues<MusicStateIndex>().Length];
    public MusicMachine() => m_states[(int)MusicStateIndex.Exploration] = new();
    public void AddState(int index, MusicState state) => m_states[index] = state;
}

public class MusicSound
{
    public List<string> Playing = new();
    public void Stop() => Playing.Clear();
    public void Post(string eventName, bool flag) => Playing.Add(eventName);
}

public class MusicState { public MusicMachine Machine; public void SetMachine(MusicMachine machine) => Machine = machine; }
public class MUS_CombatRegular : MusicState;
public class MUS_CombatHidden : MusicState;
